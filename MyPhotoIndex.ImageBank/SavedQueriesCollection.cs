/*
 * Keeps SavedQuery objects rebuilt from the XML in the rows of a DataTable from a data access
 * provider, and writes queries back through that provider. Enumerating before any Load or Save
 * yields nothing. Save loads first when no table is held yet. The table and the list are kept in
 * step: a new row's Id, read after UpdateDataTable, is copied onto the query before it joins the
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using MyPhotoIndex.DataAccess;
using MyPhotoIndex.Plugins.DataProviders;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// The catalogue's saved queries from the SavedQueries table (Id, QueryData holding each
    /// query's XML).
    /// </summary>
    public class SavedQueriesCollection : IEnumerable<SavedQuery>
    {
        #region Private Members

        /// <summary>
        /// Shared by all instances. The XmlInclude list on QueryParameter lets its subclasses in
        /// QueryParameters serialize and deserialize.
        /// </summary>
        private static XmlSerializer ms_serializer = new XmlSerializer(typeof(SavedQuery));

        private ISavedQueriesDataAccessProvider m_dataAccessProvider;
        private DataTable m_savedQueriesTable;
        private List<SavedQuery> m_savedQueries = new List<SavedQuery>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the saved queries of the catalogue; Save writes through the same provider.
        /// </summary>
        public void Load(ISavedQueriesDataAccessProvider dataAccessProvider)
        {
            m_dataAccessProvider = dataAccessProvider;
            m_savedQueriesTable = dataAccessProvider.GetSavedQueries();

            // The old list is replaced only once every row has parsed. An exception from
            // Deserialize leaves the old list as it was.
            List<SavedQuery> savedQueries = new List<SavedQuery>();
            foreach (DataRow row in m_savedQueriesTable.Rows)
            {
                using (StringReader reader = new StringReader(Convert.ToString(row["QueryData"])))
                {
                    SavedQuery savedQuery = (SavedQuery)ms_serializer.Deserialize(reader);
                    // Id is XmlIgnore, so it comes from the row and not from the XML.
                    savedQuery.Id = Convert.ToInt32(row["Id"]);
                    savedQueries.Add(savedQuery);
                }
            }
            m_savedQueries = savedQueries;
        }

        /// <summary>
        /// Writes the query; a new one (Id 0) is added and gets its Id. Before any Load the
        /// connected catalogue (DataAccessProvider.Instance) is read first.
        /// </summary>
        public void Save(SavedQuery savedQuery)
        {
            if (m_savedQueriesTable == null)
            {
                Load(DataAccessProvider.Instance);
            }

            string queryData;
            using (StringWriter writer = new StringWriter())
            {
                ms_serializer.Serialize(writer, savedQuery);
                queryData = writer.ToString();
            }

            DataRow savedQueryRow = null;
            foreach (DataRow row in m_savedQueriesTable.Rows)
            {
                // An Id of 0 never matches a row, so an unsaved query always takes the new-row
                // branch.
                if (savedQuery.Id != 0 && Convert.ToInt32(row["Id"]) == savedQuery.Id)
                {
                    savedQueryRow = row;
                    break;
                }
            }

            if (savedQueryRow == null)
            {
                savedQueryRow = m_savedQueriesTable.NewRow();
                savedQueryRow["QueryData"] = queryData;
                m_savedQueriesTable.Rows.Add(savedQueryRow);
                // savedQuery.Id is read from the row after this update, so the row must carry its
                // Id by then.
                m_dataAccessProvider.UpdateDataTable(m_savedQueriesTable, false, true);
                savedQuery.Id = Convert.ToInt32(savedQueryRow["Id"]);
                m_savedQueries.Add(savedQuery);
            }
            else
            {
                // Only QueryData changes. Name is serialized inside that XML, so a rename is also
                // written here.
                savedQueryRow["QueryData"] = queryData;
                m_dataAccessProvider.UpdateDataTable(m_savedQueriesTable, false);
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator<SavedQuery> GetEnumerator()
        {
            // Yields the queries from the last Load plus those added by Save since then.
            return m_savedQueries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
