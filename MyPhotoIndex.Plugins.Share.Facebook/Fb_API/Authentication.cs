using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Plugins.Share.Facebook.Fb_API
{
    /// <summary>
    /// Desktop sign-in: gets an auth token, shows Facebook's login page for it in the Browser form
    /// and, once the user presses OK there, trades the token for a session. Later calls are signed
    /// with the session's secret when Facebook gives one, as it does for desktop applications.
    /// </summary>
    public class Authentication
    {
        private const string FACEBOOK_HTTP_URI = "https://api.facebook.com/bestserver.php";
        private const string FACEBOOK_LOGIN_URI = "https://www.facebook.com/login.php?api_key={0}&v=1.0&auth_token={1}";
        private string m_apiKey;
        private string m_secret;
        private string m_sessionKey;

        public string ApiKey
        {
            get { return m_apiKey; }
        }

        public string Secret
        {
            get { return m_secret; }
        }

        public string SessionKey
        {
            get { return m_sessionKey; }
        }

        /// <summary>
        /// Returns false when the user cancels the login page or Facebook refuses a call; the error
        /// is logged.
        /// </summary>
        public bool SignIn(string apiKey, string secret)
        {
            m_apiKey = apiKey;
            m_secret = secret;

            try
            {
                RequestBuilder requestBuilder = new RequestBuilder(m_apiKey, m_secret);
                XmlRootAttribute root = new XmlRootAttribute("auth_createToken_response");
                root.Namespace = "http://api.facebook.com/1.0/";
                XmlSerializer serializer = new XmlSerializer(typeof(string), root);
                string token = (string)serializer.Deserialize(new StringReader(Call(requestBuilder, "facebook.auth.createToken")));

                using (Browser browser = new Browser(string.Format(FACEBOOK_LOGIN_URI, m_apiKey, token)))
                {
                    browser.TopMost = true;
                    if (browser.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }

                requestBuilder = new RequestBuilder(m_apiKey, m_secret);
                requestBuilder.Add("auth_token", token);
                serializer = new XmlSerializer(typeof(auth_getSession_response));
                auth_getSession_response session = (auth_getSession_response)serializer.Deserialize(new StringReader(Call(requestBuilder, "facebook.auth.getSession")));

                m_sessionKey = session.session_key;
                if (!string.IsNullOrEmpty(session.secret))
                {
                    m_secret = session.secret;
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return false;
        }

        private static string Call(RequestBuilder requestBuilder, string method)
        {
            HttpWebRequest request = HttpWebRequest.Create(FACEBOOK_HTTP_URI) as HttpWebRequest;
            requestBuilder.InitializeRequest(request, method, null, false);

            using (WebResponse response = request.GetResponse())
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
