using MyPhotoIndex.Plugins.Providers;

namespace MyPhotoIndex.Plugins.Interfaces
{
	/// <summary>
	/// Services the host hands to each plugin when it loads.
	/// </summary>
	public interface IApplicationContext
	{
		ISettingsManager SettingsManager { get; }
		IProcessProgress ProcessProgress { get; }
        ITagsDataAccessProvider TagsDataAccessProvider { get; }
	}
}
