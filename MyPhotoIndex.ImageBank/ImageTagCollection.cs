using System;
using System.Collections.Generic;
using System.Data;
using MyPhotoIndex.Controls.TagTree;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins.DataProviders;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.ImageBank
{
    /// <summary>
    /// The catalogue's tag tree from the ImageTags table: Tags are the root tags, each holding its
    /// children in offset order. A root tag has Parent 0 in its row.
    /// </summary>
    public class ImageTagCollection : IImageTagCollection
    {
        #region Private Members

        private ITagsDataAccessProvider m_dataAccessProvider;
        private DataTable m_tagsTable;
        private List<IImageTag> m_tags = new List<IImageTag>();
        private Dictionary<int, IImageTag> m_tagsById = new Dictionary<int, IImageTag>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the tags of the catalogue and builds the tree; later changes are written through
        /// the same provider.
        /// </summary>
        public void Load(ITagsDataAccessProvider dataAccessProvider)
        {
            m_dataAccessProvider = dataAccessProvider;
            m_tagsTable = dataAccessProvider.GetImageTags();

            Dictionary<int, IImageTag> tagsById = new Dictionary<int, IImageTag>();
            foreach (DataRow row in m_tagsTable.Rows)
            {
                ImageTag tag = new ImageTag(row);
                tagsById.Add(tag.Id, tag);
            }

            // Rows come ordered by Parent, then offset, so children are added in offset order.
            List<IImageTag> tags = new List<IImageTag>();
            foreach (DataRow row in m_tagsTable.Rows)
            {
                IImageTag tag = tagsById[Convert.ToInt32(row[(int)TagsDataSourceColumnId.Id])];
                IImageTag parent;
                if (tagsById.TryGetValue(Convert.ToInt32(row[(int)TagsDataSourceColumnId.Parent]), out parent))
                {
                    parent.ChildTags.Add(tag);
                }
                else
                {
                    tags.Add(tag);
                }
            }
            SetParents(null, tags);

            m_tags = tags;
            m_tagsById = tagsById;
        }

        #endregion

        #region IImageTagCollection Members

        public List<IImageTag> Tags
        {
            get { return m_tags; }
        }

        /// <summary>
        /// Null for an id no tag has.
        /// </summary>
        public IImageTag GetTag(int tagId)
        {
            IImageTag tag = null;
            m_tagsById.TryGetValue(tagId, out tag);
            return tag;
        }

        /// <summary>
        /// Adds a tag as the last child of parent (a root tag for a null parent) and writes it.
        /// </summary>
        public IImageTag Create(IImageTag parent, string name)
        {
            List<IImageTag> siblings = (parent == null) ? m_tags : parent.ChildTags;

            DataRow row = m_tagsTable.NewRow();
            row[(int)TagsDataSourceColumnId.Parent] = (parent == null) ? 0 : parent.Id;
            row[(int)TagsDataSourceColumnId.Offset] = siblings.Count;
            row[(int)TagsDataSourceColumnId.Name] = name.Substring(0, Math.Min(name.Length, 50));
            m_tagsTable.Rows.Add(row);
            m_dataAccessProvider.UpdateDataTable(m_tagsTable, false, true);

            ImageTag tag = new ImageTag(row);
            tag.Parent = parent;
            siblings.Add(tag);
            m_tagsById.Add(tag.Id, tag);
            return tag;
        }

        /// <summary>
        /// Writes the tag's parent, offset, name, description, thumbnail, date, keyword and folder.
        /// </summary>
        public void SaveTag(IImageTag tag)
        {
            DataRow row = FindRow(tag.Id);
            row[(int)TagsDataSourceColumnId.Parent] = (tag.Parent == null) ? 0 : tag.Parent.Id;
            row[(int)TagsDataSourceColumnId.Offset] = tag.Offset;
            row[(int)TagsDataSourceColumnId.Name] = tag.Name;
            row[(int)TagsDataSourceColumnId.Description] = (object)tag.Description ?? DBNull.Value;
            row[(int)TagsDataSourceColumnId.Thambnail] = (tag.Thumbnail == null) ? (object)DBNull.Value : ThumbnailUtilities.ThumbnailToByteArray(tag.Thumbnail);
            row["ReferenceDate"] = (tag.ReferenceDate == DateTime.MinValue) ? (object)DBNull.Value : tag.ReferenceDate;

            ImageTag imageTag = tag as ImageTag;
            if (imageTag != null)
            {
                row["Keyword"] = (object)imageTag.Keyword ?? DBNull.Value;
                row["PhysicalFolder"] = (object)imageTag.PhysicalFolder ?? DBNull.Value;
            }

            m_dataAccessProvider.UpdateDataTable(m_tagsTable, false);
        }

        /// <summary>
        /// Removes the tag with all the tags under it from the catalogue, and from the images that
        /// carry them.
        /// </summary>
        public void RemoveTag(IImageTag tag)
        {
            DeleteTagRows(tag);
            m_dataAccessProvider.UpdateDataTable(m_tagsTable, false);

            if (tag.Parent == null)
            {
                m_tags.Remove(tag);
            }
            else
            {
                tag.Parent.ChildTags.Remove(tag);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Parents are set from the roots down, so each tag's Path is built on its parent's.
        /// </summary>
        private static void SetParents(IImageTag parent, List<IImageTag> tags)
        {
            foreach (IImageTag tag in tags)
            {
                tag.Parent = parent;
                SetParents(tag, tag.ChildTags);
            }
        }

        private DataRow FindRow(int tagId)
        {
            foreach (DataRow row in m_tagsTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted && Convert.ToInt32(row[(int)TagsDataSourceColumnId.Id]) == tagId)
                {
                    return row;
                }
            }
            return null;
        }

        private void DeleteTagRows(IImageTag tag)
        {
            foreach (IImageTag childTag in tag.ChildTags)
            {
                DeleteTagRows(childTag);
            }

            FindRow(tag.Id).Delete();
            m_tagsById.Remove(tag.Id);

            List<IImageData> images;
            lock (Singleton<Storage>.Instance.UnFiltered)
            {
                images = new List<IImageData>(Singleton<Storage>.Instance.UnFiltered.Values);
            }
            foreach (IImageData imageData in images)
            {
                if (imageData.TagExists(tag.Id))
                {
                    imageData.RemoveTag(tag.Id);
                    imageData.Update(false, false);
                }
            }
        }

        #endregion
    }
}
