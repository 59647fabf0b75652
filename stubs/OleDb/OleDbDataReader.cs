// Stand-in for System.Data.OleDb.OleDbDataReader: reads the rows of a SQLite query forward only,
// giving values in Jet's types.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : IDisposable
    {
        private SqliteCommand m_command;
        private SqliteDataReader m_reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            m_command = command;
            m_reader = reader;
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        public object this[string name]
        {
            get { return GetValue(m_reader.GetOrdinal(name)); }
        }

        public object GetValue(int ordinal)
        {
            return JetSql.ToJetValue(m_reader.GetValue(ordinal));
        }

        public int GetInt32(int ordinal)
        {
            return (int)GetValue(ordinal);
        }

        public string GetString(int ordinal)
        {
            return m_reader.GetString(ordinal);
        }

        public void Close()
        {
            // Unlike OleDbDataReader, Close here also disposes the command.
            m_reader.Close();
            m_command.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
