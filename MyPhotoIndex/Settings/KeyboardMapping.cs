namespace MyPhotoIndex.Settings
{
    /// <summary>
    /// One keyboard shortcut: the key code with its modifiers, and the operation it runs.
    /// </summary>
    public class KeyboardMapping
    {
        private string m_operationId;
        private string m_operationName;
        private int m_shortcut;

        /// <summary>
        /// Id the operation's delegate is registered under
        /// </summary>
        public string OperationId
        {
            get { return m_operationId; }
            set { m_operationId = value; }
        }

        /// <summary>
        /// Name of the operation, for people reading the settings
        /// </summary>
        public string OperationName
        {
            get { return m_operationName; }
            set { m_operationName = value; }
        }

        /// <summary>
        /// The int of the Keys value, modifiers included
        /// </summary>
        public int Shortcut
        {
            get { return m_shortcut; }
            set { m_shortcut = value; }
        }
    }
}
