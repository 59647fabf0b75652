using System.Data;

namespace MyPhotoIndex.Plugins.DataProviders
{
    public interface IImageCategoriesDataAccessProvider : IDataAccessProvider
    {
        /// <summary>
        /// Returns the category rows as a DataTable, ordered by Id.
        /// </summary>
        DataTable GetImageCategories();
    }
}
