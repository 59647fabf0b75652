/*
 * Runs a small HTTP server on its own thread and dispatches each request to a handler chosen by
 * the request's directory path. The constructor registers the path handlers with RequestProcessor.
 * Start sets the running flag and launches the listener thread, which opens firewall and UPnP
 * ports as settings allow, binds the listener to this machine's addresses and accepts requests one
 * at a time until the flag clears. Each accepted request is counted, may be redirected to the
 * login page, and is then served on a thread-pool thread. Stop clears the flag, closes the ports,
 * stops the listener and aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Threading;
using System.Web;

using MyPhotoIndex.Plugins.WebHost.Security;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Plugins.WebHost
{
    /// <summary>
    /// HTTP Web Server
    /// </summary>
    public class HttpHost : IDisposable
    {

        #region Fields


        /// <summary>
        /// holding list of address to listen to
        /// </summary>
        List<string> m_baseUrls = new List<string>();
        /// <summary>
        /// Unauthenticated requests for any other path, except those under /skin, are redirected
        /// here.
        /// </summary>
        string m_loginPage = "/LoginPage.mvp";
        int m_port = 8080;
        bool m_useAuthentication = false;
        /// <summary>
        /// Read by the listener loop on its own thread and cleared by Stop or a failed start, which
        /// ends that loop.
        /// </summary>
        bool m_isOnline = false;

        EventHandler isOnlineChanged;

        System.Threading.Thread m_listenerThread;
        HttpListener m_listener;
        Stats m_stats = new Stats();
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path stops the server; the finalizer path does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                Stop();
            }
        }

        ~HttpHost()
        {
            Dispose(false);
        }
        #endregion


        /// <summary>
        /// Raised on every assignment to IsRunning, even if the value is unchanged, and possibly on
        /// the listener thread when a start fails.
        /// </summary>
        public event EventHandler IsRunningChanged
        {
            add { isOnlineChanged += value; }
            remove { isOnlineChanged -= value; }
        }

        public bool UseAuthentication
        {
            get { return m_useAuthentication; }
            set { m_useAuthentication = value; }
        }

        /// <summary>
        /// Returns the live list, so its contents change each time the listener starts.
        /// </summary>
        public List<String> ServerAddress
        {
            get { return m_baseUrls; }
        }

        public int Port
        {
            get { return m_port; }
            set { m_port = value; }
        }
        /// <summary>
        /// Gets and sets if the system would accept request
        /// </summary>
        public bool IsRunning
        {
            get { return m_isOnline; }
            private set
            {
                m_isOnline = value;

                if (isOnlineChanged != null)
                    isOnlineChanged(this, EventArgs.Empty);
            }

        }

        public Stats Stats
        {
            get { return m_stats; }
        }

        /// <summary>
        /// The five registrations map directory paths to handlers; ProcessMessage looks them up by
        /// the directory part of each request path.
        /// </summary>
        public HttpHost(int port)
        {
            m_port = port;

            /// construct the list of function that the server supports
            RequestProcessor.RegisterHandler("/", new RequestHandlers.GenericRequestHandler());
            RequestProcessor.RegisterHandler("/tags", new RequestHandlers.TagsListRequestHandler());
            RequestProcessor.RegisterHandler("/imageList", new RequestHandlers.ImageListRequestHandler());
            RequestProcessor.RegisterHandler("/thumbnails", new RequestHandlers.ThumbnailsRequestHandler());
            RequestProcessor.RegisterHandler("/images", new RequestHandlers.LargeImageRequestHandler());
        }

        /// <summary>
        /// The thread proc that handles the server requests
        /// </summary>
        void ListnerThreadProc()
        {
            try
            {
                // On failure this returns without clearing the flag that Start already set.
                if (!HttpListener.IsSupported)
                {
                    Logger.Log("Windows XP SP2 or Server 2003 is required to use the HttpListener class.");
                    return;
                }
                this.HandleSecurity(true);

                // The using block disposes the listener when the loop ends, but the field still
                // refers to it afterwards.
                using (m_listener = new HttpListener())
                {
                    m_listener.AuthenticationSchemes = AuthenticationSchemes.Anonymous;

                    if (TryStart() == false)
                    {
                        IsRunning = false;
                        return;
                    }

                    // ProcessRequest blocks until a request arrives, so the flag is only rechecked
                    // after a request or after Stop makes the blocked call fail.
                    while (m_isOnline)
                    {
                        ProcessRequest();
                    }

                    m_listener.Stop();
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Registers the local addresses and starts the listener
        /// </summary>
        bool TryStart()
        {
            try
            {
                // Cleared first so a restart does not add the same prefixes twice.
                m_baseUrls.Clear();
                string hostName = Dns.GetHostName();
                m_baseUrls.Add("http://" + hostName + ":" + m_port + "/");
                m_baseUrls.Add("http://" + IPAddress.Loopback.ToString() + ":" + m_port + "/");

                // support for combined access
                IPHostEntry ipHost = Dns.GetHostEntry(hostName);
                foreach (IPAddress iPAddress in ipHost.AddressList)
                {
                    string ip = iPAddress.ToString();
                    if (ip.Length <= 15)
                        m_baseUrls.Add("http://" + ip + ":" + m_port + "/");
                }

                foreach (string s in m_baseUrls)
                {
                    try
                    {
                        // A prefix that cannot be added is logged and skipped, so the remaining
                        // addresses are still bound.
                        m_listener.Prefixes.Add(s);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                }
                // If the listener cannot start, the exception makes this method return false and
                // the thread clears the running flag.
                m_listener.Start();
            }
            catch (System.Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
            return true;
        }

        public void Stop()
        {
            // Ports are released whether or not the settings opened them.
            HandleSecurity(false);

            m_stats.Stop();
            IsRunning = false;

            // Stopping the listener makes a blocked GetContext call fail, which lets the listener
            // loop see the cleared flag.
            if (m_listener != null && m_listener.IsListening)
                m_listener.Stop();

            if (m_listenerThread != null && m_listenerThread.IsAlive)
                m_listenerThread.Abort();
        }
        public void Start()
        {
            if (IsRunning)
                return;

            m_listenerThread = new System.Threading.Thread(ListnerThreadProc);

            // Set before the thread starts: its loop runs while the flag is set, and a failed
            // start clears it again.
            IsRunning = true;

            m_listenerThread.Start();

            m_stats.Start();
        }

        /// <summary>
        /// Counts each accepted request, including those redirected to login, and hands the rest to
        /// the thread pool so the accept loop is not held up by slow handlers.
        /// </summary>
        public void ProcessRequest()
        {
            try
            {
                HttpListenerContext context = m_listener.GetContext();

                HttpListenerRequest request = context.Request;

                m_stats.UpdadeRequestCounter(1);

                if (m_useAuthentication)
                {
                    bool isAuthorized = Authentication.IsAuthenticated(request);

                    if (!isAuthorized)
                    {
                        // The login page and /skin resources stay reachable without authentication
                        // so the login form can render.
                        if (request.Url.AbsolutePath.CompareTo(m_loginPage) != 0 &&
                            request.Url.AbsolutePath.StartsWith("/skin") == false)
                        {
                            // The full original URL is passed URL-encoded in src, so the login
                            // page can send the user back there.
                            context.Response.Redirect(m_loginPage + "?src=" + HttpUtility.UrlEncode(request.Url.OriginalString));
                            context.Response.Close();
                            return;
                        }
                    }
                }
                // Process the request in a worker thread
                ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessMessage), context);
            }
            catch (System.Exception ex)
            {
                Logger.Log(ex);
            }
        }

        void ProcessMessage(object state)
        {
            HttpListenerContext context = state as HttpListenerContext;
            HttpListenerResponse response = context.Response;
            // Set before the try block so the response is configured even when handling fails.
            response.SendChunked = true;

            try
            {
                HttpListenerRequest request = context.Request;

                response.AddHeader("Server", "My Photo Index");

                // On Windows, /tags/a.jpg gives \tags, which becomes /tags; /index.html gives \,
                // which becomes /; for the root path / the result is null, which is replaced by /.
                string requestPath = Path.GetDirectoryName(request.Url.AbsolutePath);

                // translate non standard directory separator
                if (String.IsNullOrEmpty(requestPath))
                    requestPath = "/";
                else
                    requestPath = requestPath.Replace(Path.DirectorySeparatorChar, '/');


                IRequestHandler handler = RequestProcessor.GetHandler(requestPath);

                handler.Process(request, response);

            }
            catch (System.Exception ex)
            {
                Logger.Log(ex);
                // Closing here ends the response for the client when a handler throws.
                response.Close();
            }
        }

        /// <summary>
        /// With install true, each action runs only if its setting is enabled. With install false,
        /// the UPnP mapping and firewall rule are both removed unconditionally. Each failure is
        /// logged and swallowed, so the listener still starts or stops.
        /// </summary>
        void HandleSecurity(bool install)
        {
            if (install)
            {
                if (WebHostPluginSettings.Default.OpenFirewallPort)
                {
                    Logger.Log("Attempting to configure windows firewall Open ports");
                    try
                    {
                        string assemblyPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                        string assemblyName = "My Photo Index Web Interface";

                        Utilities.Network_security.Firewall.OpenFirewallPorts(assemblyPath, assemblyName, new int[] { m_port });
                        Logger.Log("windows firewall configured Open ports");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Open windows firewall port failed", ex);
                    }
                }

                if (WebHostPluginSettings.Default.OpenNATPortForwarding)
                {
                    try
                    {
                        Logger.Log("Attempting to configure UPnP Open ports");
                        // Maps the same external and internal port over TCP to this machine's
                        // local address; the boolean result is only logged.
                        if (Utilities.Network_security.UPnPNATHelper.Add(m_port, "TCP", m_port, Utilities.Network.NetworkHelper.LocalIPAddress, true, "My Photo Index Web Interface"))
                            Logger.Log("UPNP device responded with positive for port " + m_port.ToString());
                        else
                            Logger.Log("UPNP device responded with negative for port " + m_port.ToString());
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Set NAT Port forwarding failed UPnPNATHelper.Add", ex);
                    }
                }
            }
            else
            {
                try
                {
                    Logger.Log("Attempting to configure UPnP Close ports");
                    Utilities.Network_security.UPnPNATHelper.Remove(m_port, "TCP");
                    Logger.Log("UPNP device responded with positive for closing port " + m_port.ToString());
                }
                catch (Exception ex)
                {
                    Logger.Log("Set NAT Port forwarding failed UPnPNATHelper.Remove", ex);
                }

                Logger.Log("Attempting to configure windows firewall");
                try
                {
                    string assemblyPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                    string assemblyName = "My Photo Index Web Interface";
                    Utilities.Network_security.Firewall.CloseFirewallPorts(assemblyPath, assemblyName, new int[] { m_port });
                    Logger.Log("windows firewall configured Open ports");
                }
                catch (Exception ex)
                {
                    Logger.Log("Close windows firewall port failed", ex);
                }
            }

        }
    }
}
