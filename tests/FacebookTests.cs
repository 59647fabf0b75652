/*
 * Drives the Facebook share plug-in against a local Python server that each test starts. The
 * program reaches that server through the process-wide default web proxy, and the certificate
 * callback accepts the server's certificate alone. The constructor redirects standard error into
 * m_log and starts a background thread that polls the open forms and answers them by type name, so
 * the plug-in's windows do not block a test. Tests set m_answerAlbumForm to choose what the album
 * dialog does, then poll the folder the server writes albums to, or the counters that thread
 * raises. A further test reads the multipart bodies of two request builders through a loopback
 * listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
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
    /// proxy, whose certificate alone is accepted. A background thread presses OK in the plug-in's
    /// sign-in page, closes its message boxes and, when asked, answers its album dialog.
    /// </summary>
    public class FacebookTests : IDisposable
    {
        private string m_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private string m_albums;
        private Process m_standIn;
        /// <summary>
        /// The process-wide proxy, certificate callback and error writer are captured by field
        /// initializers, before the constructor or StartStandIn replace them, so that Dispose can
        /// put them back.
        /// </summary>
        private IWebProxy m_proxy = WebRequest.DefaultWebProxy;
        private RemoteCertificateValidationCallback m_validation = ServicePointManager.ServerCertificateValidationCallback;
        private TextWriter m_error = Console.Error;
        private StringWriter m_log = new StringWriter();
        /// <summary>
        /// One host context is shared by every plug-in instance a test creates. Its Running flag is
        /// what the polling loops watch to see a send finish.
        /// </summary>
        private TestContext m_context = new TestContext();
        /// <summary>
        /// Set by a test to decide what the background thread does with the album dialog. While it
        /// is null, the dialog is left alone.
        /// </summary>
        private Action<Form> m_answerAlbumForm;
        /// <summary>
        /// Raised on the background thread and read by the test thread's polling loops.
        /// </summary>
        private int m_albumFormsAnswered;
        private int m_alerts;
        private bool m_certificateChecked;
        /// <summary>
        /// Temporary JPEG copies found in the system temp folder while the album dialog is open.
        /// They are checked afterwards to see that they were deleted.
        /// </summary>
        private List<string> m_copies = new List<string>();
        /// <summary>
        /// Set by Dispose to end the loop in AnswerDialogs.
        /// </summary>
        private bool m_disposed;

        public FacebookTests()
        {
            m_albums = Path.Combine(m_folder, "albums");
            Directory.CreateDirectory(m_folder);
            // Whatever the plug-in writes to standard error lands in m_log.
            // AWrongSignatureIsRefusedAndLogged looks there for the error response.
            Console.SetError(m_log);
            // A background thread, so a thread still sleeping in its loop does not keep the test
            // process alive.
            new Thread(AnswerDialogs) { IsBackground = true }.Start();
        }

        [Fact]
        public void SharesTwoPhotosToANewAlbumWithTheirComments()
        {
            StartStandIn("YOUR_APP_SECRET");
            // The plug-in is loaded from the Plugins folder by file and created by type name, so
            // this test reaches it only through the ISharePlugin interface.
            ISharePlugin plugin = (ISharePlugin)Assembly.LoadFile(Path.Combine(TestFolders.PluginsFolder, "MyPhotoIndex.Plugins.Share.Facebook.dll"))
                .CreateInstance("MyPhotoIndex.Plugins.Share.Facebook.FacebookPlugin");
            Assert.True(plugin.Load(m_context));
            // Pressing OK in the album dialog takes whatever choice the dialog preselects.
            m_answerAlbumForm = delegate(Form form) { form.AcceptButton.PerformClick(); };

            plugin.Send(new ReadOnlyCollection<IImageData>(new IImageData[] { Image("a", "At the beach"), Image("b", "Sunset") }), new Size(64, 48));

            string album = null;
            // Up to 300 polls of 100 ms each, about 30 seconds. The loop stops once exactly one
            // album folder exists and it holds two tag files, one per photo. If it times out,
            // album may still be null and the reads below fail.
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
                // Each photo's tags file holds the name of its tag followed by a newline. Tag id 1
                // is resolved by TestContext to Holiday.
                Assert.Equal("Holiday\n", File.ReadAllText(caption.Replace(".caption.", ".tags.")));
                using (Image photo = System.Drawing.Image.FromFile(caption.Replace(".caption.txt", ".jpg")))
                {
                    // The source photos are 128 by 96 and are sent at 64 by 48, so the uploaded
                    // copy is scaled to width 64.
                    Assert.Equal(64, photo.Width);
                }
            }
            // Directory.GetFiles promises no order, so the captions are sorted before they are
            // compared.
            captions.Sort();
            Assert.Equal(new string[] { "At the beach", "Sunset" }, captions);

            Authentication authentication = new Authentication();
            // A fresh sign-in lists the albums on the server. The single album's ToString gives
            // its name followed by its photo count in parentheses.
            Assert.True(authentication.SignIn("YOUR_API_KEY", "YOUR_APP_SECRET"));
            photos_getAlbums_responseAlbum listed = Assert.Single(new PhotoAlbums(authentication).GetAlbums());
            Assert.Equal("Holiday(2)", listed.ToString());
            // The calls went over TLS.
            Assert.True(m_certificateChecked);
        }

        [Fact]
        public void AWrongSignatureIsRefusedAndLogged()
        {
            // The server checks signatures with a secret that differs from the one the client
            // signs with, so it rejects the plug-in's calls.
            StartStandIn("another secret");
            FacebookPlugin plugin = new FacebookPlugin();
            plugin.Load(m_context);

            plugin.Send(new ReadOnlyCollection<IImageData>(new IImageData[] { Image("a", "At the beach") }), new Size(64, 48));

            // The failed send ends with progress no longer running, the error_response text
            // written to standard error, and no album folder created.
            Assert.False(m_context.Running);
            Assert.Contains("error_response", m_log.ToString());
            Assert.Empty(Directory.GetDirectories(m_albums));
        }

        [Fact]
        public void OkIsRefusedAboveSixtyPhotosInTheAlbumButNotForANewAlbum()
        {
            StartStandIn("YOUR_APP_SECRET");
            Authentication authentication = new Authentication();
            Assert.True(authentication.SignIn("YOUR_API_KEY", "YOUR_APP_SECRET"));
            PhotoAlbums albums = new PhotoAlbums(authentication);
            // Trips is created directly on the server, and its id is handed to the dialog as the
            // current album.
            string albumId = albums.CreateAlbum("Trips");

            // The last constructor argument is the photo count. With 60, OK stays enabled for the
            // existing album; with 61 it is disabled, while choosing a new album enables it in
            // both cases.
            foreach (int count in new int[] { 60, 61 })
            {
                using (SelectAlbumForm form = new SelectAlbumForm(albums, albumId, new List<string> { "Trip" }, count))
                {
                    form.Show();
                    Assert.Equal(count <= 60, form.OkButtonEnabled);

                    // The tag "Trip" is offered as a new album: "Trips" only begins with it.
                    ((RadioButton)form.Controls.Find("CreateNewRadioButton", false)[0]).Checked = true;
                    Assert.True(form.OkButtonEnabled);
                    form.AcceptButton.PerformClick();
                    Assert.Equal("Trip", form.NewAlbumName);
                }
            }
        }

        [Fact]
        public void ACancelledOrFailedSendIsToldAndLeavesNoTemporaryCopies()
        {
            StartStandIn("YOUR_APP_SECRET");
            FacebookPlugin plugin = new FacebookPlugin();
            plugin.Load(m_context);
            // A snapshot of the JPEG files already in the temp folder, so that only copies made by
            // these sends are counted.
            List<string> before = new List<string>(Directory.GetFiles(Path.GetTempPath(), "*.Jpg"));
            ReadOnlyCollection<IImageData> images = new ReadOnlyCollection<IImageData>(new IImageData[] { Image("a", "At the beach") });
            Authentication authentication = new Authentication();
            Assert.True(authentication.SignIn("YOUR_API_KEY", "YOUR_APP_SECRET"));
            // An existing album lets the second send choose Trips in the dialog.
            new PhotoAlbums(authentication).CreateAlbum("Trips");

            // Cancelled in the album dialog.
            m_answerAlbumForm = delegate(Form form)
            {
                // Runs on the dialog's thread while the dialog is open, so the copies made for
                // this send can be recorded before the dialog closes.
                m_copies.AddRange(Array.FindAll(Directory.GetFiles(Path.GetTempPath(), "*.Jpg"), delegate(string copy) { return !before.Contains(copy); }));
                form.CancelButton.PerformClick();
            };
            plugin.Send(images, new Size(64, 48));
            // Waits, for about 30 seconds at most, until the dialog has been answered and the
            // plug-in's progress has stopped running.
            for (int i = 0; i < 300 && (m_albumFormsAnswered == 0 || m_context.Running); i++)
            {
                Thread.Sleep(100);
            }

            // OK for the album "Trips", which is gone by then: the upload fails.
            m_answerAlbumForm = delegate(Form form)
            {
                // This filter also skips copies already recorded by the first send, so each copy
                // is counted once.
                m_copies.AddRange(Array.FindAll(Directory.GetFiles(Path.GetTempPath(), "*.Jpg"), delegate(string copy) { return !before.Contains(copy) && !m_copies.Contains(copy); }));
                // Deleting the only album folder makes the server lose Trips before OK is pressed,
                // so the upload that follows fails.
                Directory.Delete(Directory.GetDirectories(m_albums)[0], true);
                form.AcceptButton.PerformClick();
            };
            plugin.Send(images, new Size(64, 48));
            // Waits until the background thread has found a message box and the send has stopped
            // running.
            for (int i = 0; i < 300 && (m_alerts == 0 || m_context.Running); i++)
            {
                Thread.Sleep(100);
            }

            // Two sends give two copies in all, and both must be gone afterwards. Exactly one
            // message box was found across both sends.
            Assert.Equal(2, m_copies.Count);
            Assert.False(m_copies.Exists(File.Exists));
            Assert.Equal(1, m_alerts);
        }

        [Fact]
        public void MultipartBodiesEndWithTheClosingBoundaryAndEachHasItsOwn()
        {
            List<string> boundaries = new List<string>();
            // The request builders of the Facebook plug-in and of the WebCommunity plug-in are
            // found by name and driven through reflection.
            foreach (Type type in new Type[] { typeof(FacebookPlugin).Assembly.GetType("MyPhotoIndex.Plugins.Share.Facebook.Fb_API.RequestBuilder"),
                Assembly.LoadFile(Path.Combine(TestFolders.PluginsFolder, "MyPhotoIndex.Plugins.WebCommunity.dll")).GetType("MyPhotoIndex.Plugins.WebCommunity.RequestBuilder") })
            {
                // Two bodies per builder. All four boundaries must differ, both within one builder
                // and between the two builders.
                for (int i = 0; i < 2; i++)
                {
                    string body = MultipartBody(type);
                    // A multipart body opens with two dashes and then the boundary, up to the
                    // first line break. For example, a body starting with --abc followed by a line
                    // break gives abc.
                    string boundary = body.Substring(2, body.IndexOf("\r\n") - 2);
                    // The blob's bytes xyz must be followed by a line break, the closing delimiter
                    // (the boundary with two trailing dashes) and a final line break.
                    Assert.EndsWith("\r\nxyz\r\n--" + boundary + "--\r\n", body);
                    Assert.DoesNotContain(boundary, boundaries);
                    boundaries.Add(boundary);
                }
            }
        }

        /// <summary>
        /// The body that the request builder of the given type writes for a blob, as a server
        /// on this machine receives it.
        /// </summary>
        private static string MultipartBody(Type builderType)
        {
            // Port 0 lets the system pick a free loopback port, which is read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            // With no proxy, the request goes straight to the listener even while a test has
            // changed the default proxy.
            request.Proxy = null;
            ConstructorInfo constructor = builderType.GetConstructors()[0];
            // The two builders have different constructors: one takes a key and a secret, the
            // other a method name. The parameter count picks which arguments to pass.
            object builder = constructor.Invoke(constructor.GetParameters().Length == 2 ? new object[] { "key", "secret" } : new object[] { "photos.upload" });
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            builderType.GetMethod("SetBlobParameter", flags).Invoke(builder, new object[] { "a.jpg", new MemoryStream(Encoding.ASCII.GetBytes("xyz")), "image/jpeg" });
            MethodInfo initialize = builderType.GetMethod("InitializeRequest", flags);
            // InitializeRequest differs in the same way: one form takes only the request, the
            // other also takes the method name, a session and a flag.
            initialize.Invoke(builder, initialize.GetParameters().Length == 1 ? new object[] { request } : new object[] { request, "facebook.photos.upload", "session", true });

            using (TcpClient client = listener.AcceptTcpClient())
            {
                client.ReceiveTimeout = 10000;
                byte[] buffer = new byte[4096];
                string received = string.Empty;
                int end;
                // Reads until the blank line that ends the headers has arrived and the text after
                // it is at least ContentLength long. For example, with headers ending at index 200
                // and a ContentLength of 150, it reads until there are 354 characters.
                // ReceiveTimeout makes a stalled read throw after 10 seconds.
                while ((end = received.IndexOf("\r\n\r\n")) < 0 || received.Length < end + 4 + request.ContentLength)
                {
                    received += Encoding.UTF8.GetString(buffer, 0, client.GetStream().Read(buffer, 0, buffer.Length));
                }
                // The request is aborted rather than answered, since only the bytes it sent are
                // needed.
                request.Abort();
                listener.Stop();
                // Adding 4 skips the blank line, which leaves only the body.
                return received.Substring(end + 4);
            }
        }

        /// <summary>
        /// Writes a blank 128 by 96 JPEG into the test folder and reads its metadata through the
        /// JPEG format provider. It then sets the comment and tags the image with id 1, which
        /// TestContext resolves to Holiday.
        /// </summary>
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
            // Binding to port 0 and stopping at once finds a free port number to hand to the
            // server.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The script lies in stubs/facebook, one level above the program folder.
            string script = Path.Combine(TestFolders.ProgramFolder, "..", "stubs", "facebook", "facebook.py");
            ProcessStartInfo startInfo = new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --secret \"{2}\" --data \"{3}\"",
                script, port, secret, m_albums));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            m_standIn = Process.Start(startInfo);
            // The redirected error stream is read asynchronously and dropped, so the server does
            // not stall on a full pipe.
            m_standIn.ErrorDataReceived += delegate { };
            m_standIn.BeginErrorReadLine();

            // Tries to connect every 100 ms until the server listens. On the 101st failure, after
            // about 10 seconds, it rethrows the SocketException.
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
            // From here on, every WebRequest that has no proxy of its own goes through the server,
            // including the plug-in's calls to the service.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            // Read only after the port accepts connections, when the server is expected to have
            // written cert.pem into its data folder.
            X509Certificate certificate = X509Certificate.CreateFromCertFile(Path.Combine(m_albums, "cert.pem"));
            // Replaces certificate checking for the whole process. A certificate passes only if
            // its hash matches cert.pem, whatever the policy errors, and m_certificateChecked
            // records that a TLS handshake took place.
            ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate presented, X509Chain chain, SslPolicyErrors errors)
            {
                m_certificateChecked = true;
                return presented.GetCertHashString() == certificate.GetCertHashString();
            };
        }

        /// <summary>
        /// Polls the open forms every 200 ms until Dispose sets m_disposed, acting once on each
        /// visible form it recognises by type name.
        /// </summary>
        private void AnswerDialogs()
        {
            List<Form> answered = new List<Form>();
            while (!m_disposed)
            {
                Thread.Sleep(200);
                // The array is sized from an earlier Count, so if forms open or close on another
                // thread the copy can fail. That pass is then skipped and the copy is tried again
                // on the next one.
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
                    // The answered list keeps a form from being handled twice on later passes.
                    // Hidden forms are passed over until they show.
                    if (form == null || answered.Contains(form) || !form.Visible)
                    {
                        continue;
                    }
                    // By type name: the plug-in loaded from the Plugins folder is another copy.
                    string name = form.GetType().Name;
                    if (name == "Browser")
                    {
                        answered.Add(form);
                        // BeginInvoke queues the click on the form's own thread without waiting
                        // for it.
                        form.BeginInvoke((MethodInvoker)delegate { form.AcceptButton.PerformClick(); });
                    }
                    else if (name == "MessageBoxForm")
                    {
                        answered.Add(form);
                        // Counted here, when the message box is found, not when it closes.
                        m_alerts++;
                        form.BeginInvoke((MethodInvoker)delegate { form.Close(); });
                    }
                    else if (name == "SelectAlbumForm" && m_answerAlbumForm != null)
                    {
                        answered.Add(form);
                        // m_albumFormsAnswered is raised only after the test's delegate has run,
                        // so a loop polling it sees the answer already given.
                        form.BeginInvoke((MethodInvoker)delegate { m_answerAlbumForm(form); m_albumFormsAnswered++; });
                    }
                }
            }
        }

        public void Dispose()
        {
            // The loop in AnswerDialogs ends at its next pass; the thread is not waited for.
            m_disposed = true;
            if (m_standIn != null)
            {
                // Kill followed by WaitForExit makes sure the server has ended before its data
                // folder is deleted.
                m_standIn.Kill();
                m_standIn.WaitForExit();
            }
            // Restores the global proxy and certificate callback, so later code in the process
            // does not keep going through a server that has been stopped.
            WebRequest.DefaultWebProxy = m_proxy;
            ServicePointManager.ServerCertificateValidationCallback = m_validation;
            Console.SetError(m_error);
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// The host services the plug-in uses: settings, progress and one tag, "Holiday" (id 1).
        /// </summary>
        private class TestContext : IApplicationContext, ISettingsManager, IProcessProgress, IImageTagCollection
        {
            /// <summary>
            /// A setting is made on first request with its type's parameterless constructor and
            /// cached per type, so later reads return the same instance. Save keeps nothing.
            /// </summary>
            private Dictionary<Type, IDynamicSetting> m_settings = new Dictionary<Type, IDynamicSetting>();

            public ISettingsManager SettingsManager { get { return this; } }
            public IProcessProgress ProcessProgress { get { return this; } }
            public IImageTagCollection ImageTagCollection { get { return this; } }
            /// <summary>
            /// No image collection is offered, so a plug-in that asks for one gets null.
            /// </summary>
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
            /// <summary>
            /// Only id 1 resolves to a tag, and a new ImageTag is built on each call. Any other id
            /// gives null.
            /// </summary>
            public IImageTag GetTag(int tagId) { return tagId == 1 ? new ImageTag(1, "Holiday", string.Empty, null) : null; }
            public IImageTag Create(IImageTag parent, string name) { throw new NotSupportedException(); }
            public void SaveTag(IImageTag tag) { throw new NotSupportedException(); }
            public void RemoveTag(IImageTag tag) { throw new NotSupportedException(); }
        }
    }
}
