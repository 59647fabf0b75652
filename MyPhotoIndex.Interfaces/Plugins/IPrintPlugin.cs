/*
 * Plugin that builds a PrintDocument for a read-only list of images, with a landscape orientation
 * flag.
 */
using System.Drawing.Printing;
using System.Collections.ObjectModel;

using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Interfaces.Plugins
{
	public interface IPrintPlugin : IPlugin
	{
		PrintDocument GetPrintDocument(ReadOnlyCollection<IImageData> imageDataLaist);
		bool PrintLandscape{ get; set;}
	}
}
