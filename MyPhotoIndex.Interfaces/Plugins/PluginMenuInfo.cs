using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace MyPhotoIndex.Interfaces.Plugins
{
    /// <summary>
    /// Menu item of a utility plugin: the host shows Name and Icon, asks MenuItemQueryState
    /// whether it is enabled and raises MenuItemClick with the selected images.
    /// </summary>
    public class PluginMenuInfo : IPluginMenuInfo
    {
        private Guid m_menuItemId;
        private string m_name;
        private Image m_icon;

        public event EventHandler<PluginMenuClickEventArgs> MenuItemClick;
        public event EventHandler<PluginMenuStateQueryEventArgs> MenuItemQueryState;

        public Guid MenuItemId
        {
            get { return m_menuItemId; }
            set { m_menuItemId = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public Image Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }

        /// <summary>
        /// Called by the host when the menu item is clicked.
        /// </summary>
        public void InvokeMenuItemClick(PluginMenuClickEventArgs e)
        {
            if (MenuItemClick != null)
            {
                MenuItemClick(this, e);
            }
        }

        /// <summary>
        /// Called by the host before it shows the menu item; the plugin sets e.Enabled.
        /// </summary>
        public void InvokeMenuItemQueryState(PluginMenuStateQueryEventArgs e)
        {
            if (MenuItemQueryState != null)
            {
                MenuItemQueryState(this, e);
            }
        }
    }

    /// <summary>
    /// The images selected when a plugin's menu item was clicked.
    /// </summary>
    public class PluginMenuClickEventArgs : EventArgs
    {
        private ReadOnlyCollection<int> m_selectedImages;

        public PluginMenuClickEventArgs(ReadOnlyCollection<int> selectedImages)
        {
            m_selectedImages = selectedImages;
        }

        public ReadOnlyCollection<int> SelectedImages
        {
            get { return m_selectedImages; }
        }
    }

    /// <summary>
    /// The plugin sets Enabled to say whether its menu item can be used now.
    /// </summary>
    public class PluginMenuStateQueryEventArgs : EventArgs
    {
        private bool m_enabled = true;

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
    }
}
