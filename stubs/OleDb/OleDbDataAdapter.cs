// Stand-in for System.Data.OleDb.OleDbDataAdapter: fills a DataTable from a Jet select, and writes
// a DataTable's changed rows back through the commands an OleDbCommandBuilder makes, on SQLite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : IDisposable
    {
        private SqliteDataAdapter m_adapter;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            m_adapter = new SqliteDataAdapter(JetSql.ToSqlite(selectCommandText), selectConnection.SqliteConnection);
            m_adapter.RowUpdated += new EventHandler<RowUpdatedEventArgs>(m_adapter_RowUpdated);
        }

        /// <summary>
        /// Raised after each row's command ran, on the same connection, before the row's changes are
        /// accepted.
        /// </summary>
        public event OleDbRowUpdatedEventHandler RowUpdated;

        public bool ContinueUpdateOnError
        {
            get { return m_adapter.ContinueUpdateOnError; }
            set { m_adapter.ContinueUpdateOnError = value; }
        }

        internal SqliteDataAdapter SqliteDataAdapter
        {
            get { return m_adapter; }
        }

        public int Fill(DataTable dataTable)
        {
            return m_adapter.Fill(dataTable);
        }

        public int Update(DataTable dataTable)
        {
            return m_adapter.Update(dataTable);
        }

        public void Dispose()
        {
            m_adapter.Dispose();
        }

        /// <summary>
        /// Passes the row's outcome on as OleDbRowUpdatedEventArgs and takes back what the handler
        /// changed.
        /// </summary>
        private void m_adapter_RowUpdated(object sender, RowUpdatedEventArgs e)
        {
            if (RowUpdated == null)
            {
                return;
            }

            OleDbRowUpdatedEventArgs args = new OleDbRowUpdatedEventArgs(e.Row, e.Command, e.StatementType, e.TableMapping);
            args.Errors = e.Errors;
            args.Status = e.Status;
            RowUpdated(this, args);
            e.Errors = args.Errors;
            e.Status = args.Status;
        }
    }
}
