extern alias OleDbStandIn;
using System;
using System.IO;
using OleDbStandIn::System.Data.OleDb;

using MyPhotoIndex.Interfaces;

namespace MyPhotoIndex.DataAccess
{
	/// <summary>
	/// The photo index database the program works on: Instance, once connected to the index file,
	/// and CreateIndexDb, which makes a new, empty index file.
	/// </summary>
	public class DataAccessProvider : Singleton<MSAccessDataProvider>
	{
		/// <summary>
		/// Makes an index file holding the Images and ImageTags tables (NewIndexDb.sql); Connect adds
		/// the rest.
		/// </summary>
		/// <param name="dbPath"></param>
		public static void CreateIndexDb(string dbPath)
		{
			string schema;
			using (Stream stream = typeof(DataAccessProvider).Assembly.GetManifestResourceStream("MyPhotoIndex.DataAccess.NewIndexDb.sql"))
			using (StreamReader reader = new StreamReader(stream))
			{
				schema = reader.ReadToEnd();
			}

			using (OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;data source=" + dbPath))
			{
				connection.Open();
				foreach (string statement in schema.Split(';'))
				{
					using (OleDbCommand cmd = new OleDbCommand(statement, connection))
					{
						cmd.ExecuteNonQuery();
					}
				}
			}
		}
	}
}
