/*
 * Builds a Media RSS 2.0 feed as a string from an array of image records. It writes a channel with
 * a self link and an optional icon, then one item for each image, with every URL formed by
 * appending a path and the image Id to baseUrl. The XML is written as UTF-8 into a memory stream,
 * then flushed, rewound and read back as text.
 */
using System.Text;
using System.Xml;
using System.IO;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.Plugins.WebHost.RSS
{
    public class MediaRSSSerializer
    {
        public static string GetMediaRss(IImageData[] imageList, string baseUrl, string channelIcon)
        {
            // A null or empty list returns an empty string rather than a channel with no items, so
            // callers must handle "" as well as XML.
            if (imageList == null || imageList.Length == 0) return string.Empty;

            string retVal;

            using (Stream stream = new MemoryStream())
            using (XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8))
            {
                //header
                writer.WriteStartDocument(true);
                writer.WriteStartElement("rss");
                writer.WriteAttributeString("version", "2.0");
                // These declarations bind the media: and atom: prefixes that the element names
                // below use.
                writer.WriteAttributeString("xmlns:media", "http://search.yahoo.com/mrss/");
                writer.WriteAttributeString("xmlns:atom", "http://www.w3.org/2005/Atom");
                writer.WriteStartElement("channel");

                writer.WriteStartElement("atom:link");
                writer.WriteAttributeString("href", baseUrl + "/RSSFeed.mvp");
                writer.WriteAttributeString("rel", "self");
                writer.WriteAttributeString("type", "application/rss+xml");
                writer.WriteEndElement();

                if (!string.IsNullOrEmpty(channelIcon))
                {
                    writer.WriteStartElement("atom:icon");
                    writer.WriteString(channelIcon);
                    writer.WriteEndElement();
                }

                //items
                foreach (IImageData data in imageList)
                {
                    writer.WriteStartElement("item");

                    writer.WriteStartElement("title");
                    writer.WriteString(data.Id.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("media:description");
                    writer.WriteString(data.Comment);
                    writer.WriteEndElement();

                    writer.WriteStartElement("link");
                    // For Id 42 the link is baseUrl/images/42.jpg, the thumbnail is
                    // baseUrl/thumbnails/42.jpg, and the content is the same image URL with size
                    // parameters.
                    writer.WriteString(baseUrl + "/images/" + data.Id.ToString() + ".jpg");
                    writer.WriteEndElement();

                    writer.WriteStartElement("media:thumbnail");
                    writer.WriteAttributeString("url", baseUrl + "/thumbnails/" + data.Id.ToString() + ".jpg");
                    writer.WriteEndElement();

                    writer.WriteStartElement("media:content");
                    // The writer escapes the & in this attribute value as &amp;, so the feed stays
                    // well-formed XML.
                    writer.WriteAttributeString("url", baseUrl + "/images/" + data.Id.ToString() + ".jpg?w=800&h=600");
                    writer.WriteEndElement();

                    writer.WriteEndElement();//item
                }

                writer.WriteEndElement(); //channel
                writer.WriteEndElement(); //rss
                writer.WriteEndDocument();

                //string value
                writer.Flush();
                // Flush must come first so that all buffered output is in the stream. Rewinding to
                // 0 lets ReadToEnd read the document from its start.
                stream.Position = 0;

                // The reader detects the UTF-8 byte order mark that the writer emits, so it is not
                // included in the returned string.
                using(StreamReader reader = new StreamReader(stream))
                {
                    retVal = reader.ReadToEnd();
                }
            }

            return retVal;
        }
    }
}
