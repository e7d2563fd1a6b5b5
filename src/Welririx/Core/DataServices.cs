/*
 * Runs SQL through commands the provider creates, copying each DBParameter onto the command first.
 * Any exception becomes a Result with code 2010 and severity Exception instead of propagating to
 * the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using Npgsql;
using Welririx.Core.Data;

namespace Welririx.Core
{
	/// <summary>Runs SQL on a provider, inside its current transaction.</summary>
	public static class DataServices
	{
		/// <summary>Fills <paramref name="ds"/> with the rows of a select, in a table named "Table1"; no rows gives NoDataFound.</summary>
		public static Result ExecSQL(CDBProvider provider, string sql, DBParameterCollection parms, ref DataSet ds)
		{
			try
			{
				ds = new DataSet();
				using (DbCommand command = provider.CreateCommand(sql))
				{
					AddParameters(command, parms);
					// The adapter needs an NpgsqlCommand. A command of any other type throws here
					// and ends as the 2010 result.
					using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter((NpgsqlCommand)command))
					{
						adapter.Fill(ds, "Table1");
					}
				}
				// ds is new, so Tables[0] is "Table1". An empty select gives NoDataFound, whose
				// Information severity still counts as success.
				return ds.Tables[0].Rows.Count == 0 ? Result.NoDataFound : Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(2010, ResultSeverity.Exception, ex);
			}
		}

		/// <summary>Runs a statement that returns no rows.</summary>
		public static Result ExecSQLNonSelect(CDBProvider provider, string sql, DBParameterCollection parms)
		{
			int rows;
			return ExecSQLNonSelect(provider, sql, parms, out rows);
		}

		internal static Result ExecSQLNonSelect(CDBProvider provider, string sql, DBParameterCollection parms, out int rows)
		{
			// Set before the try, so a failure reports 0 rows.
			rows = 0;
			try
			{
				using (DbCommand command = provider.CreateCommand(sql))
				{
					AddParameters(command, parms);
					rows = command.ExecuteNonQuery();
				}
				return Result.Success;
			}
			catch (Exception ex)
			{
				return new Result(2010, ResultSeverity.Exception, ex);
			}
		}

		internal static void AddParameters(DbCommand command, DBParameterCollection parms)
		{
			if (parms == null)
			{
				return;
			}
			foreach (DBParameter parm in parms)
			{
				DbParameter parameter = command.CreateParameter();
				parameter.ParameterName = parm.Name;
				// A null value is sent as DBNull, so the database receives SQL NULL.
				parameter.Value = parm.Value ?? DBNull.Value;
				parameter.Direction = parm.Direction;
				// Without a DbType, the provider infers the type from the value.
				if (parm.DbType.HasValue)
				{
					parameter.DbType = parm.DbType.Value;
				}
				command.Parameters.Add(parameter);
			}
		}
	}
}
