/*
 * Tests an image's DateTaken against a closed range. It is one condition for Storage.Filter and
 * can be kept in a saved query's XML, which rebuilds it through the parameterless constructor and
 * the From and To setters.
 */
using System;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank.Query
{
    /// <summary>
    /// Images taken from From to To, both included.
    /// </summary>
    public class DateRangeQueryParameter : QueryParameter
    {
        private DateTime m_from;
        private DateTime m_to;

        /// <summary>
        /// XmlSerializer needs this constructor. Both bounds stay DateTime.MinValue until From and
        /// To are set.
        /// </summary>
        public DateRangeQueryParameter()
        {
        }

        public DateRangeQueryParameter(DateTime from, DateTime to)
        {
            m_from = from;
            m_to = to;
        }

        public DateTime From
        {
            get { return m_from; }
            set { m_from = value; }
        }

        public DateTime To
        {
            get { return m_to; }
            set { m_to = value; }
        }

        public override bool IsMatch(IImageData imageData)
        {
            // The comparison includes the time of day, so a To of 00:00 on a day leaves out images
            // taken later that day. A From later than To matches nothing.
            return imageData.DateTaken >= m_from && imageData.DateTaken <= m_to;
        }
    }
}
