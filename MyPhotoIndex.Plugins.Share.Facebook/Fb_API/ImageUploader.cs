using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace MyPhotoIndex.Plugins.Share.Facebook.Fb_API
{
    /// <summary>
    /// Uploads a JPEG file into an album with the comment as its caption, then adds each tag name
    /// to the photo as a photo tag. ImageUploadEvent relays the bytes sent, chunk by chunk.
    /// </summary>
    public class ImageUploader
    {
        private const string FACEBOOK_HTTP_URI = "https://api.facebook.com/bestserver.php";
        private Authentication m_authentication;

        public event EventHandler<ProgressEventArgs> ImageUploadEvent;

        public ImageUploader(Authentication authentication)
        {
            m_authentication = authentication;
        }

        /// <summary>
        /// Throws when Facebook refuses the upload or a tag.
        /// </summary>
        public void Upload(string fileName, string comment, List<string> tags, string albumId)
        {
            RequestBuilder requestBuilder = new RequestBuilder(m_authentication.ApiKey, m_authentication.Secret);
            requestBuilder.Add("aid", albumId);
            requestBuilder.Add("caption", comment);
            requestBuilder.BlobReadProgressEvent += new EventHandler<ProgressEventArgs>(requestBuilder_BlobReadProgressEvent);

            photos_upload_response photo;
            using (FileStream stream = File.OpenRead(fileName))
            {
                requestBuilder.SetBlobParameter(Path.GetFileName(fileName), stream, "image/jpeg");
                photo = (photos_upload_response)Call(requestBuilder, "facebook.photos.upload", typeof(photos_upload_response));
            }

            foreach (string tag in tags)
            {
                // Tags have no place on the photo, so each goes in the middle (x and y are percent).
                requestBuilder = new RequestBuilder(m_authentication.ApiKey, m_authentication.Secret);
                requestBuilder.Add("pid", photo.pid);
                requestBuilder.Add("tag_text", tag);
                requestBuilder.Add("x", "50");
                requestBuilder.Add("y", "50");
                Call(requestBuilder, "facebook.photos.addTag", typeof(bool));
            }
        }

        private object Call(RequestBuilder requestBuilder, string method, Type responseType)
        {
            HttpWebRequest request = HttpWebRequest.Create(FACEBOOK_HTTP_URI) as HttpWebRequest;
            requestBuilder.InitializeRequest(request, method, m_authentication.SessionKey, true);

            string responseString = string.Empty;
            using (WebResponse response = request.GetResponse())
            {
                StreamReader reader = new StreamReader(response.GetResponseStream());
                responseString = reader.ReadToEnd();
            }

            // A refused call answers with error_response, which the serializer rejects.
            XmlRootAttribute root = new XmlRootAttribute(method.Replace("facebook.", string.Empty).Replace('.', '_') + "_response");
            root.Namespace = "http://api.facebook.com/1.0/";
            XmlSerializer serializer = new XmlSerializer(responseType, root);
            return serializer.Deserialize(new StringReader(responseString));
        }

        void requestBuilder_BlobReadProgressEvent(object sender, ProgressEventArgs e)
        {
            if (ImageUploadEvent != null)
            {
                ImageUploadEvent(this, e);
            }
        }
    }
}
