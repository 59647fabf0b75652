using System;
using System.Data;

namespace MyPhotoIndex.DataAccess
{
	/// <summary>
	/// Typed tables of the photo index database; each table's name is its database table's name
	/// and its columns are in the database's order.
	/// </summary>
	public class MyPhotoIndexDataSet : DataSet
	{
		/// <summary>
		/// Images: the columns follow ImageDataSourceColumnId, then the columns ValidateDb adds.
		/// </summary>
		public class ImagesDataTable : DataTable
		{
			public ImagesDataTable() : base("Images")
			{
				AddIdentityColumn(this);
				Columns.Add("ImportBatch", typeof(string));
				Columns.Add("FullPath", typeof(string));
				Columns.Add("FileCreationDate", typeof(DateTime));
				Columns.Add("ImageDescription", typeof(string));
				Columns.Add("CameraMaker", typeof(string));
				Columns.Add("CameraModel", typeof(string));
				Columns.Add("XResolution", typeof(int));
				Columns.Add("YResolution", typeof(int));
				Columns.Add("ResolutionUnit", typeof(int));
				Columns.Add("SoftwareUsed", typeof(string));
				Columns.Add("LastUpdated", typeof(DateTime));
				Columns.Add("ExposureTime", typeof(string));
				Columns.Add("Aperture", typeof(float));
				Columns.Add("MaxAperture", typeof(float));
				Columns.Add("ExposureProgram", typeof(int));
				Columns.Add("IsoSpeed", typeof(int));
				Columns.Add("DateTaken", typeof(DateTime));
				Columns.Add("DateDigitized", typeof(DateTime));
				Columns.Add("BrightnessLevel", typeof(float));
				Columns.Add("ExposureCompensation", typeof(int));
				Columns.Add("MeteringMode", typeof(int));
				Columns.Add("LightSource", typeof(int));
				Columns.Add("FlashStatus", typeof(int));
				Columns.Add("FocalLength", typeof(float));
				Columns.Add("Width", typeof(int));
				Columns.Add("Height", typeof(int));
				Columns.Add("ImageTags", typeof(string));
				Columns.Add("Rating", typeof(int));
				Columns.Add("Categories", typeof(int));
				Columns.Add("ParentId", typeof(int));
				Columns.Add("VersionDate", typeof(DateTime));
				Columns.Add("SourceLabel", typeof(string));
			}
		}

		/// <summary>
		/// ImageTags: the columns follow TagsDataSourceColumnId, then the columns ValidateDb adds.
		/// </summary>
		public class ImageTagsDataTable : DataTable
		{
			public ImageTagsDataTable() : base("ImageTags")
			{
				AddIdentityColumn(this);
				Columns.Add("Parent", typeof(int));
				Columns.Add("Offset", typeof(int));
				Columns.Add("Name", typeof(string));
				Columns.Add("Description", typeof(string));
				Columns.Add("Thambnail", typeof(byte[]));
				Columns.Add("Keyword", typeof(string));
				Columns.Add("PhysicalFolder", typeof(string));
				Columns.Add("ReferenceDate", typeof(DateTime));
			}
		}

		/// <summary>
		/// ImageCategories: the Id is given by the caller, not by the database.
		/// </summary>
		public class ImageCategoriesDataTable : DataTable
		{
			public ImageCategoriesDataTable() : base("ImageCategories")
			{
				Columns.Add("Id", typeof(int));
				Columns.Add("Description", typeof(string));
				Columns.Add("Color", typeof(int));
			}
		}

		public class SavedQueriesDataTable : DataTable
		{
			public SavedQueriesDataTable() : base("SavedQueries")
			{
				AddIdentityColumn(this);
				Columns.Add("QueryData", typeof(string));
			}
		}

		/// <summary>
		/// The database numbers new rows (a Counter column); until a row is written it holds a
		/// negative number, so the number the database gives can't clash with another new row's.
		/// </summary>
		private static void AddIdentityColumn(DataTable table)
		{
			DataColumn idColumn = table.Columns.Add("Id", typeof(int));
			idColumn.AutoIncrement = true;
			idColumn.AutoIncrementSeed = -1;
			idColumn.AutoIncrementStep = -1;
		}
	}
}
