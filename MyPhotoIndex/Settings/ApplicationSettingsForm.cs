/*
 * Puts the program settings in a property grid bound to a separate instance made by an XML round
 * trip, so nothing changes until OK. OK copies that instance's values onto the shared
 * ApplicationSettings.Default by reflection and then writes the settings file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

using MyPhotoIndex.Controls;

namespace MyPhotoIndex.Settings
{
    /// <summary>
    /// The application settings in a property grid. The grid edits a copy; OK puts the copy's
    /// values into ApplicationSettings.Default and saves them, Cancel drops them.
    /// </summary>
    public class ApplicationSettingsForm : FormTemplate
    {
        private PropertyGrid m_propertyGrid = new PropertyGrid();
        private ApplicationSettings m_settings;

        public ApplicationSettingsForm()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
            using (StringWriter writer = new StringWriter())
            {
                // The round trip builds new objects throughout, including the SavedQueries list
                // and KeyboardMappings, so grid edits to nested values also stay off Default until
                // OK.
                serializer.Serialize(writer, ApplicationSettings.Default);
                m_settings = (ApplicationSettings)serializer.Deserialize(new StringReader(writer.ToString()));
            }

            Text = MyPhotoIndex.Resources.Resources.ApplicationName;
            ClientSize = new Size(420, 420);
            m_propertyGrid.Dock = DockStyle.Fill;
            m_propertyGrid.ToolbarVisible = false;
            m_propertyGrid.SelectedObject = m_settings;
            Controls.Add(m_propertyGrid);
            m_propertyGrid.BringToFront();
        }

        protected override void OkButton_Click(object sender, EventArgs e)
        {
            // Instance excludes the static Default and SettingsFilePath, and every instance
            // property shown has a setter, so all of them are copied; Default ends up holding the
            // copy's list and mapping objects.
            foreach (PropertyInfo property in typeof(ApplicationSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite == true)
                {
                    property.SetValue(ApplicationSettings.Default, property.GetValue(m_settings, null), null);
                }
            }
            // Save logs and swallows write failures, so the dialog still closes when the file
            // could not be written.
            ApplicationSettings.Default.Save();
            base.OkButton_Click(sender, e);
        }
    }
}
