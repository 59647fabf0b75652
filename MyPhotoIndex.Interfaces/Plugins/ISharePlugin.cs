/*
 * Share plugin with an Icon that sends a read-only list of images at a requested Size.
 */
using System.Drawing;
using System.Collections.ObjectModel;

using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Interfaces.Plugins
{	
	public interface ISharePlugin : IPlugin
	{
        Image Icon{get;}
        void Send(ReadOnlyCollection<IImageData> imageFiles, Size imageSize);
	}
}
