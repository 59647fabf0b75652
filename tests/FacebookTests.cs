using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyPhotoIndex.Controls.TagTree;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins.ImageFormatProviders;
using MyPhotoIndex.Plugins.Share.Facebook;
using MyPhotoIndex.Plugins.Share.Facebook.Fb_API;
using Xunit;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The Facebook plug-in against the stand-in (stubs/facebook), reached as the program's web
    /// proxy. A background thread presses OK in the plug-in's sign-in page and, when asked, in its
    /// album dialog.
    /// </summary>
    public class FacebookTests : IDisposable
    {
        private string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private string m_albums;
        private Process m_standIn;
        private IWebProxy m_proxy = WebRequest.DefaultWebProxy;
        private TextWriter m_error = Console.Error;
        private StringWriter m_log = new StringWriter();
        private TestContext m_context = new TestContext();
        private bool m_answerAlbumForm;
        private bool m_disposed;

        public FacebookTests()
        {
            m_albums = Path.Combine(m_folder, "albums");
            Directory.CreateDirectory(m_folder);
            Console.SetError(m_log);
            new Thread(AnswerDialogs) { IsBackground = true }.Start();
        }

        [Fact]
        public void SharesTwoPhotosToANewAlbumWithTheirComments()
        {
            StartStandIn("YOUR_APP_SECRET");
            ISharePlugin plugin = (ISharePlugin)Assembly.LoadFile(Path.Combine(TestFolders.PluginsFolder, "MyPhotoIndex.Plugins.Share.Facebook.dll"))
                .CreateInstance("MyPhotoIndex.Plugins.Share.Facebook.FacebookPlugin");
            Assert.True(plugin.Load(m_context));
            m_answerAlbumForm = true;

            plugin.Send(new ReadOnlyCollection<IImageData>(new IImageData[] { Image("a", "At the beach"), Image("b", "Sunset") }), new Size(64, 48));

            string album = null;
            for (int i = 0; i < 300 && (album == null || Directory.GetFiles(album, "*.tags.txt").Length < 2); i++)
            {
                Thread.Sleep(100);
                string[] albums = Directory.GetDirectories(m_albums);
                album = albums.Length == 1 ? albums[0] : null;
            }
            // A new album named after the photos' tag, the first choice the dialog offers.
            Assert.Equal("Holiday", File.ReadAllText(Path.Combine(album, "name.txt")));
            List<string> captions = new List<string>();
            foreach (string caption in Directory.GetFiles(album, "*.caption.txt"))
            {
                captions.Add(File.ReadAllText(caption));
                Assert.Equal("Holiday\n", File.ReadAllText(caption.Replace(".caption.", ".tags.")));
                using (Image photo = System.Drawing.Image.FromFile(caption.Replace(".caption.txt", ".jpg")))
                {
                    Assert.Equal(64, photo.Width);
                }
            }
            captions.Sort();
            Assert.Equal(new string[] { "At the beach", "Sunset" }, captions);

            Authentication authentication = new Authentication();
            Assert.True(authentication.SignIn("YOUR_API_KEY", "YOUR_APP_SECRET"));
            photos_getAlbums_responseAlbum listed = Assert.Single(new PhotoAlbums(authentication).GetAlbums());
            Assert.Equal("Holiday(2)", listed.ToString());
        }

        [Fact]
        public void AWrongSignatureIsRefusedAndLogged()
        {
            StartStandIn("another secret");
            FacebookPlugin plugin = new FacebookPlugin();
            plugin.Load(m_context);

            plugin.Send(new ReadOnlyCollection<IImageData>(new IImageData[] { Image("a", "At the beach") }), new Size(64, 48));

            Assert.False(m_context.Running);
            Assert.Contains("error_response", m_log.ToString());
            Assert.Empty(Directory.GetDirectories(m_albums));
        }

        [Fact]
        public void OkIsRefusedAboveSixtyPhotosInTheAlbum()
        {
            StartStandIn("YOUR_APP_SECRET");
            Authentication authentication = new Authentication();
            Assert.True(authentication.SignIn("YOUR_API_KEY", "YOUR_APP_SECRET"));
            PhotoAlbums albums = new PhotoAlbums(authentication);
            string albumId = albums.CreateAlbum("Trips");

            foreach (int count in new int[] { 60, 61 })
            {
                using (SelectAlbumForm form = new SelectAlbumForm(albums, albumId, new List<string>(), count))
                {
                    form.Show();
                    Assert.Equal(count <= 60, form.OkButtonEnabled);
                }
            }
        }

        private IImageData Image(string name, string comment)
        {
            string fileName = Path.Combine(m_folder, name + ".jpg");
            using (Bitmap bitmap = new Bitmap(128, 96))
            {
                bitmap.Save(fileName, ImageFormat.Jpeg);
            }
            IImageData imageData = ImageFormatProviders.Default["jpg"].GetImageMetaData(fileName);
            imageData.Comment = comment;
            imageData.AddTags(new int[] { 1 });
            return imageData;
        }

        private void StartStandIn(string secret)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string script = Path.Combine(TestFolders.ProgramFolder, "..", "stubs", "facebook", "facebook.py");
            ProcessStartInfo startInfo = new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --secret \"{2}\" --data \"{3}\"",
                script, port, secret, m_albums));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            m_standIn = Process.Start(startInfo);
            m_standIn.ErrorDataReceived += delegate { };
            m_standIn.BeginErrorReadLine();

            for (int i = 0; ; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    if (i == 100)
                    {
                        throw;
                    }
                    Thread.Sleep(100);
                }
            }
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        private void AnswerDialogs()
        {
            List<Form> answered = new List<Form>();
            while (!m_disposed)
            {
                Thread.Sleep(200);
                Form[] forms = new Form[Application.OpenForms.Count];
                try
                {
                    ((ICollection)Application.OpenForms).CopyTo(forms, 0);
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    if (form == null || answered.Contains(form) || !form.Visible)
                    {
                        continue;
                    }
                    // By type name: the plug-in loaded from the Plugins folder is another copy.
                    string name = form.GetType().Name;
                    if (name == "Browser" || (name == "SelectAlbumForm" && m_answerAlbumForm))
                    {
                        answered.Add(form);
                        form.BeginInvoke((MethodInvoker)delegate { form.AcceptButton.PerformClick(); });
                    }
                }
            }
        }

        public void Dispose()
        {
            m_disposed = true;
            if (m_standIn != null)
            {
                m_standIn.Kill();
                m_standIn.WaitForExit();
            }
            WebRequest.DefaultWebProxy = m_proxy;
            Console.SetError(m_error);
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// The host services the plug-in uses: settings, progress and one tag, "Holiday" (id 1).
        /// </summary>
        private class TestContext : IApplicationContext, ISettingsManager, IProcessProgress, IImageTagCollection
        {
            private Dictionary<Type, IDynamicSetting> m_settings = new Dictionary<Type, IDynamicSetting>();

            public ISettingsManager SettingsManager { get { return this; } }
            public IProcessProgress ProcessProgress { get { return this; } }
            public IImageTagCollection ImageTagCollection { get { return this; } }
            public IImageCollection ImageCollection { get { return null; } }

            public IDynamicSetting this[Type key]
            {
                get
                {
                    if (!m_settings.ContainsKey(key))
                    {
                        m_settings[key] = (IDynamicSetting)Activator.CreateInstance(key);
                    }
                    return m_settings[key];
                }
            }

            public void Save() { }

            public int ProcessId { get; set; }
            public int Maximum { get; set; }
            public int Value { get; set; }
            public string ProcessDescription { get; set; }
            public bool Running { get; set; }
            public bool IsInfinite { get; set; }
            public string ProcessMessage { get; set; }

            public List<IImageTag> Tags { get { return null; } }
            public IImageTag GetTag(int tagId) { return tagId == 1 ? new ImageTag(1, "Holiday", string.Empty, null) : null; }
            public IImageTag Create(IImageTag parent, string name) { throw new NotSupportedException(); }
            public void SaveTag(IImageTag tag) { throw new NotSupportedException(); }
            public void RemoveTag(IImageTag tag) { throw new NotSupportedException(); }
        }
    }
}
