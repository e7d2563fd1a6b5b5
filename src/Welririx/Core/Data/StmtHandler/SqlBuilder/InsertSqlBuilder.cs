/*
 * Builds INSERT statements for one schema table. SetValueFor collects rows of column values.
 * Execute sends one parameterized INSERT per row through DataServices.ExecSQLNonSelect, optionally
 * inside one provider transaction, and then empties the row list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Welririx.Core.Data.StmtHandler.SqlBuilder
{
	/// <summary>Builds and runs statements on one table.</summary>
	public interface ITableInfoSqlBuilder
	{
		/// <summary>Sets a column of the current row; a column already set starts a new row.</summary>
		ITableInfoSqlBuilder SetValueFor(string column, object value, Type type);

		/// <summary>Runs the statement for every row; <paramref name="inTransaction"/> runs them all in one transaction.</summary>
		Result Execute(bool inTransaction, ref int recordsAffected);
	}

	/// <summary>Inserts rows into one table.</summary>
	internal class InsertSqlBuilder : ITableInfoSqlBuilder
	{
		private readonly CDBProvider _provider;
		private readonly SchemaTable _table;
		private readonly List<Dictionary<string, object>> _rows = new List<Dictionary<string, object>>();

		public InsertSqlBuilder(CDBProvider provider, SchemaTable table)
		{
			_provider = provider;
			_table = table;
		}

		public ITableInfoSqlBuilder SetValueFor(string column, object value, Type type)
		{
			// A column the current row already holds starts a new row. For example, A=1, B=2, A=3
			// gives rows {A:1, B:2} and {A:3}. Keys ignore case, so "a" also repeats "A".
			if (_rows.Count == 0 || _rows[_rows.Count - 1].ContainsKey(column))
			{
				_rows.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
			}
			// Null becomes DBNull. Any other value is converted to the given type now, so a failed
			// conversion throws here rather than in Execute.
			_rows[_rows.Count - 1][column] = value == null ? DBNull.Value : Convert.ChangeType(value, type);
			return this;
		}

		public Result Execute(bool inTransaction, ref int recordsAffected)
		{
			const string name = "InsertSqlBuilder";
			Result result = inTransaction ? _provider.BeginTransaction(name) : Result.Success;
			foreach (Dictionary<string, object> row in _rows)
			{
				// The first failure, including a failed BeginTransaction, stops all remaining
				// rows.
				if (!result.IsSuccess)
				{
					break;
				}
				DBParameterCollection parms = new DBParameterCollection();
				StringBuilder values = new StringBuilder();
				foreach (KeyValuePair<string, object> pair in row)
				{
					string parm = _provider.Dialect.CreateParameterName("p" + parms.Count);
					values.Append(values.Length > 0 ? ", " : "").Append(parm);
					parms.Add(new DBParameter(parm, pair.Value));
				}
				// The column list and the parameter list both come from enumerating the same
				// dictionary, so each column lines up with its value.
				string sql = String.Format("INSERT INTO {0} ({1}) VALUES ({2})", _table.QualifiedName, String.Join(", ", row.Keys), values);
				int rows;
				result = DataServices.ExecSQLNonSelect(_provider, sql, parms, out rows);
				// Adds to the caller's running count without resetting it; a failed row adds 0.
				recordsAffected += rows;
			}
			if (inTransaction)
			{
				// Commits on success and rolls back otherwise. The + keeps any failure from the
				// commit or rollback alongside the row results.
				result = result + (result.IsSuccess ? _provider.Commit(name) : _provider.Rollback(name));
			}
			// Rows are dropped even after a failure, so a retry must set its values again.
			_rows.Clear();
			return result;
		}
	}
}
