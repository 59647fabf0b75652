/*
 * Builds an XML string describing one image. A root element holds an image-data element (comment,
 * file name, two dates, id, rating) and then a tags element. Each tag id on the image is looked up
 * in the collection given to the constructor, and ids it cannot resolve are left out. Each element
 * must be closed in the reverse order it was opened.
 */
using System.IO;
using System.Xml;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;


namespace MyPhotoIndex.Plugins.WebCommunity
{
	internal class ImageDataCompiler
	{
        private const string tag_ATTACHMENT_DATA	= "attachmentdata";
		private const string tag_IMAGE_DATA		= "imagedata";
		private const string tag_IMAGE_TAGS	= "imagetags";
		private const string tag_IMAGE_TAG	= "imagetag";
		/// <summary>
		/// Looked up once for every tag id the image carries.
		/// </summary>
		IImageTagCollection m_tagsCollection;

		public ImageDataCompiler(IImageTagCollection tagsCollection)
		{
			m_tagsCollection = tagsCollection;
		}

		public string CompileOneImageDataPack(IImageData imageData)
		{
			var sw = new StringWriter();

			var xmlTextWriter = new XmlTextWriter(sw);

            // The image data section is written first, then the tags section. Both sit inside this
            // root element, which is closed at the end.
            xmlTextWriter.WriteStartElement(tag_ATTACHMENT_DATA);
			WriteGeneralImformation(imageData, xmlTextWriter);
			WriteTagInformation(imageData, xmlTextWriter);

            xmlTextWriter.WriteEndElement();

			// No XML declaration is written, since WriteStartDocument is never called.
			return sw.ToString();
		}

		private void WriteTagInformation(IImageData imageData, XmlTextWriter xmlTextWriter)
		{
			xmlTextWriter.WriteStartElement(tag_IMAGE_TAGS);
			// Duplicate ids produce duplicate imagetag elements.
			foreach (int tagId in imageData.Tags)
			{
				WriteOneTagInformation(tagId, xmlTextWriter);
			}
			xmlTextWriter.WriteEndElement();
		}

		private void WriteOneTagInformation(int tagId, XmlTextWriter xmlTextWriter)
		{
			IImageTag imageTag = m_tagsCollection.GetTag(tagId);

			if (imageTag != null)
			{
				xmlTextWriter.WriteStartElement(tag_IMAGE_TAG);
				xmlTextWriter.WriteElementString("Id", imageTag.Id.ToString());
				xmlTextWriter.WriteElementString("Name", imageTag.Name);
				xmlTextWriter.WriteElementString("Description", imageTag.Description);
				xmlTextWriter.WriteEndElement();
			}
		}

		private void WriteGeneralImformation(IImageData imageData, XmlTextWriter xmlTextWriter)
		{
			xmlTextWriter.WriteStartElement(tag_IMAGE_DATA);
			xmlTextWriter.WriteElementString("Comment", imageData.Comment);
			xmlTextWriter.WriteElementString("FileName", imageData.FileName);
			xmlTextWriter.WriteStartElement("DateDigitized");
			// WriteValue uses XML conversion rules, whereas Id and Rating below are written with
			// ToString.
			xmlTextWriter.WriteValue(imageData.DateDigitized);
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteStartElement("DateTaken");
			xmlTextWriter.WriteValue(imageData.DateTaken);
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.WriteElementString("Id", imageData.Id.ToString());
			xmlTextWriter.WriteElementString("Rating", imageData.Rating.ToString());
			xmlTextWriter.WriteEndElement();
		}
	}
}
