/*
 * Checks the data foundation that the access-control module rests on, straight against the test
 * database through the default provider. Two helpers insert and count accessroles rows by name,
 * and the facts then pin nested transactions, the shape of ExecSQL results, bad SQL,
 * case-insensitive dialect comparisons, engine readers and scalars, and Result merging. The role
 * names are fixed, so counts of 1 and 0 rely on the fixture building a fresh database each run.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Data.Engine;
using Xunit;

namespace Security.Tests
{
	/// <summary>The rules of the foundation that the module rests on: results, SQL, parameters, nested transactions.</summary>
	[Collection("Database")]
	public class FoundationTests
	{
		private static CDBProvider Provider
		{
			get { return ServerApplication.DefaultProvider; }
		}

		private static int CountRoles(string name)
		{
			DataSet ds = null;
			DBParameterCollection parms = new DBParameterCollection();
			// The parameter is named by the dialect, so the same SQL text works on any provider.
			parms.Add(new DBParameter(Provider.Dialect.CreateParameterName("name"), name));
			DataServices.ExecSQL(Provider, "SELECT * FROM core_accesscontrol.accessroles WHERE rolename = " + Provider.Dialect.CreateParameterName("name"), parms, ref ds).Assert();
			return ds.Tables[0].Rows.Count;
		}

		private static void InsertRole(string name)
		{
			DBParameterCollection parms = new DBParameterCollection();
			// The literal "@name" is accepted as well as dialect-made names; the key comes from
			// the zeq_accessroles sequence.
			parms.Add(new DBParameter("@name", name));
			DataServices.ExecSQLNonSelect(Provider, "INSERT INTO core_accesscontrol.accessroles (rolekey, rolename) VALUES (nextval('core_accesscontrol.zeq_accessroles'), @name)", parms).Assert();
		}

		[Fact]
		public void NestedTransactionCommitsOnlyAtTheOutermostCommit()
		{
			Provider.BeginTransaction("outer").Assert();
			InsertRole("nest-a");
			Provider.BeginTransaction("inner").Assert();
			InsertRole("nest-b");
			// The inner Commit closes only its own level: InTransaction stays true until the outer
			// Commit, and only then are both rows counted.
			Provider.Commit("inner").Assert();
			Assert.True(Provider.InTransaction);
			Provider.Commit("outer").Assert();
			Assert.False(Provider.InTransaction);
			Assert.Equal(1, CountRoles("nest-a"));
			Assert.Equal(1, CountRoles("nest-b"));
		}

		[Fact]
		public void RollbackUndoesTheWholeTransaction()
		{
			Provider.BeginTransaction("outer").Assert();
			InsertRole("undo-a");
			Provider.BeginTransaction("inner").Assert();
			InsertRole("undo-b");
			// Rolling back the inner level undoes the outer level's row too, yet the later outer
			// Commit still reports success.
			Provider.Rollback("inner").Assert();
			Provider.Commit("outer").Assert();
			Assert.Equal(0, CountRoles("undo-a"));
			Assert.Equal(0, CountRoles("undo-b"));
		}

		[Fact]
		public void ExecSqlNamesItsTableTable1AndFindsNoData()
		{
			DataSet ds = null;
			// With no matching row ExecSQL still succeeds, flags NoDataFound and fills a table
			// named Table1; the same ds is then refilled by ref.
			Result result = DataServices.ExecSQL(Provider, "SELECT groupkey FROM core_accesscontrol.accessgroups WHERE groupkey = -5", null, ref ds);
			Assert.True(result.IsSuccess);
			Assert.True(result.IsNoDataFound);
			Assert.Equal("Table1", ds.Tables[0].TableName);
			Assert.NotNull(ds.Tables["Table1"]);

			result = DataServices.ExecSQL(Provider, "SELECT groupkey FROM core_accesscontrol.accessgroups WHERE groupkey = 999", null, ref ds);
			Assert.False(result.IsNoDataFound);
			Assert.Equal(999, Provider.GetInt(ds.Tables["Table1"].Rows[0][0]));
		}

		[Fact]
		public void BadSqlFailsWithAnException()
		{
			// Bad SQL comes back as a failed Result with Exception severity, not as a thrown
			// exception; only Assert throws.
			Result result = DataServices.ExecSQLNonSelect(Provider, "UPDATE core_accesscontrol.nosuchtable SET x = 1", null);
			Assert.True(result.HasFailed);
			Assert.Equal(ResultSeverity.Exception, result[0].Severity);
			Assert.Throws<ResultException>(() => result.Assert());
		}

		[Fact]
		public void DialectParametersAndUpperExpressionsMatchWithoutCase()
		{
			// Stored in mixed case, the row is found from the lower-case value by the UPPER
			// comparison; the NE form then finds nothing, because the only Dialect row equals the
			// value once case is ignored.
			InsertRole("Dialect-Role");
			string parm = Provider.Dialect.CreateParameterName("name");
			DBParameterCollection parms = new DBParameterCollection();
			parms.Add(new DBParameter(parm, "dialect-role"));
			DataSet ds = null;
			DataServices.ExecSQL(Provider, "SELECT rolekey FROM core_accesscontrol.accessroles WHERE "
				+ Provider.Dialect.RenderUpperExpression("rolename", parm), parms, ref ds).Assert();
			Assert.Equal(1, ds.Tables[0].Rows.Count);

			DataServices.ExecSQL(Provider, "SELECT rolekey FROM core_accesscontrol.accessroles WHERE "
				+ Provider.Dialect.RenderUpperExpression("rolename", ComparisonOperator.NE, parm) + " AND rolename LIKE 'Dialect%'", parms, ref ds);
			Assert.Equal(0, ds.Tables[0].Rows.Count);
		}

		[Fact]
		public void EngineReaderStaysReadableAfterDisposeAndScalarGivesDbNull()
		{
			IDataEngine engine;
			DataFactory.GetInstance().GetEngine(Provider, out engine).Assert();
			IDataReader reader = null;
			engine.CreateDataReader("SELECT groupkey FROM core_accesscontrol.accessgroups WHERE groupkey = 999", ref reader).Assert();
			// The reader was made before the engine was disposed and still reads afterwards, so
			// the caller must close it.
			engine.Dispose();
			Assert.True(reader.Read());
			Assert.Equal(999, Converter.ConvertToInt32(reader.GetValue(0)));
			reader.Close();

			DataFactory.GetInstance().GetEngine(Provider, out engine).Assert();
			object value;
			// MAX over no rows gives DBNull, which GetInt maps to 0.
			engine.ExecuteScalar(new DBStmtAndAll("SELECT MAX(accessid) FROM core_accesscontrol.accessitems WHERE accessid < -1"), out value).Assert();
			Assert.Equal(DBNull.Value, value);
			Assert.Equal(0, Provider.GetInt(value));
		}

		[Fact]
		public void MergedResultsFailWhenEitherFailsAndLeaveSuccessAlone()
		{
			Result error = new Result(1, ResultSeverity.Error, "bad");
			Assert.True((Result.Success + error).HasFailed);
			Assert.True((error + Result.NoDataFound).HasFailed);
			// A failing entry makes a merge fail on either side, while adding a Warning keeps
			// success.
			Assert.True(Result.Success.Add(new Result(2, ResultSeverity.Warning, "warn")).IsSuccess);

			// Result.Success is shared: after these merges it still reports success with DEF_OK,
			// success ends with NoDataFound's code, and NoDataFound merged with the error takes
			// the error's code 1.
			Result success = Result.Success;
			success.Add(error);
			success += Result.NoDataFound;
			Assert.True(Result.Success.IsSuccess);
			Assert.False(Result.Success.IsNoDataFound);
			Assert.Equal(Result.DEF_OK, Result.Success[0].Code);
			Assert.True(Result.NoDataFound.IsSuccess);
			Assert.Equal(Result.NoDataFound.Code, success.Code);
			Assert.Equal(1, (Result.NoDataFound + error).Code);
		}
	}
}
