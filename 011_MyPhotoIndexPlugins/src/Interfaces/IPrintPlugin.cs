using System.Drawing.Printing;
using System.Collections.ObjectModel;

namespace MyPhotoIndex.Plugins.Interfaces
{
	/// <summary>
	/// Builds a print document for the selected images.
	/// </summary>
	public interface IPrintPlugin : IPlugin
	{
		PrintDocument GetPrintDocument(ReadOnlyCollection<IImageData> imageDataLaist);
		bool PrintLandscape{ get; set;}
	}
}
