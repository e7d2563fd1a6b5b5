using System;
using Welririx.Core.Data.StmtHandler.SqlBuilder;

namespace Welririx.Core.Data
{
	/// <summary>Makes statement builders for the tables of the components, on one provider.</summary>
	public class SqlBuilderFactory
	{
		private readonly CDBProvider _provider;

		public SqlBuilderFactory(CDBProvider provider)
		{
			_provider = provider;
		}

		/// <summary>An insert builder for the table of the component whose interface is <typeparamref name="T"/>.</summary>
		public ITableInfoSqlBuilder CreateInsertBuilder<T>()
		{
			SchemaTable table = SchemaRegistry.GetByMoniker(ServerApplication.MonikerOf(typeof(T)));
			if (table == null)
			{
				throw new ArgumentException("No table is known for " + typeof(T).FullName);
			}
			return new InsertSqlBuilder(_provider, table);
		}
	}
}
