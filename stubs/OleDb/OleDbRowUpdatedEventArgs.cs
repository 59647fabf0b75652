// Stand-in for System.Data.OleDb.OleDbRowUpdatedEventArgs and OleDbRowUpdatedEventHandler: the
// outcome of one row written by OleDbDataAdapter.Update.
using System.Data.Common;

namespace System.Data.OleDb
{
    public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

    public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }
    }
}
