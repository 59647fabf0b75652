/*
 * Base plugin lifecycle: Load receives the application context and returns a bool, and Unload ends
 * the plugin.
 */
using MyPhotoIndex.Interfaces;

namespace MyPhotoIndex.Interfaces.Plugins
{
	public interface IPlugin
	{
		bool Load(IApplicationContext applicationContext);
		string Name { get;}
		string Description { get;}
		void Unload();
	}
}
