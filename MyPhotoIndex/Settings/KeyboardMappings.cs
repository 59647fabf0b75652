using System.Collections.Generic;

using System.Xml.Serialization;
using System.Windows.Forms;

using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.Resources;

namespace MyPhotoIndex.Settings
{
    /// <summary>
    /// Maps stored shortcut key codes to operation ids, and operation ids to delegates registered
    /// at run time.
    /// </summary>
    public class KeyboardMappings
    {
        /// <summary>
        /// List of keyboard mappings
        /// </summary>
        [XmlIgnore]
        public List<KeyboardMapping> Mappings
        {
            set { m_mappings = value; }
            get { return m_mappings; }
        }
        private List<KeyboardMapping> m_mappings = new List<KeyboardMapping>();

        /// <summary>
        /// The mappings as the settings file keeps them. The serializer sets an array whole, so a
        /// stored list replaces the default one instead of being added after it.
        /// </summary>
        [XmlArray("Mappings")]
        public KeyboardMapping[] StoredMappings
        {
            set { m_mappings = new List<KeyboardMapping>(value); }
            get { return m_mappings.ToArray(); }
        }

        private Dictionary<string, KeyboardShortcutOperationDelegate> m_delegates = new Dictionary<string, KeyboardShortcutOperationDelegate>();

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyboardMappings()
        {
            // Starts with one default mapping, Ctrl+F2 for assigning tags; a list set through
            // Mappings replaces it.
            KeyboardMapping mapping = new KeyboardMapping();
            mapping.OperationId = @"{A03BFD6F-869F-4719-B225-7F6BF30CB5F1}";
            mapping.OperationName = @"Assign Tags To selected images";
            mapping.Shortcut = (int)(Keys.F2 | Keys.Control);

            this.m_mappings.Add(mapping);
        }

        /// <summary>
        /// Handle the received keyboard shortcut
        /// </summary>
        /// <param name="keyData"></param>
        internal bool HandleShortcut(Keys keyData)
        {
            foreach (KeyboardMapping mapping in m_mappings)
            {
                // Shortcuts are stored as the int of the full Keys value with modifiers, so only
                // the exact combination matches.
                if (mapping.Shortcut == (int)keyData)
                {
                    KeyboardShortcutOperationDelegate functionDelegate;
                    // A mapping with no registered delegate, or a null one, is skipped and the
                    // search continues with later mappings.
                    if (m_delegates.TryGetValue(mapping.OperationId, out functionDelegate))
                    {
                        if (functionDelegate != null)
                        {
                            functionDelegate();
                            // Only the first mapping that runs a delegate counts; true tells the
                            // caller the key was handled.
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Register a new event with parameters
        /// </summary>
        internal void RegisterKeyBoardEvent(string operationId, KeyboardShortcutOperationDelegate functionDelegate)
        {
            // Dictionary.Add throws ArgumentException if the same operation id is registered
            // twice.
            m_delegates.Add(operationId, functionDelegate);
        }

        /// <summary>
        /// Takes back the delegate registered for the operation, as its window goes
        /// </summary>
        internal void UnregisterKeyBoardEvent(string operationId)
        {
            m_delegates.Remove(operationId);
        }
    }
}
