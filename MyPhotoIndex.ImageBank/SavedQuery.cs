using System;
using System.Xml.Serialization;
using MyPhotoIndex.ImageBank.Query;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// A query the user named and kept; it is stored as its XML in the SavedQueries table, whose
    /// row gives its Id.
    /// </summary>
    public class SavedQuery
    {
        private int m_id;
        private string m_name;
        private QueryParameter[] m_queryParameters = new QueryParameter[0];

        /// <summary>
        /// 0 until the query is saved.
        /// </summary>
        [XmlIgnore]
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public QueryParameter[] QueryParameters
        {
            get { return m_queryParameters; }
            set { m_queryParameters = value; }
        }
    }
}
