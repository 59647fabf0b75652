// Stand-in for System.Data.OleDb.OleDbParameter: a value bound by position, as OLE DB binds it;
// its name plays no part.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter
    {
        private object m_value;
        private OleDbType m_oleDbType;

        public OleDbParameter(string name, object value)
        {
            m_value = value;
        }

        public OleDbType OleDbType
        {
            get { return m_oleDbType; }
            set { m_oleDbType = value; }
        }

        /// <summary>
        /// An unnamed SQLite parameter, which SQLite binds to the next ? in the statement.
        /// </summary>
        internal SqliteParameter ToSqliteParameter()
        {
            SqliteParameter parameter = new SqliteParameter();
            parameter.Value = m_value;
            if (m_oleDbType == OleDbType.Date)
            {
                parameter.DbType = DbType.DateTime;
            }
            return parameter;
        }
    }
}
