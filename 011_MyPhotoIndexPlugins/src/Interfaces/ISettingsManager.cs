using System;

namespace MyPhotoIndex.Plugins.Interfaces
{
	/// <summary>
	/// Settings are keyed by Type, one IDynamicSetting per type.
	/// </summary>
	public interface ISettingsManager
	{
		IDynamicSetting this[Type key] {get;}
		void Save();
	}
}
