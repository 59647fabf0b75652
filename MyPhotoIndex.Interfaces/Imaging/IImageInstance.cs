/*
 * An image as shown on screen: the loaded Image paired with its IImageData, frame and image
 * drawing rectangles, and events for data changes, drawing-rectangle changes and disposal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MyPhotoIndex.Interfaces.Imaging
{
	public interface IImageInstance: IDisposable
	{
		event EventHandler<ImageDataChangedArgs> ImageDataChangedEvent;
		event EventHandler<EventArgs> ImageDrawingRectCahngedEvent;
		event EventHandler<EventArgs> DisposingEvent;

		Image Image { get; set;}
		IImageData ImageData { get;}
		bool Disposed { get; set;}
		Rectangle FrameDrawingRect { get; set; }
		Rectangle ImageDrawingRect { get; set;}
		Size ImageSize { get; set; }
	}
}
