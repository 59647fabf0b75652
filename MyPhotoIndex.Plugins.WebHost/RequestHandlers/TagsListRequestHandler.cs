/*
 * Returns every tag in the shared ImageTagCollection singleton as an XML array of
 * SerializedImageTag, writing it straight to the response body with caching turned off.
 */
using System.Collections.Generic;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.ImageBank;
using System.Net;
using System.IO;
using MyPhotoIndex.Interfaces.Tagging;
using System.Xml.Serialization;

namespace MyPhotoIndex.Plugins.WebHost.RequestHandlers
{
    public class TagsListRequestHandler : IRequestHandler
    {
        #region IRequestHandler Members

        public void Process(HttpListenerRequest request, HttpListenerResponse response)
        {
            List<SerializedImageTag> tagsList = new List<SerializedImageTag>();

            List<IImageTag> tags = MyPhotoIndex.Interfaces.Singleton<ImageTagCollection>.Instance.Tags;

            SerializedImageTag.CopyTags(tags, tagsList);

            //response
            response.ContentType = Utils.GetContentTypeFromFileExtention(".xml");
            response.AppendHeader("Cache-Control", "no-cache, no-store, must-revalidate");

            XmlSerializer serializer = new XmlSerializer(typeof(SerializedImageTag[]));

            // The content type and headers are set before this point because they cannot change
            // once the body is written. Disposing the output stream ends the response.
            using (Stream stream = response.OutputStream)
            {
                serializer.Serialize(stream, tagsList.ToArray());
            }
        }

        #endregion
    }
}
