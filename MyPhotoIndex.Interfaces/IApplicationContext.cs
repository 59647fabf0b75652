/*
 * Single object through which plugins reach the shared settings, progress reporting, tag
 * collection and image collection.
 */
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;

namespace MyPhotoIndex.Interfaces
{
	public interface IApplicationContext
	{
		ISettingsManager SettingsManager { get; }
		IProcessProgress ProcessProgress { get; }
        IImageTagCollection ImageTagCollection { get; }
        IImageCollection ImageCollection { get; }
	}
}
