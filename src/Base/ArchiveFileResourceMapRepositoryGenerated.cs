using System;
using System.Collections.Generic;
using System.Linq;


using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Entities.Comparison;




namespace  Fenlalio.Archive.Entities.Base
{
    



    
    
    /// <summary>
	/// Class that represents the base generated class of the archive entity
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("MdaStudio.EntityCodeGenerator", "1.0.0.0")]
    public abstract class ArchiveFileResourceMapRepositoryGenerated: EntityRepository<ArchiveFileResourceMap>
    {
        #region Internal Data Values

        /// <summary>
        /// Name of the stored procedure used on insert.
        /// </summary>
        public const string PROC_INSERT = "dbo.ArchiveFileResourceMapInsert";

        /// <summary>
        /// Name of the stored procedure used on update.
        /// </summary>
        public const string PROC_UPDATE = "dbo.ArchiveFileResourceMapUpdate";

        /// <summary>
        /// Name of the stored procedure used on delete.
        /// </summary>
        public const string PROC_DELETE = "dbo.ArchiveFileResourceMapDelete";

        #endregion

        #region Constructor
		
		/// <summary>
        /// Instantiates a repository using the database name specified
        /// </summary>
        /// <param name="databaseName">Database name as specified on web.config / app.config</param>
		public ArchiveFileResourceMapRepositoryGenerated(string databaseName) : base(databaseName)
        {
		}

        #endregion
        #region Removal Stored Procedure Properties

        /// <summary>
        /// Abstract property that needs to be implemented on inhereted classes to return the stored procedure for insert
        /// </summary>
        protected override string InsertProc
        {
            get { return PROC_INSERT; }
        }
        /// <summary>
        /// Abstract property that needs to be implemented on inhereted classes to return the stored procedure for update
        /// </summary>
        protected override string UpdateProc
        {
            get { return PROC_UPDATE; }
        }
        /// <summary>
        /// Abstract property that needs to be implemented on inhereted classes to return the stored procedure for delete
        /// </summary>
        protected override string DeleteProc
        {
            get { return PROC_DELETE; }
        }

        #endregion

        /// <summary>
        /// Returns a list of objects that have references to this object to be used when delete is performed (when delete is ignored name is not added)
        /// </summary>
		public override List<string> getObjectNamesWhichHaveReferences2me()
		{
			List<string> oNames = new List<string>();
			return oNames;
		}

        #region Insert and Update Parameters

        /// <summary>
        /// Adds insert and update parameters to a sql command based on an entity and mode
        /// </summary>
        /// <param name="command"><see cref="DbCommand" /> where the parameters will be added</param>
        /// <param name="entity">Entity where the data values come from</param>
        /// <param name="mode">Mode (insert = 1; update = 2) </param>
        private void AddCommonParameters(DbCommand command, ArchiveFileResourceMap entity, int mode)
        {
            if (mode == 2)
            {
                Database.AddInParameter(command, "Id", DbType.Int64, GetDbValue(entity.Id));
            }
            Database.AddInParameter(command, "FolderPath", DbType.Int32, GetDbValue(entity.FolderPath));
            Database.AddInParameter(command, "FileId", DbType.String, GetDbValue(entity.FileId));
            Database.AddInParameter(command, "Alias", DbType.String, GetDbValue(entity.Alias));
            Database.AddInParameter(command, "DateCreated", DbType.DateTime2, GetDbValue(entity.DateCreated));
            Database.AddInParameter(command, "CanBeDeleted", DbType.Boolean, GetDbValue(entity.CanBeDeleted));
            Database.AddInParameter(command, "PersistOrder", DbType.Int32, GetDbValue(entity.PersistOrder));
        }

        /// <summary>
        /// Adds the insert parameters to a sql command based on an entity
        /// </summary>
        /// <param name="command"><see cref="DbCommand" /> where the parameters will be added</param>
        /// <param name="entity">Entity where the data values come from</param>
        protected override void AddInsertParameters(DbCommand command, ArchiveFileResourceMap entity)
        {
            this.AddCommonParameters(command, entity, 1);
        }

        /// <summary>
        /// Adds the update parameters to a sql command based on an entity
        /// </summary>
        /// <param name="command"><see cref="DbCommand" /> where the parameters will be added</param>
        /// <param name="entity">Entity where the data values come from</param>
        protected override void AddUpdateParameters(DbCommand command, ArchiveFileResourceMap entity)
        {
            this.AddCommonParameters(command, entity, 2);
        }


        /// <summary>
        /// Adds the delete parameters to a sql command based on an entity
        /// </summary>
        /// <param name="command"><see cref="DbCommand" /> where the parameters will be added</param>
        /// <param name="entity">Entity where the data values come from</param>
        protected override void AddDeleteParameters(DbCommand command, ArchiveFileResourceMap entity)
        {
            Database.AddInParameter(command, "Id", DbType.Int64, GetDbValue(entity.Id));
        }

        #endregion Insert and Update Parameters

        #region On Insert, Update / With Children

        /// <summary>
        /// Function called before insert
        /// On this function the inserting entity is accessible, therefore all values
        /// can be changed accordingly
        /// </summary>
        protected override void OnBeforeInsert(ArchiveFileResourceMap entity)
        {
            
        }

        /// <summary>
        /// Function called before update
        /// On this function the updating entity is accessible, therefore all values
        /// can be changed accordingly
        /// </summary>
        protected override void OnBeforeUpdate(ArchiveFileResourceMap entity)
        {
            
        }

        /// <summary>
        /// Abstract function to implement Children insertion
		/// Called during insert of entity after inserting this entity
		/// Override this function on entities that have children
        /// </summary>
        /// <param name="entity">Entity where the data values come from</param>
        protected override void InsertChildren(ArchiveFileResourceMap entity)
        {
            
        }

        /// <summary>
		/// Performs an update to children references. When children are deleted
		/// This method will updated children (direct children) tables.
        /// </summary>
        /// <param name="entity">Entity where the data values come from</param>
        public override void UpdateChildrenReference(ArchiveFileResourceMap entity)
        {
            base.UpdateChildrenReference(entity);
        }
		
        /// <summary>
        /// Performs an update to children references. When children are deleted
		/// This method will updated children (direct children) tables.
        /// </summary>
        /// <param name="entity">Entity where the data values come from</param>
		/// <remarks>Override this function on entities that have childrens</remarks>
        protected override void UpdateChildren(ArchiveFileResourceMap entity)
        {
            
        }
 
        /// <summary>
        /// Abstract function to implement Children deletion
		/// Called during delete of entity before deleting this entity
		/// Override this function on entities that have children
        /// </summary>
        /// <param name="entity">Entity where the data values come from</param>
        protected override void DeleteChildren(ArchiveFileResourceMap entity)
        {
            
        }

        /// <summary>
		/// Function to create the necessary insert and update tables for bulk insert and updates
        /// During a bulk operation the change is done on the database (in bulk) by a store procedure
        /// The store procedure can only receive parameters of the type table
        /// This function binds the tables with the correct pattern dataset
        /// </summary>
        /// <remarks>Is important to set the properties correctly on the datasets</remarks>
		protected override InsertTable<ArchiveFileResourceMap> CreateInsertTable()
        {
            return new ArchiveFileResourceMapInsertTable();
        }
		
        /// <summary>
        /// Function to create the necessary insert and update tables for bulk insert and updates
        /// During a bulk operation the change is done on the database (in bulk) by a store procedure
        /// The store procedure can only receive parameters of the type table
        /// This function binds the tables with the correct pattern dataset
        /// </summary>
        /// <remarks>Is important to set the properties correctly on the datasets</remarks>
		protected override UpdateTable<ArchiveFileResourceMap> CreateUpdateTable()
        {
            return new ArchiveFileResourceMapUpdateTable();
        }

        /// <summary>
        /// Returns the BulkCUD procedure name
        /// </summary>
        protected override string GetCUDProcedureName()
        {
            return "[dbo].[ArchiveFileResourceMapBulkCUD]";
        }
 
        #endregion

        #region Custom Procedures

        /// <summary>
        /// Stored procedure that executes DeleteBulkResouceMapForFileIds
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> DeleteBulkResouceMapForFileIds(StringListDataRecord FileIds)
        {
            return DeleteBulkResouceMapForFileIds( FileIds, null, false);
        }		
        /// <summary>
        /// Stored procedure that executes DeleteBulkResouceMapForFileIds
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> DeleteBulkResouceMapForFileIds(StringListDataRecord FileIds, bool? GetAuditFields)
        {
            return DeleteBulkResouceMapForFileIds( FileIds, GetAuditFields, false);
        }
        /// <summary>
        /// Stored procedure that executes DeleteBulkResouceMapForFileIds
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> DeleteBulkResouceMapForFileIds(StringListDataRecord FileIds, bool? GetAuditFields, bool ignoreCaches)
        {
            EntityList<ArchiveFileResourceMap> objList;
            RepositoryParameterCollection parameters = new RepositoryParameterCollection();
            parameters.AddInParameter("FileIds", DbType.Object, GetDbValue(FileIds));

            if (FileIds == null)
            {
                parameters.Last().Value = null;
            }

            if (GetAuditFields.HasValue && GetAuditFields.Value)
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapDeleteBulkResouceMapForFileIds]", ignoreCaches, true);
            }
            else
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapDeleteBulkResouceMapForFileIdsWithoutAuditFields]", ignoreCaches, false);
            }
            return objList;
        }

        /// <summary>
        /// Stored procedure that executes GetDeletableFileResouceMap
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetDeletableFileResouceMap()
        {
            return GetDeletableFileResouceMap( false);
        }		
        /// <summary>
        /// Stored procedure that executes GetDeletableFileResouceMap
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetDeletableFileResouceMap(bool ignoreCaches)
        {
            return GetDeletableFileResouceMap( null, null, null, null, ignoreCaches);
        }		
        /// <summary>
        /// Stored procedure that executes GetDeletableFileResouceMap
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetDeletableFileResouceMap(DateTime? OlderThan, long? StartIdx, long? EndIdx)
        {
            return GetDeletableFileResouceMap( OlderThan, StartIdx, EndIdx, null, false);
        }		
        /// <summary>
        /// Stored procedure that executes GetDeletableFileResouceMap
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetDeletableFileResouceMap(DateTime? OlderThan, long? StartIdx, long? EndIdx, bool? GetAuditFields)
        {
            return GetDeletableFileResouceMap( OlderThan, StartIdx, EndIdx, GetAuditFields, false);
        }
        /// <summary>
        /// Stored procedure that executes GetDeletableFileResouceMap
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetDeletableFileResouceMap(DateTime? OlderThan, long? StartIdx, long? EndIdx, bool? GetAuditFields, bool ignoreCaches)
        {
            EntityList<ArchiveFileResourceMap> objList;
            RepositoryParameterCollection parameters = new RepositoryParameterCollection();
            parameters.AddInParameter("OlderThan", DbType.DateTime2, GetDbValue(OlderThan));
            parameters.AddInParameter("StartIdx", DbType.Int64, GetDbValue((StartIdx.HasValue ? StartIdx : 1)));
            parameters.AddInParameter("EndIdx", DbType.Int64, GetDbValue((EndIdx.HasValue ? EndIdx : Int64.MaxValue)));

            if (GetAuditFields.HasValue && GetAuditFields.Value)
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapGetDeletableFileResouceMap]", ignoreCaches, true);
            }
            else
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapGetDeletableFileResouceMapWithoutAuditFields]", ignoreCaches, false);
            }
            return objList;
        }

        /// <summary>
        /// Stored procedure that executes GetFileResouceMapByTypeAndFileId
        /// </summary>
        public virtual ArchiveFileResourceMap GetFileResouceMapByTypeAndFileId(FolderPathTypeEnum? FolderPath, string FileId)
        {
            return GetFileResouceMapByTypeAndFileId( FolderPath, FileId, null, false);
        }		
        /// <summary>
        /// Stored procedure that executes GetFileResouceMapByTypeAndFileId
        /// </summary>
        public virtual ArchiveFileResourceMap GetFileResouceMapByTypeAndFileId(FolderPathTypeEnum? FolderPath, string FileId, bool? GetAuditFields)
        {
            return GetFileResouceMapByTypeAndFileId( FolderPath, FileId, GetAuditFields, false);
        }
        /// <summary>
        /// Stored procedure that executes GetFileResouceMapByTypeAndFileId
        /// </summary>
        public virtual ArchiveFileResourceMap GetFileResouceMapByTypeAndFileId(FolderPathTypeEnum? FolderPath, string FileId, bool? GetAuditFields, bool ignoreCaches)
        {
            ArchiveFileResourceMap obj;
            RepositoryParameterCollection parameters = new RepositoryParameterCollection();
            parameters.AddInParameter("FolderPath", DbType.Int32, GetDbValue(FolderPath));
            parameters.AddInParameter("FileId", DbType.String, GetDbValue(FileId));

            if (GetAuditFields.HasValue && GetAuditFields.Value)
            {
                obj = GetCustom(parameters , "[dbo].[ArchiveFileResourceMapGetFileResouceMapByTypeAndFileId]", ignoreCaches, true);
            }
            else
            {
                obj = GetCustom(parameters , "[dbo].[ArchiveFileResourceMapGetFileResouceMapByTypeAndFileIdWithoutAuditFields]", ignoreCaches, false);
            }
            return obj;
        }

        /// <summary>
        /// Stored procedure that executes GetFileResouceMapForFileIds
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetFileResouceMapForFileIds(FolderPathTypeEnum? FolderPath, StringListDataRecord FileIds)
        {
            return GetFileResouceMapForFileIds( FolderPath, FileIds, null, false);
        }		
        /// <summary>
        /// Stored procedure that executes GetFileResouceMapForFileIds
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetFileResouceMapForFileIds(FolderPathTypeEnum? FolderPath, StringListDataRecord FileIds, bool? GetAuditFields)
        {
            return GetFileResouceMapForFileIds( FolderPath, FileIds, GetAuditFields, false);
        }
        /// <summary>
        /// Stored procedure that executes GetFileResouceMapForFileIds
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetFileResouceMapForFileIds(FolderPathTypeEnum? FolderPath, StringListDataRecord FileIds, bool? GetAuditFields, bool ignoreCaches)
        {
            EntityList<ArchiveFileResourceMap> objList;
            RepositoryParameterCollection parameters = new RepositoryParameterCollection();
            parameters.AddInParameter("FolderPath", DbType.Int32, GetDbValue(FolderPath));
            parameters.AddInParameter("FileIds", DbType.Object, GetDbValue(FileIds));

            if (FileIds == null)
            {
                parameters.Last().Value = null;
            }

            if (GetAuditFields.HasValue && GetAuditFields.Value)
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapGetFileResouceMapForFileIds]", ignoreCaches, true);
            }
            else
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapGetFileResouceMapForFileIdsWithoutAuditFields]", ignoreCaches, false);
            }
            return objList;
        }


        #endregion

        #region Select Stored Procedures

        #region GetById

        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapGetByIdWithoutAuditFields
        /// </summary>
        public override ArchiveFileResourceMap GetById(long Id)
        {
            return GetById( Id, null, false);
        }		
        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapGetByIdWithoutAuditFields
        /// </summary>
        public override ArchiveFileResourceMap GetById(long Id, bool? GetAuditFields)
        {
            return GetById( Id, GetAuditFields, false);
        }
        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapGetByIdWithoutAuditFields
        /// </summary>
        public override ArchiveFileResourceMap GetById(long Id, bool? GetAuditFields, bool ignoreCaches)
        {
            ArchiveFileResourceMap obj;
            RepositoryParameterCollection parameters = new RepositoryParameterCollection();
            parameters.AddInParameter("Id", DbType.Int64, GetDbValue(Id));

            if (GetAuditFields.HasValue && GetAuditFields.Value)
            {
                obj = GetCustom(parameters , "[dbo].[ArchiveFileResourceMapGetById]", ignoreCaches, true);
            }
            else
            {
                obj = GetCustom(parameters , "[dbo].[ArchiveFileResourceMapGetByIdWithoutAuditFields]", ignoreCaches, false);
            }
            return obj;
        }

        #endregion


        #region GetAll

        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapGetAllWithoutAuditFields
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetAll()
        {
            return GetAll( null, false);
        }		
        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapGetAllWithoutAuditFields
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetAll(bool? GetAuditFields)
        {
            return GetAll( GetAuditFields, false);
        }
        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapGetAllWithoutAuditFields
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> GetAll(bool? GetAuditFields, bool ignoreCaches)
        {
            EntityList<ArchiveFileResourceMap> objList;
            if (GetAuditFields.HasValue && GetAuditFields.Value)
            {
                objList = GetCustomList("[dbo].[ArchiveFileResourceMapGetAll]", ignoreCaches, true);
            }
            else
            {
                objList = GetCustomList("[dbo].[ArchiveFileResourceMapGetAllWithoutAuditFields]", ignoreCaches, false);
            }
            return objList;
        }

        #endregion

        #region BulkLoad

        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapBulkLoadWithoutAuditFields
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> BulkLoad(EntityIdListDataRecord ArchiveFileResourceMapIds, long? StartIdx, long? EndIdx)
        {
            return BulkLoad( ArchiveFileResourceMapIds, StartIdx, EndIdx, null, false);
        }		
        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapBulkLoadWithoutAuditFields
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> BulkLoad(EntityIdListDataRecord ArchiveFileResourceMapIds, long? StartIdx, long? EndIdx, bool? GetAuditFields)
        {
            return BulkLoad( ArchiveFileResourceMapIds, StartIdx, EndIdx, GetAuditFields, false);
        }
        /// <summary>
        /// Stored procedure that executes ArchiveFileResourceMapBulkLoadWithoutAuditFields
        /// </summary>
        public virtual EntityList<ArchiveFileResourceMap> BulkLoad(EntityIdListDataRecord ArchiveFileResourceMapIds, long? StartIdx, long? EndIdx, bool? GetAuditFields, bool ignoreCaches)
        {
            EntityList<ArchiveFileResourceMap> objList;
            RepositoryParameterCollection parameters = new RepositoryParameterCollection();
            parameters.AddInParameter("ArchiveFileResourceMapIds", DbType.Object, GetDbValue(ArchiveFileResourceMapIds));

            if (ArchiveFileResourceMapIds == null)
            {
                parameters.Last().Value = null;
            }

            parameters.AddInParameter("StartIdx", DbType.Int64, GetDbValue((StartIdx.HasValue ? StartIdx : 1)));
            parameters.AddInParameter("EndIdx", DbType.Int64, GetDbValue((EndIdx.HasValue ? EndIdx : Int64.MaxValue)));

            if (GetAuditFields.HasValue && GetAuditFields.Value)
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapBulkLoad]", ignoreCaches, true);
            }
            else
            {
                objList = GetCustomList(parameters , "[dbo].[ArchiveFileResourceMapBulkLoadWithoutAuditFields]", ignoreCaches, false);
            }
            return objList;
        }

        #endregion
        #endregion

    }
}
