/*
 * Hosts a web browser in a tool window: the constructor only stores the URL, and navigation starts
 * when the form's Load event fires.
 */
using System;
using System.Windows.Forms;
using MyPhotoIndex.Controls;

namespace MyPhotoIndex.Plugins
{
    public partial class Browser : MyPhotoIndex.Controls.FormTemplate
    {
        private string m_url;


        public Browser(string url)
        {
            InitializeComponent();
            m_url = url;

        }

        private void Browser_Load(object sender, EventArgs e)
        {
            webBrowser1.Navigate(m_url);
        }

    }
}
