using System;
using System.Data;

namespace Welririx.Core.Data.Paging
{
	/// <summary>How many rows a load brings; <see cref="MaxRecords"/> 0 means all rows.</summary>
	public interface IPager
	{
		int MaxRecords { get; set; }
		bool AutoPage { get; set; }
	}

	/// <summary>The tables of a query's result.</summary>
	public class DataSetPager
	{
		private readonly DataSet _dataSet;

		public DataSetPager(DataSet dataSet)
		{
			_dataSet = dataSet;
		}

		public TableList Tables
		{
			get { return new TableList(_dataSet); }
		}

		/// <summary>The tables of a pager, by index.</summary>
		public class TableList
		{
			private readonly DataSet _dataSet;

			internal TableList(DataSet dataSet)
			{
				_dataSet = dataSet;
			}

			public DataTablePager this[int index]
			{
				get { return new DataTablePager(_dataSet.Tables[index]); }
			}

			public int Count
			{
				get { return _dataSet.Tables.Count; }
			}
		}
	}

	/// <summary>The rows of one table of a query's result.</summary>
	public class DataTablePager
	{
		private DataTable _table;

		public DataTablePager(DataTable table)
		{
			_table = table;
		}

		/// <summary>The table; a pager that runs its own query fills it on first use.</summary>
		public DataTable Table
		{
			get
			{
				if (_table == null)
				{
					_table = Fill();
				}
				return _table;
			}
		}

		public DataRowCollection Rows
		{
			get { return Table.Rows; }
		}

		protected virtual DataTable Fill()
		{
			return new DataTable();
		}

		/// <summary>
		/// Hands each row to <paramref name="deleteRow"/>, which deletes it and answers true; the rows it deleted leave the
		/// table. It stops at the first row whose deletion throws a <see cref="ResultException"/>.
		/// </summary>
		public int Delete(object state, Func<DataRow, bool> deleteRow)
		{
			int deleted = 0;
			foreach (DataRow row in new System.Collections.ArrayList(Rows))
			{
				try
				{
					if (!deleteRow(row))
					{
						continue;
					}
				}
				catch (ResultException)
				{
					break;
				}
				Rows.Remove(row);
				deleted++;
			}
			return deleted;
		}
	}

	/// <summary>A pager over a query written in parts ("Select …", "From …", "Where …", "Order By …").</summary>
	public class FreeFormPager : DataTablePager
	{
		private readonly string _sql;
		private readonly CDBProvider _provider;

		public FreeFormPager(string selectList, string fromClause, string whereClause, string orderByClause, CDBProvider provider)
			: base(null)
		{
			_sql = String.Join(" ", new string[] { selectList, fromClause, whereClause ?? "", orderByClause ?? "" });
			_provider = provider;
		}

		protected override DataTable Fill()
		{
			DataSet ds = null;
			DataServices.ExecSQL(_provider, _sql, null, ref ds).Assert();
			return ds.Tables[0];
		}
	}
}
