using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;

namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    /// <summary>
    /// The format providers by file extension (without the dot, any case), and the extensions the
    /// program can catalogue.
    /// </summary>
    public class ImageFormatProviders
    {
        private static ImageFormatProviders ms_default = new ImageFormatProviders();
        private Dictionary<string, IImageFormatProvider> m_providers = new Dictionary<string, IImageFormatProvider>(StringComparer.OrdinalIgnoreCase);
        private List<string> m_extentions = new List<string>();

        private ImageFormatProviders()
        {
            Add(new GdiImageFormatProvider("jpg", ImageFormat.Jpeg));
            Add(new GdiImageFormatProvider("jpeg", ImageFormat.Jpeg));
            Add(new GdiImageFormatProvider("png", ImageFormat.Png));
            Add(new GdiImageFormatProvider("bmp", ImageFormat.Bmp));
            Add(new GdiImageFormatProvider("gif", ImageFormat.Gif));
            Add(new GdiImageFormatProvider("tif", ImageFormat.Tiff));
            Add(new GdiImageFormatProvider("tiff", ImageFormat.Tiff));
            Add(new EncryptedImageFormatProvider());
        }

        private void Add(IImageFormatProvider provider)
        {
            m_providers.Add(provider.Extention, provider);
            m_extentions.Add(provider.Extention);
        }

        public static ImageFormatProviders Default
        {
            get { return ms_default; }
        }

        /// <summary>
        /// The provider of files with this extension, e.g. "jpg"; null for an extension no provider
        /// reads.
        /// </summary>
        public IImageFormatProvider this[string extention]
        {
            get
            {
                IImageFormatProvider provider = null;
                m_providers.TryGetValue(extention, out provider);
                return provider;
            }
        }

        /// <summary>
        /// The extensions without the dot, e.g. "jpg".
        /// </summary>
        public string[] SupportedImageExtentions
        {
            get { return m_extentions.ToArray(); }
        }

        /// <summary>
        /// The file patterns of the import search, e.g. "*.jpg;*.jpeg;*.png".
        /// </summary>
        public string ImporterFilterFormat
        {
            get { return "*." + string.Join(";*.", m_extentions.ToArray()); }
        }
    }
}
