/*
 * Provider contract for the tag store: GetImageTags returns tag rows as a DataTable, and
 * TagsDataSourceColumnId lists the tag fields.
 */
using System.Windows.Forms;
using System.Data;

namespace MyPhotoIndex.Plugins.DataProviders
{
    public enum TagsDataSourceColumnId
    {
        Id,
        Parent,
        Offset,
        Name,
        Description,
        Thambnail
    }
    public interface ITagsDataAccessProvider : IDataAccessProvider
    {
        DataTable GetImageTags();
    }
}
