// Stand-in for System.Data.OleDb.OleDbCommandBuilder: makes an adapter's INSERT, UPDATE and DELETE
// commands from its select's table and primary key, on SQLite.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommandBuilder : IDisposable
    {
        private SqliteCommandBuilder m_builder;

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            m_builder = new SqliteCommandBuilder(adapter.SqliteDataAdapter);
        }

        public void Dispose()
        {
            m_builder.Dispose();
        }
    }
}
