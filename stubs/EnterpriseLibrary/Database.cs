// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (the Enterprise Library data access
// block), which no registry serves here, and for the SQL Server it talks to, which does not run
// here. It keeps the members that the repository calls and hands every call on to PostgreSQL
// through Npgsql: a procedure runs as SELECT * FROM dbo.Name(Param => @Param, ...), and a
// table-valued parameter goes as a JSON array of objects named after its SqlMetaData columns.

#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using Microsoft.SqlServer.Server;
using Npgsql;
using NpgsqlTypes;

#endregion

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
	/// <summary>
	/// A database reached through one connection string.
	/// </summary>
	public class Database
	{
		#region Models

		private readonly string connectionString;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a database that opens its connections with the given connection string.
		/// </summary>
		public Database(string connectionString)
		{
			this.connectionString = connectionString;
		}

		#endregion

		#region Commands

		/// <summary>
		/// Creates a command that calls the named procedure; "[dbo].[Name]" and "dbo.Name" both work.
		/// </summary>
		public DbCommand GetStoredProcCommand(string storedProcedureName)
		{
			NpgsqlCommand command = new NpgsqlCommand(storedProcedureName.Replace("[", string.Empty).Replace("]", string.Empty));
			command.CommandType = CommandType.StoredProcedure;
			return command;
		}

		/// <summary>
		/// Adds an input parameter. Sequences of SqlDataRecord, and a null table (DbType.Object),
		/// go as JSON; dates go without a DateTimeKind, as SQL Server's datetime2 has none.
		/// </summary>
		public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
		{
			NpgsqlParameter parameter = new NpgsqlParameter();
			parameter.ParameterName = name;
			if (value is IEnumerable<SqlDataRecord> || (dbType == DbType.Object && (value == null || value == DBNull.Value)))
			{
				parameter.NpgsqlDbType = NpgsqlDbType.Json;
				parameter.Value = ToJson(value as IEnumerable<SqlDataRecord>);
			}
			else
			{
				parameter.DbType = dbType;
				parameter.Value = WithoutKind(value) ?? DBNull.Value;
			}
			command.Parameters.Add(parameter);
		}

		/// <summary>
		/// Runs the procedure and returns its rows; disposing the reader closes the connection.
		/// The connection joins the ambient TransactionScope, if there is one.
		/// </summary>
		public IDataReader ExecuteReader(DbCommand command)
		{
			NpgsqlConnection connection = new NpgsqlConnection(connectionString);
			connection.Open();
			command.Connection = connection;
			if (command.CommandType == CommandType.StoredProcedure)
			{
				IEnumerable<string> arguments = command.Parameters.Cast<DbParameter>().Select(p => p.ParameterName + " => @" + p.ParameterName);
				command.CommandText = "SELECT * FROM " + command.CommandText + "(" + string.Join(", ", arguments) + ")";
				command.CommandType = CommandType.Text;
			}
			try
			{
				return command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				connection.Close();
				throw;
			}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// A date without its DateTimeKind, as SQL Server's datetime2 has none; other values as they are.
		/// </summary>
		private static object WithoutKind(object value)
		{
			return value is DateTime ? DateTime.SpecifyKind((DateTime)value, DateTimeKind.Unspecified) : value;
		}

		private static string ToJson(IEnumerable<SqlDataRecord> records)
		{
			List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
			if (records != null)
			{
				// The tables reuse one record for every row, so each row is copied as it comes.
				foreach (SqlDataRecord record in records)
				{
					Dictionary<string, object> row = new Dictionary<string, object>();
					for (int i = 0; i < record.FieldCount; i++)
					{
						row[record.GetName(i)] = record.IsDBNull(i) ? null : WithoutKind(record.GetValue(i));
					}
					rows.Add(row);
				}
			}
			return JsonSerializer.Serialize(rows);
		}

		#endregion
	}

	/// <summary>
	/// Creates databases by connection name.
	/// </summary>
	public static class DatabaseFactory
	{
		/// <summary>
		/// The connection string comes from the environment variable of that name; without it,
		/// the PostgreSQL server on this machine and the database of that name.
		/// </summary>
		public static Database CreateDatabase(string name)
		{
			string connectionString = Environment.GetEnvironmentVariable(name);
			if (string.IsNullOrEmpty(connectionString))
			{
				connectionString = "Host=localhost;Username=postgres;Password=postgres;Database=" + name;
			}
			return new Database(connectionString);
		}
	}
}
