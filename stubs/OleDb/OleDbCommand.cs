// Stand-in for System.Data.OleDb.OleDbCommand on the Jet provider: runs the Jet SQL text, turned
// into SQLite's by JetSql, on the connection's SQLite database, and gives values back in Jet's types.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : IDisposable
    {
        private string m_commandText;
        private OleDbConnection m_connection;
        private List<OleDbParameter> m_parameters = new List<OleDbParameter>();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            m_commandText = cmdText;
            m_connection = connection;
        }

        /// <summary>
        /// Bound in the order added, whatever their names.
        /// </summary>
        public List<OleDbParameter> Parameters
        {
            get { return m_parameters; }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = CreateSqliteCommand())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = CreateSqliteCommand())
            {
                return JetSql.ToJetValue(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// The reader owns the SQLite command, so disposing this command leaves the reader open.
        /// </summary>
        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand cmd = CreateSqliteCommand();
            return new OleDbDataReader(cmd, cmd.ExecuteReader());
        }

        public void Dispose()
        {
        }

        private SqliteCommand CreateSqliteCommand()
        {
            SqliteCommand cmd = new SqliteCommand(JetSql.ToSqlite(m_commandText), m_connection.SqliteConnection);
            foreach (OleDbParameter parameter in m_parameters)
            {
                cmd.Parameters.Add(parameter.ToSqliteParameter());
            }
            return cmd;
        }
    }
}
