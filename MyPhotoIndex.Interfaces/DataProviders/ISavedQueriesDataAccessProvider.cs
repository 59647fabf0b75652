using System.Data;

namespace MyPhotoIndex.Plugins.DataProviders
{
    public interface ISavedQueriesDataAccessProvider : IDataAccessProvider
    {
        /// <summary>
        /// Returns the saved query rows as a DataTable, ordered by Id.
        /// </summary>
        DataTable GetSavedQueries();
    }
}
