namespace MyPhotoIndex.Controls
{
    /// <summary>
    /// What a wizard page shows on the host's buttons.
    /// </summary>
    public class WizardPageInfo
    {
        private string m_nextButtonText;

        public string NextButtonText
        {
            get { return m_nextButtonText; }
            set { m_nextButtonText = value; }
        }
    }
}
