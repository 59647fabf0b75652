/*
 * Lists image categories so they can be renamed in place. The constructor keeps the caller's
 * category collection and color image list, and hooks two handlers. Load fills the list view with
 * one item per category, showing its description and color, with the category object in Tag.
 * Finishing a label edit writes the new, trimmed text back to that tagged category and saves it
 * through the shared ImageCategoryCollection instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex
{
    public partial class EditImageCategoriesForm : FormTemplate
    {

        #region Fields

        IImageCategoryCollection m_categoryCollection;
        ImageList m_colorsImageList;

        #endregion

        #region C`tor

        public EditImageCategoriesForm( ImageList colorsImageList, IImageCategoryCollection categoryCollection )
        {
            InitializeComponent();
            m_categoryCollection = categoryCollection;
            m_colorsImageList = colorsImageList;

            Load += new EventHandler( EditImageCategoriesForm_Load );
            categoriesListView.AfterLabelEdit += new LabelEditEventHandler( categoriesListView_AfterLabelEdit );
        }

        #endregion

        #region Event handlers

        private void categoriesListView_AfterLabelEdit( object sender, LabelEditEventArgs e )
        {
            ListView lw = sender as ListView;

            // A null Label means the edit ended with no new text. An empty or blank one is refused
            // and the old text stays.
            if ( string.IsNullOrWhiteSpace( e.Label ) )
            {
                e.CancelEdit = true;
                return;
            }

            ListViewItem lvi = lw.Items[ e.Item ];
            // The compare is case-sensitive: typing "family" over "Family" saves, while " Family "
            // over "Family" trims to the same text and saves nothing.
            if ( string.Compare( e.Label.Trim(), lvi.Text, false ) != 0 )
            {
                IImageCategory category = ( IImageCategory )lvi.Tag;
                category.Description = e.Label.Trim();
                Singleton<ImageCategoryCollection>.Instance.Save( category );
            }
        }

        private void EditImageCategoriesForm_Load( object sender, EventArgs e )
        {
            ListViewItem lvi;
            // With an empty collection no items are added and SmallImageList is never assigned.
            foreach ( IImageCategory cat in m_categoryCollection )
            {
                categoriesListView.SmallImageList = m_colorsImageList;
                lvi = categoriesListView.Items.Add( cat.Description, cat.ColorIndex );
                lvi.Tag = cat;
            }
        }
        #endregion
    }
}
