#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Fenlalio.CommonLibrary.Collections;

#endregion

namespace Fenlalio.CommonLibrary.Entities
{
	/// <summary>
	/// A repository bound to the database of one connection name.
	/// </summary>
	public abstract class Repository
	{
		#region Models

		private readonly string databaseName;
		private Database database;

		#endregion

		#region Constructors

		protected Repository(string databaseName)
		{
			this.databaseName = databaseName;
		}

		#endregion

		protected Database Database
		{
			get { return database; }
		}

		/// <summary>
		/// Creates the database for the connection name given to the constructor.
		/// </summary>
		public virtual void Initialize()
		{
			database = DatabaseFactory.CreateDatabase(databaseName);
		}

		/// <summary>
		/// Null becomes DBNull and an enum its integer.
		/// </summary>
		protected object GetDbValue(object value)
		{
			if (value == null) return DBNull.Value;
			if (value is Enum) return Convert.ToInt32(value);
			return value;
		}
	}

	/// <summary>
	/// A named input value of a procedure.
	/// </summary>
	public class RepositoryParameter
	{
		public string Name { get; set; }

		public DbType DbType { get; set; }

		public object Value { get; set; }
	}

	/// <summary>
	/// The input values of a procedure, in order.
	/// </summary>
	public class RepositoryParameterCollection : List<RepositoryParameter>
	{
		public void AddInParameter(string name, DbType dbType, object value)
		{
			Add(new RepositoryParameter() { Name = name, DbType = dbType, Value = value });
		}
	}

	/// <summary>
	/// Saves, deletes and loads entities of one type through the procedures that the generated
	/// repository names.
	/// </summary>
	public abstract class EntityRepository<T> : Repository where T : BaseEntity, new()
	{
		#region Constructors

		protected EntityRepository(string databaseName) : base(databaseName)
		{
		}

		#endregion

		#region Procedures and Parameters

		protected abstract string InsertProc { get; }

		protected abstract string UpdateProc { get; }

		protected abstract string DeleteProc { get; }

		protected abstract string GetCUDProcedureName();

		protected abstract InsertTable<T> CreateInsertTable();

		protected abstract UpdateTable<T> CreateUpdateTable();

		protected abstract void AddInsertParameters(DbCommand command, T entity);

		protected abstract void AddUpdateParameters(DbCommand command, T entity);

		protected abstract void AddDeleteParameters(DbCommand command, T entity);

		public abstract List<string> getObjectNamesWhichHaveReferences2me();

		#endregion

		#region Hooks

		protected abstract void OnBeforeInsert(T entity);

		protected abstract void OnBeforeUpdate(T entity);

		protected abstract void InsertChildren(T entity);

		protected abstract void UpdateChildren(T entity);

		protected abstract void DeleteChildren(T entity);

		public virtual void UpdateChildrenReference(T entity)
		{
			UpdateChildren(entity);
		}

		#endregion

		#region Save & Delete

		/// <summary>
		/// Inserts an entity that was never stored and updates one that was.
		/// </summary>
		public virtual void Save(T entity)
		{
			if (entity.IsNew)
			{
				Insert(entity);
			}
			else
			{
				Update(entity);
			}
		}

		public virtual void Delete(T entity)
		{
			DeleteChildren(entity);
			DbCommand command = Database.GetStoredProcCommand(DeleteProc);
			AddDeleteParameters(command, entity);
			Database.ExecuteReader(command).Dispose();
		}

		/// <summary>
		/// Inserts, updates and deletes in one call of the bulk procedure, in one transaction.
		/// A stale version among the updates fails the whole call.
		/// </summary>
		public virtual void BulkCUD(IEnumerable<T> inserts, IEnumerable<T> updates, IEnumerable<long> deleteIds)
		{
			InsertTable<T> insertTable = CreateInsertTable();
			insertTable.AddRange(inserts);
			for (int i = 0; i < insertTable.Count; i++)
			{
				insertTable[i].PersistOrder = i;
			}
			UpdateTable<T> updateTable = CreateUpdateTable();
			updateTable.AddRange(updates);
			List<object[]> rows = new List<object[]>();

			using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, BaseEntity.DefaultTransactionOptions))
			{
				DbCommand command = Database.GetStoredProcCommand(GetCUDProcedureName());
				Database.AddInParameter(command, "InsertTable", DbType.Object, insertTable);
				Database.AddInParameter(command, "UpdateTable", DbType.Object, updateTable);
				Database.AddInParameter(command, "DeleteTable", DbType.Object, new DeleteTable(deleteIds));
				using (IDataReader reader = Database.ExecuteReader(command))
				{
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						reader.GetValues(row);
						rows.Add(row);
					}
				}
				if (rows.Count(row => "U".Equals(row[0])) != updateTable.Count)
				{
					throw new DBConcurrencyException("A row to update was changed or deleted since it was loaded.");
				}
				transaction.Complete();
			}

			foreach (object[] row in rows)
			{
				// Inserted rows come back with their PersistOrder, updated ones with their RowIdx.
				T entity = "I".Equals(row[0]) ? insertTable[(int)row[1]] : updateTable[(int)row[1]];
				entity.Id = (long)row[2];
				entity.VersionNumber = (int)row[3];
				entity.ClearPersistenceValues();
			}
		}

		private void Insert(T entity)
		{
			OnBeforeInsert(entity);
			DbCommand command = Database.GetStoredProcCommand(InsertProc);
			AddInsertParameters(command, entity);
			using (IDataReader reader = Database.ExecuteReader(command))
			{
				reader.Read();
				entity.Id = reader.GetInt64(0);
				entity.VersionNumber = reader.GetInt32(1);
			}
			entity.ClearPersistenceValues();
			InsertChildren(entity);
		}

		private void Update(T entity)
		{
			OnBeforeUpdate(entity);
			DbCommand command = Database.GetStoredProcCommand(UpdateProc);
			AddUpdateParameters(command, entity);
			// The procedure changes the row only while it still has this version.
			Database.AddInParameter(command, "VersionNumber", DbType.Int32, entity.VersionNumber);
			int? newVersion = null;
			using (IDataReader reader = Database.ExecuteReader(command))
			{
				if (reader.Read())
				{
					newVersion = reader.GetInt32(0);
				}
			}

			if (newVersion.HasValue)
			{
				entity.VersionNumber = newVersion.Value;
				entity.ClearPersistenceValues();
				UpdateChildrenReference(entity);
				return;
			}

			// The row changed since it was loaded: the local changes are kept on the stored
			// values when none of them was changed there too, and the update is tried again.
			T stored = GetById(entity.Id, false, true);
			if (stored == null || !entity.AutoMergeIsPossible(stored))
			{
				throw new DBConcurrencyException(string.Format("{0} {1} was changed or deleted since it was loaded.", entity.EntityName, entity.Id));
			}
			foreach (string propertyName in entity.DirtyProperties.Keys)
			{
				PropertyInfo property = typeof(T).GetProperty(propertyName);
				property.SetValue(stored, property.GetValue(entity));
			}
			entity.MergeVersions(stored);
			Update(entity);
		}

		#endregion

		#region Queries

		public abstract T GetById(long Id);

		public abstract T GetById(long Id, bool? GetAuditFields);

		public abstract T GetById(long Id, bool? GetAuditFields, bool ignoreCaches);

		/// <summary>
		/// The first entity that the procedure returns, or null. There is no cache, so
		/// ignoreCaches changes nothing.
		/// </summary>
		protected T GetCustom(RepositoryParameterCollection parameters, string procedureName, bool ignoreCaches, bool getAuditFields)
		{
			return GetCustomList(parameters, procedureName, ignoreCaches, getAuditFields).FirstOrDefault();
		}

		protected EntityList<T> GetCustomList(string procedureName, bool ignoreCaches, bool getAuditFields)
		{
			return GetCustomList(new RepositoryParameterCollection(), procedureName, ignoreCaches, getAuditFields);
		}

		/// <summary>
		/// One entity for each row that the procedure returns; getAuditFields says whether the
		/// rows hold the audit columns.
		/// </summary>
		protected EntityList<T> GetCustomList(RepositoryParameterCollection parameters, string procedureName, bool ignoreCaches, bool getAuditFields)
		{
			DbCommand command = Database.GetStoredProcCommand(procedureName);
			foreach (RepositoryParameter parameter in parameters)
			{
				Database.AddInParameter(command, parameter.Name, parameter.DbType, parameter.Value);
			}

			EntityList<T> list = new EntityList<T>();
			using (IDataReader reader = Database.ExecuteReader(command))
			{
				while (reader.Read())
				{
					T entity = new T();
					entity.Fill(reader, getAuditFields);
					list.Add(entity);
				}
			}
			return list;
		}

		#endregion
	}
}
