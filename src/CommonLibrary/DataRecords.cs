#region Using Directives

using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;

#endregion

namespace Fenlalio.CommonLibrary.Entities
{
	/// <summary>
	/// A list of strings sent to a procedure as a table with one column, Value.
	/// </summary>
	public class StringListDataRecord : List<string>, IEnumerable<SqlDataRecord>
	{
		public StringListDataRecord() : base()
		{
		}

		public StringListDataRecord(IEnumerable<string> items) : base(items)
		{
		}

		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			SqlDataRecord record = new SqlDataRecord(new SqlMetaData("Value", SqlDbType.NVarChar, SqlMetaData.Max));
			foreach (string item in this)
			{
				record.SetString(0, item);
				yield return record;
			}
		}
	}

	/// <summary>
	/// A list of entity Ids sent to a procedure as a table with one column, Id.
	/// </summary>
	public class EntityIdListDataRecord : List<long>, IEnumerable<SqlDataRecord>
	{
		public EntityIdListDataRecord() : base()
		{
		}

		public EntityIdListDataRecord(IEnumerable<long> items) : base(items)
		{
		}

		IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
		{
			SqlDataRecord record = new SqlDataRecord(new SqlMetaData("Id", SqlDbType.BigInt));
			foreach (long item in this)
			{
				record.SetInt64(0, item);
				yield return record;
			}
		}
	}

	/// <summary>
	/// The Ids of the rows that a bulk call deletes.
	/// </summary>
	public class DeleteTable : EntityIdListDataRecord
	{
		public DeleteTable(IEnumerable<long> items) : base(items)
		{
		}
	}

	/// <summary>
	/// The entities that a bulk call inserts; the entity's table gives their rows.
	/// </summary>
	public abstract class InsertTable<T> : List<T> where T : BaseEntity
	{
		protected InsertTable() : base()
		{
		}

		protected InsertTable(IEnumerable<T> list) : base(list)
		{
		}
	}

	/// <summary>
	/// The entities that a bulk call updates; the entity's table gives their rows.
	/// </summary>
	public abstract class UpdateTable<T> : List<T> where T : BaseEntity
	{
		protected UpdateTable() : base()
		{
		}

		protected UpdateTable(IEnumerable<T> list) : base(list)
		{
		}
	}
}

namespace Fenlalio.CommonLibrary.Collections
{
	/// <summary>
	/// A list of entities returned by a repository.
	/// </summary>
	public class EntityList<T> : List<T>
	{
	}
}
