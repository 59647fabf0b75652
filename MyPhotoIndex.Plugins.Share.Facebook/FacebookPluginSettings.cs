using System;
using MyPhotoIndex.Interfaces;

namespace MyPhotoIndex.Plugins.Share.Facebook
{
    /// <summary>
    /// The plug-in's settings, kept by the settings manager the host hands the plug-in on Load.
    /// </summary>
    public class FacebookPluginSettings : IDynamicSetting
    {
        private static ISettingsManager ms_settingsManager;
        private string m_lastUsedAlbumId = string.Empty;

        public static ISettingsManager SettingsManager
        {
            set { ms_settingsManager = value; }
        }

        public static FacebookPluginSettings Default
        {
            get { return (FacebookPluginSettings)ms_settingsManager[typeof(FacebookPluginSettings)]; }
        }

        public string LastUsedAlbumId
        {
            get { return m_lastUsedAlbumId; }
            set { m_lastUsedAlbumId = value; }
        }
    }
}
