/*
 * Keeps one setting object per setting type and saves them together as a single XML file in the
 * default configuration folder. The shared instance is created on first access by deserializing
 * that file, and it falls back to an empty configuration if reading fails. Save writes the
 * instance back to the same path. The indexer creates a setting the first time its type is
 * requested and caches it, so later requests return the same object. Custom XML reading and
 * writing stores each setting as its own element, serialized with that setting's concrete type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using MyPhotoIndex.Interfaces;
using System.Reflection;
using MyPhotoIndex.Utilities.Types;
namespace MyPhotoIndex
{
    [Serializable()]
    public class DynamicConfiguration : IXmlSerializable, ISettingsManager
    {
        #region Private Members
        private const string USERCONFIGFILENAME = "userSettings.config";
        [NonSerialized]
        private static DynamicConfiguration m_instance;
        [NonSerialized]
        private Dictionary<Type, IDynamicSetting> m_propertyValues;

        public DynamicConfiguration()
        {
            m_propertyValues = new Dictionary<Type, IDynamicSetting>();
        }
        #endregion

        public static DynamicConfiguration Default
        {
            get
            { 
                // Double-checked locking: after the first load, the outer check lets callers skip
                // the lock.
                if (m_instance == null)
                {
                    lock (typeof(DynamicConfiguration))
                    {
                        if (m_instance == null)
                        {
                            m_instance = LoadConfiguration();
                        }
                    }
                }
                return m_instance;
            }
        }

        #region Public Methods
        private static DynamicConfiguration LoadConfiguration()
        {
            string configFilePath = ConfigurationFilePath;

            try
            {
                using (StreamReader reader = new StreamReader(configFilePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DynamicConfiguration));
                    // The serializer builds a new instance and calls its ReadXml to fill the
                    // dictionary.
                    m_instance = (DynamicConfiguration)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Utilities.Logger.Log(ex);
                // Any failure, including a missing file on first run, is logged and replaced by an
                // empty configuration, so Default never returns null from here.
                m_instance = new DynamicConfiguration();
            }
            return m_instance;
        }

        public void Save()
        {
            string configFilePath = ConfigurationFilePath;

            try
            {
                using (StreamWriter writer = new StreamWriter(configFilePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(DynamicConfiguration));
                    serializer.Serialize(writer, this);
                }
            }
            catch (Exception error)
            {
                // Write errors are only logged; the caller gets no indication that saving failed.
                Utilities.Logger.Log(error);
            }
        }

        public static string ConfigurationFilePath
        {
            get
            {
                return Path.Combine(Utilities.ApplicationFolders.DefaultConfigurationPath, USERCONFIGFILENAME);
            }
        }

        #region ISettingsManager Members
        [XmlIgnoreAttribute]
        public IDynamicSetting[] Settings
        {
            get
            {
                // Returns a copy, so callers can't add or remove entries through it.
                IDynamicSetting[] settings = new IDynamicSetting[m_propertyValues.Values.Count];
                m_propertyValues.Values.CopyTo(settings, 0);
                return settings;
            }
        }

        [XmlIgnoreAttribute]
        public IDynamicSetting this[System.Type key]
        {
            get
            {
                if (!m_propertyValues.ContainsKey(key))
                {
                    // The instance is created by full name from the type's own assembly using its
                    // parameterless constructor, and the cast requires the type to implement
                    // IDynamicSetting.
                    Assembly assembly = Assembly.GetAssembly(key);
                    IDynamicSetting propertyValue = (IDynamicSetting)assembly.CreateInstance(key.FullName);
                    m_propertyValues.Add(key, propertyValue);
                    return propertyValue;
                }
                return m_propertyValues[key];
            }
        }
        #endregion
        #endregion

        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Replaces any settings held before, so the file's contents become the whole set.
            m_propertyValues = new Dictionary<Type, IDynamicSetting>();
            string elementName = string.Empty;
            while (!reader.EOF)
            {
                elementName = reader.Name;
                // The element name is treated as a type name, looked up first in this assembly and
                // then through the plugin manager; a failed plugin lookup is logged and leaves
                // setting null.
                Type setting = TypeFinder.FindType(Assembly.GetExecutingAssembly(), elementName);
                if (setting == null)
                {
                    try
                    {
                        setting = MyPhotoIndex.Plugins.Manager.GetType(elementName);
                    }
                    catch (Exception error)
                    {
                        Utilities.Logger.Log(error);
                    }
                }
                
                // The wrapper element named after this class and any element with no matching type
                // are stepped over by a single Read. A deserialize or duplicate-key failure is
                // logged and skipped, so a broken setting doesn't stop the others from loading.
                if (setting != null && reader.Name.CompareTo(this.GetType().Name) != 0)
                {
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(setting);
                        IDynamicSetting value = (IDynamicSetting)serializer.Deserialize(reader);
                        m_propertyValues.Add(setting, value);
                    }
                    catch (Exception ex)
                    {
                        Utilities.Logger.Log(ex);
                    }
                }
                else
                {
                    reader.Read();
                }
                
                // The loop ends on reaching this class's closing wrapper tag, leaving the
                // remaining input to the outer serializer.
                if (reader.Name.CompareTo(this.GetType().Name) == 0)
                {
                    // we're back to the end tag for this class
                    break;
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (IDynamicSetting value in m_propertyValues.Values)
            {
                // By default each element is named after its type, and this is the name ReadXml
                // resolves back to a type.
                XmlSerializer serializer = new XmlSerializer(value.GetType());
                serializer.Serialize(writer, value);
            }
        }
        #endregion
    }
}
