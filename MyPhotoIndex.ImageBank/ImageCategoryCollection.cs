/*
 * Keeps the catalogue's image categories as objects built from a DataTable read through a category
 * data provider, and writes edits back through that same provider. Load has to run before Save,
 * because Save searches and updates the table and uses the provider that Load stores. The table
 * and the list are kept side by side: Save adds a category missing from the table to both, and
 * enumeration walks the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Plugins.DataProviders;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// The catalogue's image categories from the ImageCategories table (Id, Description, Color).
    /// </summary>
    public class ImageCategoryCollection : IImageCategoryCollection
    {
        #region Private Members

        /// <summary>
        /// Stored by Load and used by every Save.
        /// </summary>
        private IImageCategoriesDataAccessProvider m_dataAccessProvider;
        /// <summary>
        /// The provider's table, kept so that Save edits its rows and hands it back to the
        /// provider.
        /// </summary>
        private DataTable m_categoriesTable;
        private List<IImageCategory> m_categories = new List<IImageCategory>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the categories of the catalogue; Save writes through the same provider.
        /// </summary>
        public void Load(IImageCategoriesDataAccessProvider dataAccessProvider)
        {
            m_dataAccessProvider = dataAccessProvider;
            m_categoriesTable = dataAccessProvider.GetImageCategories();

            List<IImageCategory> categories = new List<IImageCategory>();
            foreach (DataRow row in m_categoriesTable.Rows)
            {
                // Columns are read by name, so the table must have Id, Description and Color.
                categories.Add(new ImageCategory(Convert.ToInt32(row["Id"]), Convert.ToString(row["Description"]), Convert.ToInt32(row["Color"])));
            }
            // The list is replaced as a whole, not cleared and refilled, so an enumerator already
            // running keeps walking the old list.
            m_categories = categories;
        }

        /// <summary>
        /// Writes the category's description and colour; a category the table lacks is added.
        /// </summary>
        public void Save(IImageCategory category)
        {
            // Any IImageCategory of another class makes this cast throw InvalidCastException.
            ImageCategory imageCategory = (ImageCategory)category;

            DataRow categoryRow = null;
            // Linear search by Id; the first row with a matching Id is the one that gets updated.
            foreach (DataRow row in m_categoriesTable.Rows)
            {
                if (Convert.ToInt32(row["Id"]) == imageCategory.Id)
                {
                    categoryRow = row;
                    break;
                }
            }

            if (categoryRow == null)
            {
                // A category the table lacks gets a row with the caller's own Id and also joins
                // the list that enumeration returns.
                categoryRow = m_categoriesTable.NewRow();
                categoryRow["Id"] = imageCategory.Id;
                m_categoriesTable.Rows.Add(categoryRow);
                m_categories.Add(imageCategory);
            }
            categoryRow["Description"] = imageCategory.Description;
            categoryRow["Color"] = imageCategory.ColorIndex;

            // The whole table goes back to the provider, carrying this row's change together with
            // any others pending in it.
            m_dataAccessProvider.UpdateDataTable(m_categoriesTable, false);
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator<IImageCategory> GetEnumerator()
        {
            return m_categories.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator uses the same list enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
