/*
 * Calls two Facebook REST methods over HTTPS POST: listing the signed-in user's albums and
 * creating a new one. Each call signs a RequestBuilder with the Authentication's key, secret and
 * session key, reads the whole response as text and deserializes it with XmlSerializer. The
 * partial class adds a display string for albums.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using MyPhotoIndex.Utilities;

public partial class photos_getAlbums_responseAlbum
{
    /// <summary>
    /// Name followed by size in parentheses, with no space: name "Trip" and size "12" give
    /// "Trip(12)".
    /// </summary>
    public override string ToString()
    {
        return this.name + string.Format("({0})", this.size);
    }
}

namespace MyPhotoIndex.Plugins.Share.Facebook.Fb_API
{
	public class PhotoAlbums
	{
		private const string FACEBOOK_HTTP_URI = "https://api.facebook.com/bestserver.php";
		private Authentication m_authentication;
		
		public PhotoAlbums(Authentication authentication)
		{
			m_authentication = authentication;
		}
		
		/// <summary>
		/// Exceptions from the web request or from deserialization reach the caller; only
		/// CreateAlbum catches them.
		/// </summary>
		public photos_getAlbums_responseAlbum[] GetAlbums()
		{
			HttpWebRequest request = HttpWebRequest.Create(FACEBOOK_HTTP_URI) as HttpWebRequest;
			RequestBuilder requestBuilder = new RequestBuilder(m_authentication.ApiKey, m_authentication.Secret);
			requestBuilder.InitializeRequest(request,"facebook.photos.getAlbums", m_authentication.SessionKey, true);
			
			string responseString = string.Empty;
			WebResponse response = request.GetResponse();
			using (Stream responseStream = response.GetResponseStream())
			{
				StreamReader reader = new StreamReader(responseStream);
				responseString = reader.ReadToEnd();
			}

			XmlSerializer serializer = new XmlSerializer(typeof(photos_getAlbums_response));
			photos_getAlbums_response albums = (photos_getAlbums_response)serializer.Deserialize(new StringReader(responseString));
			
			return albums.album;
		}
		
		/// <summary>
		/// Returns the new album's aid, or an empty string after logging any failure from the
		/// request, the response or the deserialization.
		/// </summary>
		public string CreateAlbum(string albumName)
		{
			try
			{
				HttpWebRequest request = HttpWebRequest.Create(FACEBOOK_HTTP_URI) as HttpWebRequest;
				RequestBuilder requestBuilder = new RequestBuilder(m_authentication.ApiKey, m_authentication.Secret);
                // The name is added before InitializeRequest so that it is included in the
                // signature and in the form body.
                requestBuilder.Add("name", albumName);
                requestBuilder.InitializeRequest(request, "facebook.photos.createAlbum", m_authentication.SessionKey, true);
                
				string responseString = string.Empty;
                WebResponse response = request.GetResponse();
                using (Stream responseStream = response.GetResponseStream())
                {
                    StreamReader reader = new StreamReader(responseStream);
                    responseString = reader.ReadToEnd();
                }

                XmlSerializer serializer = new XmlSerializer(typeof(photos_createAlbum_response));
                photos_createAlbum_response answer = (photos_createAlbum_response)serializer.Deserialize(new StringReader(responseString));
                return answer.aid;    
			}
			catch(Exception ex)
			{
				Logger.Log(ex);
			}
			
			return string.Empty;
		}
	}
}
