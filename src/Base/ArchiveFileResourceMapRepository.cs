using System;

using Microsoft.SqlServer.Server;
using System.Data;
using System.Data.Common;
using Fenlalio.CommonLibrary.Entities;


namespace  Fenlalio.Archive.Entities.Base
{
	/// <summary>
	/// Repository for ArchiveFileResourceMap entities
	/// </summary>
    public class ArchiveFileResourceMapRepository: ArchiveFileResourceMapRepositoryGenerated
	{
		/// <summary>
        /// Instantiates a repository using the database name specified
        /// </summary>
        /// <param name="databaseName">Database name as specified on web.config / app.config</param>
		public ArchiveFileResourceMapRepository(string databaseName) : base(databaseName)
        {
		}
    }
	
    /// <summary>
    /// Insert Table for bulk inserts of ArchiveFileResourceMap
    /// </summary>
    public class ArchiveFileResourceMapInsertTable : InsertTable<ArchiveFileResourceMap>, System.Collections.Generic.IEnumerable<SqlDataRecord>
	{
		/// <summary>
        /// Default constructor method
        /// Initializes a new instance of Dataset
        /// </summary>
        public ArchiveFileResourceMapInsertTable() : base()
		{
        }

		/// <summary>
        /// Constructor method by list
        /// Initializes a new instance of Dataset
        /// </summary>
        /// <param name="list">List of objects</param>
        public ArchiveFileResourceMapInsertTable(System.Collections.Generic.IEnumerable<ArchiveFileResourceMap> list) : base(list)
		{
        }

       /// <summary>
        /// Gets the enumerator to return SqlDataRecords
        /// </summary>
        /// <returns>Is the SqlDataReader for adding items to SqlParameter </returns>
        /// <remarks>
        /// The SqlDataRecord is a new concept for ADO.NET added to support the DataTable structure
        /// It is really a cross between the IDataReader and DataRow, which is capable of
        /// containing an extended form of standard SQL metadata, such as rows, columns, additional information
        /// </remarks>
        System.Collections.Generic.IEnumerator<SqlDataRecord> System.Collections.Generic.IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            // Builds one SqlDataRecord and reuses it for every row, so each yielded record is only
            // valid until the next item is read; the table-valued parameter streams rows and must
            // not keep references to them.
            SqlMetaData[] tableStructure;
            SqlDataRecord record;
            
            // Column order and types must match the insert table type used by the bulk procedure;
            // there is no Id column because the database assigns it.
            tableStructure = new SqlMetaData[6];
            tableStructure[0] = new SqlMetaData("FolderPath", SqlDbType.Int);
            // FileId and Alias are declared as 100 characters, so longer values will not fit in
            // these columns.
            tableStructure[1] = new SqlMetaData("FileId", SqlDbType.NVarChar, 100);
            tableStructure[2] = new SqlMetaData("Alias", SqlDbType.NVarChar, 100);
            tableStructure[3] = new SqlMetaData("DateCreated", SqlDbType.DateTime2);
            tableStructure[4] = new SqlMetaData("CanBeDeleted", SqlDbType.Bit);
            tableStructure[5] = new SqlMetaData("PersistOrder", SqlDbType.Int);

            record = new SqlDataRecord(tableStructure);
            foreach (ArchiveFileResourceMap item in (this))
            {
                // Stores the enum's underlying integer, so FolderPathTypeEnum members must keep
                // their positions for stored rows to keep their meaning.
                record.SetInt32(0, (System.Int32)item.FolderPath);
                // A null FileId, Alias or CanBeDeleted is sent as DBNull.
                if (item.FileId != null)
                {
                    record.SetString(1, item.FileId);
                }
                else
                {
                    record.SetDBNull(1);
                }
                if (item.Alias != null)
                {
                    record.SetString(2, item.Alias);
                }
                else
                {
                    record.SetDBNull(2);
                }
                record.SetDateTime(3, item.DateCreated);
                if (item.CanBeDeleted != null)
                {
                    record.SetBoolean(4, (System.Boolean)item.CanBeDeleted);
                }
                else
                {
                    record.SetDBNull(4);
                }
                record.SetInt32(5, item.PersistOrder);

                // Runs after the standard columns are set, so the entity can adjust or add values
                // on the same record before it is yielded.
                item.PrepareDataRecord(record);
                yield return record;
            }
        }
	}
	
	/// <summary>
    /// Update Table for bulk updates of ArchiveFileResourceMap
    /// </summary>
    public class ArchiveFileResourceMapUpdateTable : UpdateTable<ArchiveFileResourceMap>, System.Collections.Generic.IEnumerable<SqlDataRecord>
    {
        /// <summary>
        /// Row number of the next record; reset at the start of every pass over the table.
        /// </summary>
        private int counter;

		/// <summary>
        /// Default constructor method
        /// Initializes a new instance of Dataset
        /// </summary>
        public ArchiveFileResourceMapUpdateTable() : base()
		{
        }

		/// <summary>
        /// Constructor method by list
        /// Initializes a new instance of Dataset
        /// </summary>
        /// <param name="list">List of objects</param>
        public ArchiveFileResourceMapUpdateTable(System.Collections.Generic.IEnumerable<ArchiveFileResourceMap> list) : base(list)
		{
        }

        /// <summary>
        /// Gets the enumerator to return SqlDataRecords
        /// </summary>
        /// <returns>Is the SqlDataReader for adding items to SqlParameter </returns>
        /// <remarks>
        /// The SqlDataRecord is a new concept for ADO.NET added to support the DataTable structure
        /// It is really a cross between the IDataReader and DataRow, which is capable of
        /// containing an extended form of standard SQL metadata, such as rows, columns, additional information
        /// </remarks>
        System.Collections.Generic.IEnumerator<SqlDataRecord> System.Collections.Generic.IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            SqlMetaData[] tableStructure;
            SqlDataRecord record;
            
            // Unlike the insert table, this carries Id to locate the row, VersionNumber for the
            // stored version check, and RowIdx to tie each input row to its position; PersistOrder
            // is not sent.
            tableStructure = new SqlMetaData[8];
            tableStructure[0] = new SqlMetaData("FolderPath", SqlDbType.Int);
            tableStructure[1] = new SqlMetaData("FileId", SqlDbType.NVarChar, 100);
            tableStructure[2] = new SqlMetaData("Alias", SqlDbType.NVarChar, 100);
            tableStructure[3] = new SqlMetaData("DateCreated", SqlDbType.DateTime2);
            tableStructure[4] = new SqlMetaData("CanBeDeleted", SqlDbType.Bit);
            tableStructure[5] = new SqlMetaData("Id", SqlDbType.BigInt);
            tableStructure[6] = new SqlMetaData("VersionNumber", SqlDbType.Int);
            tableStructure[7] = new SqlMetaData("RowIdx", SqlDbType.Int);

            record = new SqlDataRecord(tableStructure);
            counter = 0;
            foreach (ArchiveFileResourceMap item in (this))
            {
                record.SetInt32(0, (System.Int32)item.FolderPath);
                if (item.FileId != null)
                {
                    record.SetString(1, item.FileId);
                }
                else
                {
                    record.SetDBNull(1);
                }
                if (item.Alias != null)
                {
                    record.SetString(2, item.Alias);
                }
                else
                {
                    record.SetDBNull(2);
                }
                record.SetDateTime(3, item.DateCreated);
                if (item.CanBeDeleted != null)
                {
                    record.SetBoolean(4, (System.Boolean)item.CanBeDeleted);
                }
                else
                {
                    record.SetDBNull(4);
                }
                record.SetInt64(5, item.Id);
                record.SetInt32(6, item.VersionNumber);
                // Post-increment gives the first row 0, then 1, 2 and so on; for three items
                // RowIdx is 0, 1, 2 on every pass.
                record.SetInt32(7, counter++);
    
                item.PrepareDataRecord(record);
                yield return record;
            }
        }
	}
	
	/// <summary>
    /// Delete Table for bulk deletes of ArchiveFileResourceMap
    /// </summary>
    public class ArchiveFileResourceMapDeleteTable : DeleteTable
	{
		/// <summary>
        /// Constructor method by list
        /// Initializes a new instance of Dataset
        /// </summary>
        /// <param name="items">List of Ids (long)</param>
        public ArchiveFileResourceMapDeleteTable(System.Collections.Generic.IEnumerable<System.Int64> items) : base(items)
		{
        }
	}
}
