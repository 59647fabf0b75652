// Stand-in for System.Data.OleDb.OleDbConnection on the Jet provider: opens the "data source" of a
// Jet connection string as a SQLite database through Mono.Data.Sqlite. Unlike Jet, opening a
// missing file makes an empty database there.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private SqliteConnection m_connection;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder jetConnectionString = new DbConnectionStringBuilder();
            jetConnectionString.ConnectionString = connectionString;

            SqliteConnectionStringBuilder sqliteConnectionString = new SqliteConnectionStringBuilder();
            sqliteConnectionString.DataSource = Convert.ToString(jetConnectionString["data source"]);
            m_connection = new SqliteConnection(sqliteConnectionString.ConnectionString);
        }

        internal SqliteConnection SqliteConnection
        {
            get { return m_connection; }
        }

        public void Open()
        {
            m_connection.Open();
        }

        public void Close()
        {
            m_connection.Close();
        }

        /// <summary>
        /// "Tables" and "Columns" give TABLE_NAME and COLUMN_NAME as Jet's schema rows do.
        /// </summary>
        public DataTable GetSchema(string collectionName)
        {
            return m_connection.GetSchema(collectionName);
        }

        public void Dispose()
        {
            m_connection.Dispose();
        }
    }
}
