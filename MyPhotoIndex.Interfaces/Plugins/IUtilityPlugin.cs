using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace MyPhotoIndex.Interfaces.Plugins
{
    /// <summary>
    /// A plugin that adds its own items to the Plugins menu and follows the image selection.
    /// </summary>
    public interface IUtilityPlugin : IPlugin
    {
        void ImageSelectionChanged(ReadOnlyCollection<int> selectedImages, SelectedImageInfo lastSelected);
        void RegisterMenues(List<IPluginMenuInfo> pluginMenuInfoList);
    }

    /// <summary>
    /// One menu item a utility plugin registers.
    /// </summary>
    public interface IPluginMenuInfo
    {
        string Name { get; set; }
        Image Icon { get; set; }
        void InvokeMenuItemClick(PluginMenuClickEventArgs e);
        void InvokeMenuItemQueryState(PluginMenuStateQueryEventArgs e);
    }
}
