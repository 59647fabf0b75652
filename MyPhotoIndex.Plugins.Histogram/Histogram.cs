/*
 * Adds a "Show histogram" menu item to the host and keeps one shared histogram window that it
 * shows on click and feeds with the current image selection. Load stores the application context,
 * and the window is created from that context on the first click. Later clicks reuse the same
 * window. Selection changes reach the window only while it is visible. Unload closes it for good
 * through CloseForm.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Plugins;

namespace MyPhotoIndex.Plugins.Histogram
{
    /// <summary>
    /// Histogram calculation and display for MyPhotoIndex.
    /// </summary>
    public class Histogram : IUtilityPlugin
    {
        private IApplicationContext m_applicationContext = null;
        /// <summary>
        /// Static, so every instance of the plugin shares one window; it is created on the first
        /// click and, after the user closes it, only hidden, so later clicks reuse it.
        /// </summary>
        private static HistogramForm ms_histogramForm = null;

        /// <summary>
        /// Histogram calculation and display for MyPhotoIndex.
        /// </summary>
        public Histogram()
        {
        }
        
        public void ImageSelectionChanged(ReadOnlyCollection<int> selectedImages, SelectedImageInfo lastSelected)
        {
            // A hidden window is not updated; it receives the then-current selection when the menu
            // item is clicked again.
            if(ms_histogramForm != null && ms_histogramForm.Visible) 
            {
                ms_histogramForm.SelectionChanged(selectedImages);
             }
        }

        public void RegisterMenues(List<IPluginMenuInfo> pluginMenuInfoList)
        {
            PluginMenuInfo menuInfo = new PluginMenuInfo();
            menuInfo.MenuItemId = Guid.NewGuid();
            menuInfo.Name = "Show histogram";
            menuInfo.Icon = MyPhotoIndex.Plugins.Histogram.Properties.Resources.column_chart;
            menuInfo.MenuItemClick += new EventHandler<PluginMenuClickEventArgs>(menuInfo_MenuItemClick);
            menuInfo.MenuItemQueryState += new EventHandler<PluginMenuStateQueryEventArgs>(menuInfo_MenuItemQueryState);
            pluginMenuInfoList.Add(menuInfo);
        }

        /// <summary>
        /// The item is enabled only while no window is visible, which keeps a second Show call from
        /// happening on an already visible window.
        /// </summary>
        void menuInfo_MenuItemQueryState(object sender, PluginMenuStateQueryEventArgs e)
        {
            e.Enabled = ms_histogramForm == null || !ms_histogramForm.Visible;
        }
        void menuInfo_MenuItemClick(object sender, PluginMenuClickEventArgs e)
        {
            // Uses the context stored by Load, so Load must have run before the first click; the
            // form keeps the context it was built with.
            if (ms_histogramForm == null)
            {
                ms_histogramForm = new HistogramForm(m_applicationContext);
            }
            ms_histogramForm.Show(ApplicationAlert.DefaultOwner);

            // Redraws for the selection at click time, because changes made while the window was
            // hidden were skipped.
            ms_histogramForm.SelectionChanged(e.SelectedImages);
        }

        public string Description
        {
            get
            {
                return "Histogram";
            }
        }

        public bool Load(IApplicationContext applicationContext)
        {
            m_applicationContext = applicationContext;
            return true;
        }

        public string Name
        {
            get
            {
                return "Histogram";
            }
        }

        public void Unload()
        {
            // CloseForm, not Close, because the form's OnClosing cancels any close that did not
            // come through CloseForm.
            if (ms_histogramForm != null)
            {
                ms_histogramForm.CloseForm();
            }
        }
    }
}
