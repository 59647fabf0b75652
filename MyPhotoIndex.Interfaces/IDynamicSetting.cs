/*
 * Setting value returned by the ISettingsManager indexer, exposing ToString through the interface.
 */
namespace MyPhotoIndex.Interfaces
{
	public interface IDynamicSetting
	{
		string ToString();
	}
}
