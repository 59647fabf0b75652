/*
 * Base contract for disposable database providers: connect with a connection string, then write a
 * DataTable's changes back, with a flag to continue past errors.
 */
using System.Windows.Forms;
using System;

namespace MyPhotoIndex.Plugins.DataProviders
{
    public interface IDataAccessProvider : IDisposable
    {
        bool Connect(string connetionString);
        void UpdateDataTable(System.Data.DataTable dataTable, bool continueOnError);
        void UpdateDataTable(System.Data.DataTable dataTable, bool continueOnError, bool updateIdentity);
    }
}
