extern alias OleDbStandIn;
using System;
using System.IO;
using System.Data;
using OleDbStandIn::System.Data.OleDb;
using System.Data.Common;
using System.Text;

using MyPhotoIndex.Plugins.DataProviders;
using MyPhotoIndex.Utilities;


namespace MyPhotoIndex.DataAccess
{
	/// <summary>
	/// Microsoft Access backed photo index data storage
	/// </summary>
	[Serializable]
	public class MSAccessDataProvider : ITagsDataAccessProvider, IImagesDataAccessProvider,IImageCategoriesDataAccessProvider, ISavedQueriesDataAccessProvider, IDataAccessProvider, IDisposable
	{
		#region Private Data

		private string m_dbPath;
		private OleDbConnection m_dbConnection;
		private DataTable m_tablesSchema;

		/// <summary>
		/// Probably the most common query - no filters apllied, image order
		/// </summary>
		private const string s_SelectDataNoParams = "select * from Images order by datetaken desc";

		private static MyPhotoIndexDataSet.ImagesDataTable ms_ImagesdataTable = new MyPhotoIndexDataSet.ImagesDataTable();
		#endregion
		#region ITagsDataAccessProvider Members

		/// <summary>
		/// Opens the database for querying, updating...
		/// </summary>
		/// <param name="dbPath"></param>
		public bool Connect(string dbPath)
		{
			// A missing file returns false and leaves the current path and connection as they
			// were.
			if(!File.Exists(dbPath))
			{
				return false;
			}
				
			string connectString = String.Concat( 
					"Provider=Microsoft.Jet.OLEDB.4.0;data source=",
					dbPath); 
			
			// A file that does not open throws here and leaves the current path and connection as
			// they were; once it opens, the earlier connection is released.
			OleDbConnection dbConnection = new OleDbConnection(connectString) ;
			dbConnection.Open();
			if(m_dbConnection != null)
			{
				m_dbConnection.Dispose();
			}

			m_dbPath = dbPath;
			m_dbConnection = dbConnection;
			m_tablesSchema = null;

			ValidateDb();

			return true;
		}
		
		/// <summary>
		/// Validates database, creates additional tables, adds 
		/// missing columns
		/// </summary>
		private void ValidateDb()
		{
			// A failing statement is logged and the remaining steps are skipped; the error goes on
			// to Connect's caller.
			try
			{
				//IndexInfo table
				if (!IsTableExists("IndexInfo"))
				{
				OleDbCommand cmd = new OleDbCommand("Create Table IndexInfo(DbVersion numeric, IndexId Text(32))", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				//add a mame to the index
				if(!IsColumnExists("IndexInfo", "IndexName"))
				{
				OleDbCommand cmd = new OleDbCommand("Alter Table IndexInfo Add IndexName Text(100)", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				// ImageTags - add keyword column
				if(!IsColumnExists("ImageTags", "Keyword"))
				{
				// The unique index makes the database reject two tag rows with the same keyword.
				OleDbCommand cmd = new OleDbCommand("Alter Table ImageTags Add Keyword Text(100) UNIQUE INDEX", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				//add columns for recenter/resizer
				if(!IsColumnExists("ImageTags", "PhysicalFolder"))
				{
				OleDbCommand cmd = new OleDbCommand("Alter Table ImageTags Add PhysicalFolder Memo", m_dbConnection);
					cmd.ExecuteNonQuery();
				}
				if(!IsColumnExists("ImageTags", "ReferenceDate"))
				{
				OleDbCommand cmd = new OleDbCommand("Alter Table ImageTags Add ReferenceDate DateTime", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				//add column for image categories
				if(!IsColumnExists("Images", "Categories"))
				{
				OleDbCommand cmd = new OleDbCommand("Alter Table Images Add Categories long integer", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				//add column for image version
				if(!IsColumnExists("Images", "ParentId"))
				{
				OleDbCommand cmd = new OleDbCommand("Alter Table Images Add ParentId long integer", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				//add column for image version date
				if(!IsColumnExists("Images", "VersionDate"))
				{
				OleDbCommand cmd = new OleDbCommand("Alter Table Images Add VersionDate DateTime", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				//add column for image "source"/ where scan came from
				if(!IsColumnExists("Images", "SourceLabel"))
				{
				OleDbCommand cmd = new OleDbCommand("Alter Table Images Add SourceLabel Text(255)", m_dbConnection);
					cmd.ExecuteNonQuery();
				}

				//crate the ImageCategories table
				if (!IsTableExists("ImageCategories"))
				{
				OleDbCommand cmd = new OleDbCommand("Create Table ImageCategories(Id integer Primary Key, Description Text(255), Color integer)", m_dbConnection);
					cmd.ExecuteNonQuery();
				}
				//crate the SavedQueries table
				if (!IsTableExists("SavedQueries"))
				{
				// Counter is the Jet auto-increment type, so saved query ids are assigned by the
				// database.
				OleDbCommand cmd = new OleDbCommand("Create Table SavedQueries(Id Counter Primary Key, QueryData Memo)", m_dbConnection);
					cmd.ExecuteNonQuery();
				}
			}
			catch(Exception ex)
			{
				Logger.Log(ex);
				throw;
			}
		}

		/// <summary>
		/// Reads db version number 
		/// </summary>
		/// <returns></returns>
		public int GetDbVersionNumber()
		{
			OleDbCommand cmd = new OleDbCommand("Select DbVersion from IndexInfo", m_dbConnection);
			object res = cmd.ExecuteScalar();

			// No IndexInfo row gives null and an empty DbVersion gives DBNull; both read as
			// version 0.
			if (res == null || res == DBNull.Value)
			{
				return 0;
			}

			return Convert.ToInt32(res);
		}

        public string GetDbIndexId()
        {
            OleDbCommand cmd = new OleDbCommand("Select Top 1 IndexId from IndexInfo", m_dbConnection);
            object res = cmd.ExecuteScalar();
            
            if (res == null || res == DBNull.Value)
            {
                cmd = new OleDbCommand("Select Count(*) from IndexInfo", m_dbConnection);
                // The unboxing cast only works if Count arrives as Int32; any other boxed type
                // throws.
                int recCount = (int)cmd.ExecuteScalar();

                Guid id = Guid.NewGuid();
                // The default Guid text is 36 characters with hyphens, e.g. 8-4-4-4-12, so cutting
                // to 32 keeps the hyphens and drops the last four hex digits, fitting the Text(32)
                // column.
                string newIndexId = id.ToString().Substring(0,32);
                // With no row an IndexInfo row is inserted; otherwise every existing row gets the
                // new id.
                if (recCount == 0)
                {
                    cmd = new OleDbCommand("Insert into IndexInfo(IndexId) values(@indexId)", m_dbConnection);
                    // OLE DB binds parameters by position, so the "param1" name does not have to
                    // match "@indexId".
                    cmd.Parameters.Add(new OleDbParameter("param1", newIndexId));
                    recCount = cmd.ExecuteNonQuery();
                }
                else
                {
                    cmd = new OleDbCommand("Update IndexInfo set IndexId = @indexId", m_dbConnection);
                    cmd.Parameters.Add(new OleDbParameter("param1", newIndexId));
                    recCount = cmd.ExecuteNonQuery();
                }
                return newIndexId;
            }

            return Convert.ToString(res);
        }

        public int GetImageListSize()
        {
            OleDbCommand cmd = new OleDbCommand("Select Count('A') from Images", m_dbConnection);
            return (int)cmd.ExecuteScalar();
        }

        public string GetDbIndexName()
        {
            OleDbCommand cmd = new OleDbCommand("Select Top 1 IndexName from IndexInfo", m_dbConnection);
            object res = cmd.ExecuteScalar();

            if (res == null || res == DBNull.Value)
            {
                string name = "Default index";
                // With no IndexInfo row this update changes nothing, and the default name is only
                // returned.
                cmd = new OleDbCommand("Update IndexInfo set IndexName = @indexName", m_dbConnection);
                cmd.Parameters.Add(new OleDbParameter("param1", name));
                 cmd.ExecuteNonQuery();
                 return name;
            }

            return Convert.ToString(res);
        }

        public void SetDbVersionNumber(int newVersion)
		{
			// The version is inserted as the first row when the table is empty, otherwise written
			// to every row.
			OleDbCommand cmd = new OleDbCommand("Select Count(*) from IndexInfo", m_dbConnection);
			int recsNumber = (int)cmd.ExecuteScalar();

			if (recsNumber == 0)
			{
				cmd = new OleDbCommand("Insert into IndexInfo(DbVersion) values(@version)", m_dbConnection);
				cmd.Parameters.Add(new OleDbParameter("param1", newVersion));
				recsNumber = cmd.ExecuteNonQuery();
			}
			else
			{
				cmd = new OleDbCommand("Update IndexInfo set DbVersion = @version", m_dbConnection);
				cmd.Parameters.Add(new OleDbParameter("param1", newVersion));
				recsNumber = cmd.ExecuteNonQuery();
			}
		}


		/// <summary>
		/// Tests is exists database column
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="columnName"></param>
		/// <returns></returns>
		private bool IsColumnExists(string tableName, string columnName)
		{
			// The schema is read again on each call, so columns added earlier in ValidateDb are
			// seen.
			DataTable dt = m_dbConnection.GetSchema("Columns");

			DataTableReader tReader = dt.CreateDataReader();

			foreach(DbDataRecord dr in tReader)
			{
				string tName = dr["TABLE_NAME"] as string;
				string cName = dr["COLUMN_NAME"] as string;

				if (String.Compare(tName, tableName, true) == 0 && 
					String.Compare(cName, columnName, true) == 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Checks is exists database table
		/// </summary>
		/// <param name="tableName"></param>
		/// <returns></returns>
		private bool IsTableExists(string tableName)
		{
			// The table list is read on the first call after Connect and kept, so tables created
			// afterwards are not seen by later calls.
			if(m_tablesSchema == null)
			{
				m_tablesSchema = m_dbConnection.GetSchema("Tables");
			}

			DataTableReader tReader = m_tablesSchema.CreateDataReader();

			foreach(DbDataRecord dr in tReader)
			{
				string tName = dr["TABLE_NAME"] as string;

				if (String.Compare(tName, tableName, true) == 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Query single column data without loading main Index table
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="imageDataSourceColumnId"></param>
		/// <returns></returns>
		public object GetColumnValue(int imageId, ImageDataSourceColumnId imageDataSourceColumnId)
		{
			// The column name comes from the enum member's name, so each member must be spelled
			// like its Images column.
			string strQuery = "Select " + imageDataSourceColumnId.ToString() + " From Images Where Id = ?";
			using(OleDbCommand cmd = new OleDbCommand(strQuery, m_dbConnection))
			{
				cmd.Parameters.Add(new OleDbParameter("param1", imageId));

				return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// Perform select query to return Photo Index data
		/// </summary>
		/// <returns></returns>
		public OleDbDataReader GetPhotoIndexData()
		{
			OleDbDataReader dbReader = null;
			
			// The caller owns the returned reader and has to close it.
			using(OleDbCommand cmd = new OleDbCommand(s_SelectDataNoParams, m_dbConnection))
			{
				dbReader = cmd.ExecuteReader();
			}

			return dbReader;
		}
			
		/// <summary>
		/// Updates the record with new value
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="dataColumn"></param>
		/// <param name="data"></param>
		public void UpdateImageData(int imageId, ImageDataSourceColumnId dataColumn, object data)
		{
			UpdateImageData(imageId, new ImageDataSourceColumnId[]{dataColumn}, new object[]{data});
		}

		/// <summary>
		/// Updates the record with new values
		/// </summary>
		/// <param name="imageId"></param>
		/// <param name="dataColumn"></param>
		/// <param name="data"></param>
		public void UpdateImageData(int imageId, ImageDataSourceColumnId[] dataColumns, object[] data)
		{
			//create an query string with column names as parameters
			StringBuilder queryStringBuilder = new StringBuilder();
            queryStringBuilder.Append("Update Images set ");

			int idCount = dataColumns.Length;
			
			foreach(ImageDataSourceColumnId id in dataColumns)
			{
				// Here the enum value is used as a column position in the typed table, so enum
				// values must follow the ImagesDataTable column order.
				string columnName = ms_ImagesdataTable.Columns[(int)id].ColumnName;
				queryStringBuilder.Append(columnName + " = ?");
				
				// For two columns the text becomes "Update Images set A = ?, B = ?  where Id = ?".
				if (--idCount > 0)
				{
					queryStringBuilder.Append(", ");
				}
				else
				{
					queryStringBuilder.Append(" ");
				}
			}
 
            queryStringBuilder.Append(" where Id = ?");

			string queryString = queryStringBuilder.ToString();
            
			using(OleDbCommand cmd = new OleDbCommand(queryString, m_dbConnection))
			{
				//now add data to parameters
			    int param = 0;
				// Values are bound by position, so data must have the same length and order as
				// dataColumns, with the id added last.
				foreach(object dt in data)
				{
					string paramName = "param" + param;

					if(dt != null)
					{
						cmd.Parameters.Add(new OleDbParameter(paramName, dt));
					}
					else //could be null
					{
						// A null parameter value counts as not supplied, so DBNull is used to
						// write NULL.
						cmd.Parameters.Add(new OleDbParameter(paramName, DBNull.Value));
					}
					
                    // DateTime values are sent as the OLE DB Date type instead of the type
                    // inferred from the value.
                    if (dt is DateTime)
                        cmd.Parameters[param].OleDbType = OleDbType.Date;

                    param++;
				}


				//add record id condition parameter
				cmd.Parameters.Add(new OleDbParameter("paramCond", imageId));

				cmd.ExecuteNonQuery();
			}
			
			return ;
		}
		
		/// <summary>
		/// Loads EXIF and photoshop markup tags list in flat format
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable GetImageTags()
		{	
			MyPhotoIndexDataSet.ImageTagsDataTable imageTagsDataTable = new MyPhotoIndexDataSet.ImageTagsDataTable();

			// Tags come back ordered by Parent, then offset.
			using(OleDbDataAdapter adapter = new OleDbDataAdapter("select * from ImageTags order by Parent, offset", m_dbConnection))
			{
				adapter.Fill(imageTagsDataTable);

				return imageTagsDataTable;
			}
		}

		#endregion

		#region Update Image Data methods

		/// <summary>
		/// Updates parameter data table
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="continueOnError"></param>
		public void UpdateDataTable(System.Data.DataTable dataTable, bool continueOnError)
		{
			UpdateDataTable(dataTable, continueOnError, false);
		}

		/// <summary>
		/// Updates a DataTable in the database
		/// </summary>
		/// <param name="dataTable"></param>
		/// <param name="continueOnError"></param>
		/// <param name="updateIdentity">Retrieve identity after the row is added</param>
		public void UpdateDataTable(System.Data.DataTable dataTable, bool continueOnError, bool updateIdentity)
		{
			if (dataTable == null)
			{
				return;
			}

			// The single-row select only gives the command builder the table's schema; each row's
			// RowState decides whether it is inserted, updated or deleted. TableName must equal
			// the database table name.
			using(OleDbDataAdapter dataAdapter = new OleDbDataAdapter("select Top 1 * from " + dataTable.TableName, m_dbConnection))
			{
				using(OleDbCommandBuilder cmdBuilder = new OleDbCommandBuilder(dataAdapter))
				{
					if (updateIdentity)
					{
						// Without this handler, rows inserted here keep the id they had in memory.
						dataAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(dataAdapter_RowUpdated);
					}

					dataAdapter.ContinueUpdateOnError = continueOnError;
					dataAdapter.Update(dataTable);
				}
			}
		}
		
		/// <summary>
		/// Event handler for row updated.  Executes to return an identity value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dataAdapter_RowUpdated(object sender, OleDbRowUpdatedEventArgs e)
		{
			// Errors are logged, but the handler still goes on.
			if (e.Errors != null)
			{
				Logger.Log(e.Errors);			
			}

			int identity = 0;

			// @@IDENTITY gives the last auto-increment value on this connection, so it must run on
			// the same connection right after the insert.
			OleDbCommand cmd = new OleDbCommand("SELECT @@IDENTITY", m_dbConnection);
			
			// Only a successful insert produces a new identity.
			if (e.StatementType == StatementType.Insert && e.Errors == null)
			{
				identity = (int)cmd.ExecuteScalar();
				//find auto-increment column
				DataColumn cl = null;
				foreach(DataColumn c in e.Row.Table.Columns)
				{
					if ( c.AutoIncrement)
					{
						cl = c;
						break;
					}
				}

				if(cl != null)
				{
					// Only the first auto-increment column receives the value.
					e.Row[cl.Ordinal] = identity;
				}
			}
		}

		/// <summary>
		/// Removes image from index
		/// </summary>
		/// <param name="imageId"></param>
		public void RemoveImage(int imageId)
		{
			using (OleDbCommand cmd  = new OleDbCommand("delete from Images where Id = ?", m_dbConnection) )
			{
				cmd.Parameters.Add(new OleDbParameter("param1", imageId));

				cmd.ExecuteNonQuery();
			}
		}

		#endregion

		#region Cleanup code

		/// <summary>
		/// Destructor
		/// </summary>
		~MSAccessDataProvider()
		{
			Dispose(false);
		}
		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The finalizer path does nothing; the connection is released only through Dispose.
			if(disposing && m_dbConnection != null)
			{
				m_dbConnection.Close();
				m_dbConnection.Dispose();
			}
		}

		#endregion

		#endregion 

		#region IImageCategoriesDataAccessProvider Members

		/// <summary>
		/// Returns table with image caterogies descriptions
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable GetImageCategories()
		{	
			MyPhotoIndexDataSet.ImageCategoriesDataTable imageCategoriesDataTable = new MyPhotoIndexDataSet.ImageCategoriesDataTable();

			using(OleDbDataAdapter adapter = new OleDbDataAdapter("select * from ImageCategories order by Id", m_dbConnection))
			{
				adapter.Fill(imageCategoriesDataTable);

				return imageCategoriesDataTable;
			}
		}

		#endregion

		#region ISavedQueriesDataAccessProvider Members

		public System.Data.DataTable GetSavedQueries()
		{
			MyPhotoIndexDataSet.SavedQueriesDataTable savedQueriesDataTable = new MyPhotoIndexDataSet.SavedQueriesDataTable();

			using(OleDbDataAdapter adapter = new OleDbDataAdapter("select * from SavedQueries order by Id", m_dbConnection))
			{
				adapter.Fill(savedQueriesDataTable);

				return savedQueriesDataTable;
			}
		}

		#endregion
	}
}
