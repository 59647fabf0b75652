/*
 * Exercises the main window's settings dialog, language switch, version check and progress
 * display, each against a catalogue folder made in the constructor. Private controls and types are
 * reached by reflection through Field, Program.GetType and the Get and Set helpers. Settings are
 * checked both on the window and in the saved applicationSettings.config XML. The version check
 * runs against a local update service script reached through a temporary web proxy that is trusted
 * only for its own certificate. The failure case points the proxy at a port with nothing
 * listening. Pump drives the message loop until a condition holds or five seconds pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MyPhotoIndex.Controls;
using MyPhotoIndex.Interfaces;
using Xunit;
using static MyPhotoIndex.Tests.TestProgram;

namespace MyPhotoIndex.Tests
{
    /// <summary>
    /// The main window's settings, language, update check and background processes, on a
    /// catalogue of one picture and a settings folder of the test's own.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Unique for each test instance; the constructor makes a catalogue here with one picture,
        /// and Dispose deletes the folder.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            NewCatalogue(m_folder);
            AddPictures(m_folder, "a");
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void TheSettingsDialogSavesTheChangeAndTheWindowUsesIt()
        {
            WithMainWindow(delegate(Form main)
            {
                // The dialog is modal: it is changed and confirmed once it shows.
                main.BeginInvoke(new MethodInvoker(delegate
                {
                    // Runs from the BeginInvoke queued before the click, once the modal dialog's
                    // message loop is pumping, so the dialog is already in OpenForms.
                    Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "ApplicationSettingsForm");
                    PropertyGrid grid = dialog.Controls.OfType<PropertyGrid>().Single();
                    // Set by reflection on the object that the property grid edits, since its type
                    // is not referenced here.
                    Set(grid.SelectedObject, "MainSplitterDistance", 300);
                    ((Button)dialog.AcceptButton).PerformClick();
                }));
                // PerformClick returns only after the modal dialog closes, so the assertions below
                // see the accepted change.
                MenuItem(main, "applicationSettingsToolStripMenuItem").PerformClick();

                Assert.Equal(300, ((SplitContainer)Field(main, "splitContainer1")).SplitterDistance);
                // Read from the settings file itself, which shows the value was written and not
                // only applied to the window.
                Assert.Equal("300", SavedSetting("MainSplitterDistance"));
            });
        }

        [Fact]
        public void TheLanguageChoiceIsSavedAndSelectsTheHebrewResources()
        {
            // The UI culture is saved and restored in finally so that a language switch here
            // cannot leave it changed for later tests on this thread.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                WithMainWindow(delegate(Form main)
                {
                    MenuItem(main, "mnuLangHebrew").PerformClick();
                    Assert.Equal("he", SavedSetting("Language"));
                    Assert.Equal(RightToLeft.Yes, main.RightToLeft);
                    Assert.True(main.RightToLeftLayout);
                    // Once the language is switched, the Help item's text is expected to come from
                    // the Hebrew resources.
                    Assert.Equal("&עזרה", MenuItem(main, "helpToolStripMenuItem").Text);
                    // The satellite assembly is expected in a folder named after the culture, here
                    // he.
                    Assert.Equal("he", Path.GetFileName(Path.GetDirectoryName(Program.GetSatelliteAssembly(new CultureInfo("he")).Location)));

                    MenuItem(main, "mnuLangEnglish").PerformClick();
                    Assert.Equal("en", SavedSetting("Language"));
                    Assert.Equal(RightToLeft.No, main.RightToLeft);
                    Assert.Equal("&Help", MenuItem(main, "helpToolStripMenuItem").Text);
                });
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void TheVersionCheckerTellsWhetherTheServiceHasANewerVersion()
        {
            string versions = Path.Combine(m_folder, "versions.txt");
            // Two lines of name, version and download location; only the MyPhotoIndex line is
            // expected to be used.
            File.WriteAllText(versions, "MyPhotoIndex 9.1.0 http://photoupdates.example/setup.exe\nOther 99.0.0 http://other.example/\n");
            WithUpdateService(versions, delegate
            {
                object info;
                Assert.True(CheckForNewerVersion(out info));
                Assert.Equal("9.1.0", Get(info, "NewVersion"));
                Assert.Equal("http://photoupdates.example/setup.exe", Get(info, "DownloadUrl"));

                // Lowering the offered version to 1.0.0 should make the checker report no update,
                // while it still fills in info for the UpdateAvailable check.
                File.WriteAllText(versions, "MyPhotoIndex 1.0.0 http://photoupdates.example/setup.exe\n");
                Assert.False(CheckForNewerVersion(out info));
                Assert.False((bool)Get(info, "UpdateAvailable"));
            });
        }

        [Fact]
        public void TheVersionCheckerFailsCleanlyWhenTheServiceIsDown()
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            TextWriter error = Console.Error;
            try
            {
                // The proxy points at a port that was just freed, so the request cannot connect.
                // Standard error is swapped for a StringWriter to keep any error output out of the
                // test log, and both are put back in finally.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", FreePort());
                Console.SetError(new StringWriter());
                object info;
                Assert.False(CheckForNewerVersion(out info));
                // On failure the checker returns false and leaves info null, unlike the up-to-date
                // case above, where info is filled in.
                Assert.Null(info);
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                Console.SetError(error);
            }
        }

        [Fact]
        public void TheStatusBarShowsARunningProcessAndItsClickListsIt()
        {
            WithMainWindow(delegate(Form main)
            {
                // The context type is looked up by name in the program assembly; FlattenHierarchy
                // lets GetProperty find a public static Instance declared on a base type.
                IApplicationContext context = (IApplicationContext)Program.GetType("MyPhotoIndex.ApplicationContext")
                    .GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null, null);
                IProcessProgress process = context.ProcessProgress;
                RichToolStripProgressBar bar = (RichToolStripProgressBar)Field(main, "toolStripProgressBar1");
                process.ProcessDescription = "Uploading";
                process.Maximum = 10;
                process.Value = 5;
                process.Running = true;
                try
                {
                    // The bar is updated through the message loop, so Pump keeps processing events
                    // until the bar becomes visible.
                    Pump(() => bar.Visible);
                    Assert.Equal(5, bar.Value);

                    // OnClick is not public, so the click is raised by reflection on the inner
                    // progress bar; this is what opens the ProgressForm window.
                    bar.ProgressBar.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar.ProgressBar, new object[] { EventArgs.Empty });
                    Form list = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "ProgressForm");
                    Pump(() => Labels(list).Contains("Uploading"));
                    Assert.Single(list.Controls[0].Controls[0].Controls.OfType<ColorProgressBar>());
                }
                finally
                {
                    // Running is cleared in finally so that a failed assertion cannot leave the
                    // process shown for later tests.
                    process.Running = false;
                }
                // Once the process stops running, the bar is expected to hide again.
                Pump(() => !bar.Visible);
            });
        }

        private static List<string> Labels(Form form)
        {
            // Reads the labels from the first control's first child, the same nesting the
            // ColorProgressBar assertion uses.
            return form.Controls[0].Controls[0].Controls.OfType<Label>().Select(l => l.Text).ToList();
        }

        private static bool CheckForNewerVersion(out object info)
        {
            // Invoke writes the out parameter back into the argument array, so args[0] holds the
            // info object afterwards.
            object[] args = new object[1];
            bool result = (bool)Program.GetType("MyPhotoIndex.VersionCheck.VersionChecker").GetMethod("CheckForNewerVersion").Invoke(null, args);
            info = args[0];
            return result;
        }

        /// <summary>
        /// Runs the update service stand-in on a free port as the web proxy, with its certificate
        /// beside the versions file trusted, and checks that the calls came over TLS.
        /// </summary>
        private static void WithUpdateService(string versions, Action test)
        {
            int port = FreePort();
            string script = Path.Combine(TestFolders.ProgramFolder, "..", "stubs", "updateservice", "updateservice.py");
            string cert = Path.Combine(Path.GetDirectoryName(versions), "cert.pem");
            // The script is given the port, the versions file and the certificate path, with
            // standard error redirected away from the test console.
            ProcessStartInfo startInfo = new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --versions \"{2}\" --cert \"{3}\"", script, port, versions, cert));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardError = true;
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            bool tls = false;
            using (Process standIn = Process.Start(startInfo))
            {
                try
                {
                    // Polls every 100 ms for up to ten seconds until a TCP connection succeeds; if
                    // the wait times out, the test still runs and fails on its request instead.
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (!Listening(port) && DateTime.Now < end)
                    {
                        Thread.Sleep(100);
                    }
                    // Every web request now goes through the script as its proxy, whatever host
                    // the checker names.
                    WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                    // The callback runs only when a TLS certificate is validated, so setting tls
                    // inside it shows that the request used TLS. It accepts only a certificate
                    // whose hash equals that of cert.pem.
                    ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
                    {
                        tls = true;
                        return certificate.GetCertHashString() == new X509Certificate(cert).GetCertHashString();
                    };
                    test();
                    Assert.True(tls);
                }
                finally
                {
                    // The proxy and the validation callback are process-wide, so both are put
                    // back, and the script is killed, even when the test fails.
                    WebRequest.DefaultWebProxy = proxy;
                    ServicePointManager.ServerCertificateValidationCallback = null;
                    standIn.Kill();
                    standIn.WaitForExit();
                }
            }
        }

        private static bool Listening(int port)
        {
            try
            {
                // A successful connect means the script is listening; a refused connection
                // surfaces as SocketException.
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port, and stopping the listener releases that
            // port for the caller.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private string SavedSetting(string name)
        {
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(m_folder, "MyPhotoIndex", "applicationSettings.config"));
            // Each setting is a child element of the root, named after the setting, whose text is
            // the saved value; a missing element gives null here and the InnerText access throws.
            return document.DocumentElement[name].InnerText;
        }

        /// <summary>
        /// Processes queued window messages every 20 ms for up to five seconds, then asserts once
        /// more so that a condition still false fails the test.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        private static ToolStripMenuItem MenuItem(Form main, string name)
        {
            return (ToolStripMenuItem)Field(main, name);
        }

        private static object Get(object owner, string name)
        {
            // Only public instance properties are found by this name lookup.
            return owner.GetType().GetProperty(name).GetValue(owner, null);
        }

        private static void Set(object owner, string name, object value)
        {
            owner.GetType().GetProperty(name).SetValue(owner, value, null);
        }
    }
}
