/*
 * Settings store indexed by Type that returns IDynamicSetting objects, plus a Save method.
 */
using System;

namespace MyPhotoIndex.Interfaces
{
	public interface ISettingsManager
	{
		IDynamicSetting this[Type key] {get;}
		void Save();
	}
}
