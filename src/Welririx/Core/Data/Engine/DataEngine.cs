using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Welririx.Core.Data.Engine
{
	/// <summary>A statement with its parameters.</summary>
	public class DBStmtAndAll
	{
		public DBStmtAndAll(string sql)
		{
			Sql = sql;
			Parameters = new DBParameterCollection();
		}

		public string Sql { get; private set; }
		public DBParameterCollection Parameters { get; private set; }
	}

	/// <summary>Runs statements on a provider.</summary>
	public interface IDataEngine : IDisposable
	{
		Result CreateDataReader(string sql, ref IDataReader reader);
		Result CreateDataReader(DbCommand command, DBParameterCollection parms, CommandBehavior? behavior, ref IDataReader reader);
		Result ExecuteScalar(DBStmtAndAll statement, out object value);
	}

	/// <summary>Hands out data engines.</summary>
	public class DataFactory
	{
		private static readonly DataFactory _instance = new DataFactory();

		public static DataFactory GetInstance()
		{
			return _instance;
		}

		public Result GetEngine(CDBProvider provider, out IDataEngine engine)
		{
			engine = null;
			if (provider == null)
			{
				return new Result(2011, ResultSeverity.Error, "No provider was given for the data engine.");
			}
			engine = new DataEngine(provider);
			return Result.Success;
		}
	}

	/// <summary>
	/// The data engine. Its readers hold their rows in memory, so they stay readable after the engine is disposed
	/// and leave the provider's connection free.
	/// </summary>
	internal class DataEngine : IDataEngine
	{
		private CDBProvider _provider;

		public DataEngine(CDBProvider provider)
		{
			_provider = provider;
		}

		public Result CreateDataReader(string sql, ref IDataReader reader)
		{
			// The command is disposed as soon as the rows are loaded; the reader handed back does
			// not need it.
			using (DbCommand command = _provider.CreateCommand(sql))
			{
				return CreateDataReader(command, null, null, ref reader);
			}
		}

		/// <summary>
		/// Reads what the command returns. A stored-procedure command names a set-returning function, which is
		/// selected from with its parameters in order.
		/// </summary>
		public Result CreateDataReader(DbCommand command, DBParameterCollection parms, CommandBehavior? behavior, ref IDataReader reader)
		{
			try
			{
				if (command.CommandType == CommandType.StoredProcedure)
				{
					// The function name goes in unquoted, then each parameter by name in the order
					// of parms, so that order must match the function's arguments. With no parms
					// the text becomes "SELECT * FROM f()".
					StringBuilder call = new StringBuilder("SELECT * FROM " + command.CommandText + "(");
					for (int i = 0; parms != null && i < parms.Count; i++)
					{
						call.Append(i > 0 ? ", " : "").Append(parms[i].Name);
					}
					command.CommandText = call.Append(")").ToString();
					// Text, since the command now holds a whole SELECT rather than a procedure
					// name.
					command.CommandType = CommandType.Text;
				}
				_provider.Enlist(command);
				DataServices.AddParameters(command, parms);
				DataTable table = new DataTable();
				using (DbDataReader source = command.ExecuteReader(behavior ?? CommandBehavior.Default))
				{
					// Load drains the source, which is closed before returning, so the reader
					// below works on rows held in memory.
					table.Load(source);
				}
				reader = table.CreateDataReader();
				return Result.Success;
			}
			catch (Exception ex)
			{
				// Failures come back as a result, not thrown, and reader is left as the caller
				// passed it.
				return new Result(2012, ResultSeverity.Exception, ex);
			}
		}

		public Result ExecuteScalar(DBStmtAndAll statement, out object value)
		{
			value = null;
			try
			{
				using (DbCommand command = _provider.CreateCommand(statement.Sql))
				{
					DataServices.AddParameters(command, statement.Parameters);
					// A SQL NULL comes back as DBNull.Value; no row at all gives null.
					value = command.ExecuteScalar();
				}
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(2013, ResultSeverity.Exception, ex);
			}
		}

		public void Dispose()
		{
			_provider = null;
		}
	}
}
