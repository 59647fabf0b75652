/*
 * Holds one node of a tag tree: its id, name, description, thumbnail, keyword, physical folder,
 * offset and reference date, plus a list of child tags and a link to its parent. A tag can be
 * created empty, from explicit values, or from a data row. Path joins the ancestor names and this
 * tag's own name with backslashes by walking the Parent links. The result is cached and recomputed
 * only when a constructor runs or this tag's Name or Parent is set.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.Plugins.DataProviders;

namespace MyPhotoIndex.Controls.TagTree
{
	public class ImageTag : IImageTag
	{
		private List<IImageTag> m_childTags;

		private bool m_isRoot;
		private int m_id;
		private string m_name;
		private string m_description;
		private string m_path;
		private Image m_thumbnail;
    private IImageTag m_parent;
    public int Offset {
      get {
        return m_offset;
      }
      set {
        m_offset = value;
      }
    }
		public IImageTag Parent {
      get {
        return m_parent; 
      }
			set
			{ 
        m_parent = value;
        // The cached paths of descendants are not refreshed here, so they keep the old chain until
        // their own Name or Parent is set.
        m_path = BuildPath();
			}
		}
    private int m_offset;
		private string m_keyword;
		private string m_physicalFolder;
		private bool m_uniqueName = true;
		private DateTime m_referenceDate;
		
		/// <summary>
		/// Name and Path stay null until Name or Parent is assigned.
		/// </summary>
		public ImageTag()
		{
			m_childTags = new List<IImageTag>();
		}
		public ImageTag(int id, string name, string description, Image thumbnail)
		{
			m_childTags = new List<IImageTag>();

			m_id = id;
			// Names longer than 50 characters are cut, so a 60-character name keeps only its first
			// 50.
			m_name = name.Substring(0, Math.Min(name.Length, 50));
			m_description = description;
			m_thumbnail = thumbnail;

			m_path = BuildPath();
		}

    /// <summary>
    /// Reads the TagsDataSourceColumnId positions and the fixed indexes 6 to 8. Parent stays null,
    /// so Path ends up equal to Name.
    /// </summary>
    public ImageTag(DataRow tagRow)
    {
      m_childTags = new List<IImageTag>();

      m_id = Convert.ToInt32(tagRow[(int)TagsDataSourceColumnId.Id]);

      if (!tagRow.IsNull((int)TagsDataSourceColumnId.Offset))
      {
        m_offset = Convert.ToInt32(tagRow[(int)TagsDataSourceColumnId.Offset]);
      }

      if (!tagRow.IsNull((int)TagsDataSourceColumnId.Name))
      {
        m_name = Convert.ToString(tagRow[(int)TagsDataSourceColumnId.Name]);
      }
      if (!tagRow.IsNull((int)TagsDataSourceColumnId.Description))
      {
        m_description = Convert.ToString(tagRow[(int)TagsDataSourceColumnId.Description]);
      }

      // A parent value of zero or less marks the tag as a root, and any positive value means it
      // has a parent.
      m_isRoot = (Convert.ToInt32(tagRow[(int)TagsDataSourceColumnId.Parent]) > 0) ? false : true;

      if (!tagRow.IsNull("ReferenceDate"))
      {
        m_referenceDate = Convert.ToDateTime(tagRow["ReferenceDate"]);
      }

      // A thumbnail that fails to decode is ignored, and Thumbnail keeps its default of null.
      try
      {
        if (!tagRow.IsNull((int)TagsDataSourceColumnId.Thambnail))
        {
          m_thumbnail = ThumbnailUtilities.ThumbnailFromByteArray((byte[]) tagRow[(int)TagsDataSourceColumnId.Thambnail]);
        }
      }
      catch (Exception)
      {
      }

      if (!tagRow.IsNull(6))
      {
        m_keyword = Convert.ToString(tagRow[6]);
      }
      
      if (!tagRow.IsNull(7))
      {
        m_physicalFolder = Convert.ToString(tagRow[7]);
      }
      if (!tagRow.IsNull((int)TagsDataSourceColumnId.Offset))
      {
        m_offset = Convert.ToInt32(tagRow[(int)TagsDataSourceColumnId.Offset]);
      }
      // A non-null value at index 8 replaces any date read earlier from the ReferenceDate column.
      if (!tagRow.IsNull(8))
      {
        m_referenceDate = Convert.ToDateTime(tagRow[8]);
      }

      m_path = BuildPath();
    }

		private string BuildPath()
		{
			return BuildPath(m_parent) + ((m_parent == null)?string.Empty:@"\") + Name;
		}
		/// <summary>
		/// Recurses up the parent chain. For C under B under A, this returns A\B for parent B, and
		/// BuildPath() then appends \C to give A\B\C.
		/// </summary>
		private string BuildPath(IImageTag parent)
		{
			if (parent == null)
			{
				return string.Empty;
			}

			string path = parent.Name;
			if (parent.Parent != null)
			{
				path = BuildPath(parent.Parent) + @"\" + path;
			}

			return path;
		}

		public bool IsRoot
		{
			get { return m_isRoot; }
			set { m_isRoot = value; }
		}

		public int Id
		{
			get { return m_id; }
			set { m_id = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value.Substring(0, Math.Min(value.Length, 50)); m_path = BuildPath(); }
		}

		/// <summary>
		/// Only null and empty names fail, so a name made of spaces passes.
		/// </summary>
		public bool IsNameValid(string value)
		{
			return !string.IsNullOrEmpty(value);
		}
		
		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}

		public Image Thumbnail
		{
			get { return m_thumbnail; }
			set { m_thumbnail = value; }
		}

		public List<IImageTag> ChildTags { get { return m_childTags; } }
		
		public string Path { get { return m_path; } }

		public override string ToString()
		{
			return Name;
		}

		public bool UniqueName
		{
			get { return m_uniqueName; }
			set { m_uniqueName = value; }
		}

    public string Keyword
    {
      get { return m_keyword; }
      set { m_keyword = value; }
    }

    public string PhysicalFolder {
      get { return m_physicalFolder; }
      set { m_physicalFolder = value; }
    }

    public DateTime ReferenceDate {
      get { return m_referenceDate; }
      set { m_referenceDate = value; }
    }
  }
}
