/*
 * Carries the name a plugin reports and the file path of its assembly to PluginLoadEvent handlers;
 * both values are set in the constructor and can be replaced through the properties.
 */
using System;

namespace MyPhotoIndex.Plugins
{
    public class PluginLoadEventArgs : EventArgs
    {

        private string m_pluginName;
        private string m_pluginFileName;
        public PluginLoadEventArgs(string pluginName, string pluginFileName)
        {
            m_pluginName = pluginName;
            m_pluginFileName = pluginFileName;
        }

        public string PluginName
        {
            get { return m_pluginName; }
            set { m_pluginName = value; }
        }

        public string PluginFileName
        {
            get { return m_pluginFileName; }
            set { m_pluginFileName = value; }
        }
    }
}
