/*
 * Builds one SELECT from terms addressed by common-id paths and runs it through
 * DataServices.ExecSQL on the provider given to Init. BuildSelect resolves each term against the
 * schema and collects the select columns. It renders the where clause into numbered parameters,
 * left-joins every non-root node to its parent, then adds GROUP BY, ORDER BY and LIMIT. The
 * Select_AsSingleTable overloads all end in the six-argument one, which reports NoDataFound as
 * Success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Data
{
	/// <summary>
	/// Runs a query over the tables of a <see cref="CDBSchema"/>: terms addressed by common-id paths become the select
	/// list, the where clause and the order; the joined tables are left-joined along their foreign keys.
	/// </summary>
	public class DataSource
	{
		private CDBSchema _schema;
		private CDBProvider _provider;

		/// <summary>The most rows a select returns; 0 for all.</summary>
		public int MaxRecords { get; set; }

		/// <summary>
		/// Schema and provider are stored before they are checked, so a failed Init still leaves
		/// them set. The select methods use them without checking, so a select should follow only a
		/// successful Init.
		/// </summary>
		public Result Init(CDBSchema schema, CDBProvider provider)
		{
			_schema = schema;
			_provider = provider;
			if (schema == null || schema.Nodes.Count == 0 || provider == null)
			{
				return new Result(2941, ResultSeverity.Error, "The data source needs a schema and a provider.");
			}
			return Result.Success;
		}

		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, out DataSet ds)
		{
			return Select_AsSingleTable(select, where, null, null, MaxRecords, out ds);
		}

		/// <summary>
		/// On failure the pager comes back null rather than wrapping an empty data set.
		/// </summary>
		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, ref DataSetPager pager)
		{
			DataSet ds;
			Result result = Select_AsSingleTable(select, where, out ds);
			pager = result.IsSuccess ? new DataSetPager(ds) : null;
			return result;
		}

		/// <summary>Selects into one table; <paramref name="maxRecords"/> above 0 limits the rows.</summary>
		public Result Select_AsSingleTable(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order,
			DBOperativeCollection groupBy, int maxRecords, out DataSet ds)
		{
			ds = null;
			string sql;
			DBParameterCollection parms;
			Result result = BuildSelect(select, where, order, groupBy, maxRecords, out sql, out parms);
			if (result.IsSuccess)
			{
				result = DataServices.ExecSQL(_provider, sql, parms, ref ds);
				// An empty result is not an error here; the caller gets Success with whatever data
				// set ExecSQL left in ds.
				if (result.IsNoDataFound)
				{
					result = Result.Success;
				}
			}
			return result;
		}

		internal Result BuildSelect(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection order,
			DBOperativeCollection groupBy, int maxRecords, out string sql, out DBParameterCollection parms)
		{
			sql = null;
			parms = new DBParameterCollection();
			List<string> names = new List<string>();
			List<string> columns = new List<string>();
			Result result = Result.Success;
			// With no select terms, every column of the root table is selected.
			if (select == null || select.Count == 0)
			{
				AddTableColumns(_schema.Root, columns, names);
			}
			else
			{
				foreach (IDOperativeByCommonID term in select)
				{
					CDBSchema.Node node;
					SchemaColumn column;
					result = _schema.Resolve(term.ProductFamily, term.CommonIDPath, out node, out column);
					if (!result.IsSuccess)
					{
						return result;
					}
					// A one-part path resolves to a table with no column, and all of that table's
					// columns are added.
					if (column == null)
					{
						AddTableColumns(node, columns, names);
					}
					else
					{
						AddColumn(node, column, columns, names);
					}
				}
			}
			string whereText = "";
			if (where != null && where.Count > 0)
			{
				result = RenderWhere(where, Concatinator.And, parms, out whereText);
				if (!result.IsSuccess)
				{
					return result;
				}
			}
			List<string> groups = new List<string>();
			// Group-by and order-by results are combined with Result's + operator, so one failed
			// resolve among them fails the whole build. Terms that resolve to a table only are
			// skipped.
			result = RenderColumns(groupBy, groups);
			List<string> orders = new List<string>();
			result = result + RenderColumns(order, orders);
			if (!result.IsSuccess)
			{
				return result;
			}
			StringBuilder text = new StringBuilder("SELECT ");
			text.Append(String.Join(", ", columns));
			text.Append(" FROM ").Append(_schema.Root.Table.QualifiedName).Append(" ").Append(_schema.Root.Alias);
			foreach (CDBSchema.Node node in _schema.Nodes)
			{
				if (node.Parent != null)
				{
					// The condition is parent alias dot Via.Name equals node alias dot
					// Via.FKeyColName. Left joins keep root rows whose link is null or has no
					// match.
					text.AppendFormat(" LEFT JOIN {0} {1} ON {2}.{3} = {1}.{4}", node.Table.QualifiedName, node.Alias,
						node.Parent.Alias, node.Via.Name, node.Via.FKeyColName);
				}
			}
			if (whereText.Length > 0)
			{
				text.Append(" WHERE ").Append(whereText);
			}
			if (groups.Count > 0)
			{
				text.Append(" GROUP BY ").Append(String.Join(", ", groups));
			}
			if (orders.Count > 0)
			{
				text.Append(" ORDER BY ").Append(String.Join(", ", orders));
			}
			// A maxRecords of 0 or below adds no LIMIT, so all rows come back.
			if (maxRecords > 0)
			{
				text.Append(" LIMIT ").Append(maxRecords);
			}
			sql = text.ToString();
			return result;
		}

		private static void AddTableColumns(CDBSchema.Node node, List<string> columns, List<string> names)
		{
			foreach (SchemaColumn column in node.Table.Columns)
			{
				AddColumn(node, column, columns, names);
			}
		}

		private static void AddColumn(CDBSchema.Node node, SchemaColumn column, List<string> columns, List<string> names)
		{
			// Output names are unique ignoring case. When two joined tables both have a column
			// Name, only the first one added appears, as alias.Name AS NAME, and the later one is
			// dropped.
			string name = column.Name.ToUpperInvariant();
			if (names.Contains(name))
			{
				return;
			}
			names.Add(name);
			columns.Add(node.Alias + "." + column.Name + " AS " + name);
		}

		private Result RenderColumns(DBOperativeCollection terms, List<string> columns)
		{
			Result result = Result.Success;
			if (terms == null)
			{
				return result;
			}
			foreach (IDOperativeByCommonID term in terms)
			{
				CDBSchema.Node node;
				SchemaColumn column;
				result = result + _schema.Resolve(term.ProductFamily, term.CommonIDPath, out node, out column);
				if (column != null)
				{
					columns.Add(node.Alias + "." + column.Name);
				}
			}
			return result;
		}

		private Result RenderWhere(DBOperativeCollection terms, Concatinator join, DBParameterCollection parms, out string text)
		{
			StringBuilder builder = new StringBuilder();
			text = "";
			foreach (DBOperative term in terms)
			{
				string termText;
				// The connector goes before a term. For a nested group it is the group's
				// OuterJoin; otherwise it is the join of the current level. The first term gets no
				// connector, so its OuterJoin has no effect.
				Concatinator connector = join;
				IDOpNestCollection nest = term as IDOpNestCollection;
				Result result;
				if (nest != null)
				{
					connector = nest.OuterJoin;
					// The same parms list is passed down, so parameters stay numbered in order
					// across nested groups.
					result = RenderWhere(nest.Inner, nest.InnerJoin, parms, out termText);
					termText = "(" + termText + ")";
				}
				else
				{
					result = RenderComparison((IDOperativeByCommonID)term, parms, out termText);
				}
				if (!result.IsSuccess)
				{
					return result;
				}
				if (builder.Length > 0)
				{
					builder.Append(connector == Concatinator.Or ? " OR " : " AND ");
				}
				builder.Append(termText);
			}
			text = builder.ToString();
			return Result.Success;
		}

		private Result RenderComparison(IDOperativeByCommonID term, DBParameterCollection parms, out string text)
		{
			text = null;
			CDBSchema.Node node;
			SchemaColumn column;
			Result result = _schema.Resolve(term.ProductFamily, term.CommonIDPath, out node, out column);
			if (result.IsSuccess && column == null)
			{
				result = new Result(2942, ResultSeverity.Error, term.CommonIDPath + " names a table, not a column.");
			}
			if (!result.IsSuccess)
			{
				return result;
			}
			string columnText = node.Alias + "." + column.Name;
			object value = term.Value;
			// The IS operator, a null value or the string "null" in any case gives IS NULL without
			// a parameter. NE with such a value gives IS NOT NULL instead.
			if (term.Operator == ComparisonOperator.IS || value == null
				|| String.Equals(value as string, "null", StringComparison.OrdinalIgnoreCase))
			{
				text = columnText + (term.Operator == ComparisonOperator.NE ? " IS NOT NULL" : " IS NULL");
				return result;
			}
			// Names follow the list's count: the first comparison gets @p0, the next @p1, and so
			// on.
			string name = "@p" + parms.Count;
			parms.Add(new DBParameter(name, ToColumnValue(column, value)));
			text = columnText + " " + _provider.Dialect.RenderOperator(term.Operator) + " " + name;
			return result;
		}

		/// <summary>A value as the column's type holds it ("I" integer, "T" date and time, "V" text; a bool is "Y" or "N").</summary>
		internal static object ToColumnValue(SchemaColumn column, object value)
		{
			if (value == null || value == DBNull.Value)
			{
				return DBNull.Value;
			}
			// For example, "42" for an "I" column becomes the integer 42, and true for a "V"
			// column becomes "Y". A value that cannot convert throws from Convert.
			switch (column.DataType)
			{
				case "I":
					return Convert.ToInt32(value);
				case "T":
					return Convert.ToDateTime(value);
				default:
					if (value is bool)
					{
						return (bool)value ? "Y" : "N";
					}
					return Convert.ToString(value);
			}
		}
	}
}
