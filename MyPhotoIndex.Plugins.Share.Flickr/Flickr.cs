/*
 * Wraps the Flickr REST and upload endpoints for a desktop sign-in and photo upload flow. A caller
 * gets a frob from AuthGetFrob, sends the user to the URL built by AuthCalcUrl, then trades the
 * frob for a token with AuthGetToken; UploadPicture sends the token given to the constructor. Each
 * call builds a fresh HttpWebRequest through RequestBuilder with the stored key and secret, and
 * reads the XML reply into an rsp object. Read progress reported by the builder during an upload
 * is relayed to the UploadProgress event.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using System.Xml.Serialization;
using MyPhotoIndex.Utilities;
using System.Drawing.Imaging;


namespace MyPhotoIndex.Plugins.Share.Flickr
{
    /// <summary>
    /// Implement an interface to flickr.
    /// </summary>
    /// 
    public class Flickr
    {
        private const string FlickrApiBaseAddress = "http://api.flickr.com/services/rest/";
        private const string FlickrApiAuthAddress  = "http://www.flickr.com/services/auth/";
        private const string FlickrApiUploadAddress  = "http://api.flickr.com/services/upload/";

        private string m_apiKey;
        private string m_sharedSecret;
        /// <summary>
        /// Null when the two-argument constructor is used; nothing here updates it, so a token from
        /// AuthGetToken must be passed to a new instance before UploadPicture can send it.
        /// </summary>
        private string m_apiToken;

        public event EventHandler<UploadProgressEventArgs> UploadProgress;

        /// <summary>
        /// Flickr object.
        /// </summary>
        public Flickr(string apiKey, string sharedSecret)
            : this(apiKey, sharedSecret, null) { }

        /// <summary>
        /// Flickr object, with token.
        /// </summary>
        public Flickr(string apiKey, string sharedSecret, string token)
        {
            this.m_apiKey = apiKey;
            this.m_sharedSecret = sharedSecret;
            this.m_apiToken = token;
        }

        /// <summary>
        /// This returns a 'frob' for the later validation and authentication of a user.
        /// </summary>
        public string AuthGetFrob()
        {
            HttpWebRequest request = WebRequest.Create(FlickrApiBaseAddress) as HttpWebRequest;

            RequestBuilder rb = new RequestBuilder(m_apiKey, m_sharedSecret);
            // No token is sent, so this call works before the user has signed in.
            rb.InitializeRequest(request, "flickr.auth.getFrob", string.Empty, false);

            WebResponse response = request.GetResponse();

            rsp serviceResponse = null;
            using (Stream dataStream = response.GetResponseStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(rsp));
                serviceResponse = serializer.Deserialize(dataStream) as rsp;
            }

            // If the reply does not deserialize as rsp, the as cast yields null and this line
            // throws a NullReferenceException.
            return serviceResponse.frob;
        }

        /// <summary>
        /// Calculate the authentication Url, this is the api and signature info.
        /// </summary>
        internal string AuthCalcUrl(string frob)
        {
            // The signature string is the secret followed by each parameter name and value joined
            // with no separators, in the order api_key, frob, perms; with secret "s", key "k" and
            // frob "f" it is "sapi_keykfrobfpermswrite" before hashing.
            StringBuilder sigBuilder = new StringBuilder();
            sigBuilder.Append(m_sharedSecret);
            sigBuilder.Append("api_key" + m_apiKey);
            sigBuilder.Append("frob" + frob);
            sigBuilder.Append("permswrite");
            string signature = Md5Hash(sigBuilder.ToString());

            sigBuilder = new StringBuilder();
            // The URL carries the same three values that were signed, so perms must stay "write"
            // in both places or the signature will not match.
            sigBuilder.Append(FlickrApiAuthAddress);
            sigBuilder.Append("?api_key=" + m_apiKey);
            sigBuilder.Append("&perms=write");
            sigBuilder.Append("&frob=" + frob);
            sigBuilder.Append("&api_sig=" + signature);

            return sigBuilder.ToString();
        }

        /// <summary>
        /// Take the validated frob and go get the token.
        /// </summary>
        internal Auth AuthGetToken(string frob)
        {
            HttpWebRequest request = WebRequest.Create(FlickrApiBaseAddress) as HttpWebRequest;

            RequestBuilder rb = new RequestBuilder(m_apiKey, m_sharedSecret);
            rb.Add("frob", frob);

            rb.InitializeRequest(request, "flickr.auth.getToken", string.Empty, false);

            WebResponse response = request.GetResponse();
            
            rsp serviceResponse = null;
            using (Stream dataStream = response.GetResponseStream())
            {
                XmlSerializer serializer = new XmlSerializer(typeof(rsp));
                serviceResponse = serializer.Deserialize(dataStream) as rsp;
            }

            // Only the token is taken from the reply, and it is returned rather than stored in
            // m_apiToken.
            return new Auth(serviceResponse.auth.token);
        }

        /// <summary>
        /// Upload the given file as an image.
        /// </summary>
        internal string UploadPicture(string fileName, string title, string description, string tags, bool isPublic, bool isFamily, bool isFriend)
        {
            HttpWebRequest request = WebRequest.Create(FlickrApiUploadAddress) as HttpWebRequest;

            RequestBuilder rb = new RequestBuilder(m_apiKey, m_sharedSecret);

            // Empty optional fields are left out of the request instead of being sent as empty
            // values.
            if (!String.IsNullOrEmpty(title))
            {
                rb.Add("title", title);
            }

            if (!String.IsNullOrEmpty(description))
            {
                rb.Add("description", description);
            }

            if (!String.IsNullOrEmpty(tags))
            {
                rb.Add("tags", tags);
            }

            // Permissions
            rb.Add("is_public", isPublic ? "1" : "0");
            rb.Add("is_friend", isFriend ? "1" : "0");
            rb.Add("is_family", isFamily ? "1" : "0");

            // The file is opened before the try block, so a missing or locked file throws to the
            // caller instead of being logged; the using block closes the stream after the request
            // either way.
            using (FileStream imageStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    // Subscribing on this builder forwards its read progress for this upload
                    // through request_BlobReadProgressEvent.
                    rb.BlobReadProgressEvent += new EventHandler<ProgressEventArgs>(request_BlobReadProgressEvent);
                        rb.SetBlobParameter(title, imageStream, "image/jpeg");
                        // The empty method name and true select the upload request, and the stored
                        // token is included.
                        rb.InitializeRequest(request, string.Empty, m_apiToken, true);

                        WebResponse response = request.GetResponse();
                        rsp serviceResponse = null;
                        using (Stream dataStream = response.GetResponseStream())
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(rsp));
                            serviceResponse = serializer.Deserialize(dataStream) as rsp;
                        }

                    return serviceResponse.photoid;            
                }
                catch (Exception ex)
                {
                    // Network, HTTP and XML failures are logged and swallowed, so the caller sees
                    // an empty string rather than an exception.
                    Logger.Log(ex);
                }
            }

            return string.Empty;
        }

        private void request_BlobReadProgressEvent(object sender, ProgressEventArgs e)
        {
            // The null check skips raising the event when nobody is subscribed; the progress value
            // is passed through unchanged.
            if ( UploadProgress != null )
                UploadProgress(this, new UploadProgressEventArgs(e.Value));
        }



        // Compute the MD5 hash of a string in the format of Flickr API
        static string Md5Hash(string unhashed)
        {
            MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
            // ASCIIEncoding.UTF8 is the inherited Encoding.UTF8, so non-ASCII text is hashed as
            // UTF-8 bytes.
            byte[] bytes = ASCIIEncoding.UTF8.GetBytes(unhashed);
            byte[] hash = hasher.ComputeHash(bytes, 0, bytes.Length);

            // BitConverter gives dash-separated uppercase pairs such as "9E-10-7D"; removing
            // dashes and lowercasing yields 32 lowercase hex characters.
            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }
    }
}
