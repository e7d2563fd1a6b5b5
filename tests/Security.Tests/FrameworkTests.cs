/*
 * Exercises the component framework through the access-control components: adding, loading,
 * updating and deleting rows, lazy loading by key, parent and required-field checks, duplicate
 * refusal, transactions that span components, query by example on collections, row limits, nested
 * OR filters, expression filters on the session log, and joins built from common-id paths.
 * Builders gives every row a unique name so the facts can share one database, and Query reads the
 * tables with raw SQL to check what was actually written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Xunit;

namespace Security.Tests
{
	/// <summary>The rules of the component framework and its query engine, seen through the module's own components.</summary>
	[Collection("Database")]
	public class FrameworkTests
	{
		private const string Family = "Core.AccessControl";

		private static CDBProvider Provider
		{
			get { return ServerApplication.DefaultProvider; }
		}

		/// <summary>The rows a select gives, on the provider given (the default one if none).</summary>
		private static DataTable Query(string sql, object value = null, CDBProvider provider = null)
		{
			DataSet ds = null;
			DBParameterCollection parms = new DBParameterCollection();
			// The value is bound as @v even when the SQL has no @v, as in the sequence query,
			// where it is null.
			parms.Add(new DBParameter("@v", value));
			DataServices.ExecSQL(provider ?? Provider, sql, parms, ref ds).Assert();
			return ds.Tables[0];
		}

		/// <summary>
		/// Scans every entry of the merged Result, because the sought code need not be the first
		/// one.
		/// </summary>
		private static bool HasCode(Result result, long code)
		{
			for (int i = 0; i < result.Count; i++)
			{
				if (result[i].Code == code)
				{
					return true;
				}
			}
			return false;
		}

		private static List<string> Names(System.Collections.IEnumerable items, Func<object, string> name)
		{
			List<string> names = new List<string>();
			foreach (object item in items)
			{
				names.Add(name(item));
			}
			// Ordinal sorting makes comparisons with expected lists independent of load order.
			names.Sort(StringComparer.Ordinal);
			return names;
		}

		private static List<string> ItemNames(IAccessItemCollection items)
		{
			return Names(items, i => ((IAccessItem)i).AccessName);
		}

		private static IAccessItemCollection Items(AccessUser user)
		{
			return ServerApplication.NewComponent<IAccessItemCollection>(user);
		}

		[Fact]
		public void ComponentAddsLoadsUpdatesAndDeletesItsRow()
		{
			AccessUser user = Builders.User();
			IAccessRole role = ServerApplication.NewComponent<IAccessRole>(user);
			role.RoleName = Builders.Unique("r");
			role.Add().Assert();
			// Keys come from zeq_accessroles: after Add the sequence's last_value equals the new
			// RoleKey.
			Assert.True(role.RoleKey > 1);
			Assert.Equal(role.RoleKey, Provider.GetInt(Query("SELECT last_value FROM core_accesscontrol.zeq_accessroles").Rows[0][0]));

			AccessRole loaded = (AccessRole)ServerApplication.NewComponent<IAccessRole>(user);
			loaded.RoleKey = role.RoleKey;
			loaded.LoadByKey().Assert();
			Assert.Equal(role.RoleName, loaded.RoleName);
			loaded.RoleDescription = "changed";
			loaded.Update().Assert();
			Assert.Equal("changed", Query("SELECT roledesc FROM core_accesscontrol.accessroles WHERE rolekey = @v", role.RoleKey).Rows[0][0]);

			loaded.Delete().Assert();
			Assert.Equal(0, Query("SELECT rolekey FROM core_accesscontrol.accessroles WHERE rolekey = @v", role.RoleKey).Rows.Count);
			AccessRole gone = (AccessRole)ServerApplication.NewComponent<IAccessRole>(user);
			gone.RoleKey = role.RoleKey;
			// After Delete, loading the same key reports NoDataFound rather than failing, and
			// IsLoaded stays false.
			Result result = gone.LoadByKey();
			Assert.True(result.IsNoDataFound);
			Assert.False(gone.IsLoaded);
		}

		[Fact]
		public void ComponentWithOnlyItsKeyLoadsOnFirstRead()
		{
			AccessUser user = Builders.User();
			AccessRole role = Builders.Role(user);
			AccessRole lazy = (AccessRole)ServerApplication.NewComponent<IAccessRole>(user);
			lazy.RoleKey = role.RoleKey;
			// Setting only the key loads nothing; the first read of RoleName loads the row. For a
			// key with no row the read gives "" and IsLoaded stays false.
			Assert.False(lazy.IsLoaded);
			Assert.Equal(role.RoleName, lazy.RoleName);
			Assert.True(lazy.IsLoaded);

			AccessRole missing = (AccessRole)ServerApplication.NewComponent<IAccessRole>(user);
			missing.RoleKey = int.MaxValue;
			Assert.Equal("", missing.RoleName);
			Assert.False(missing.IsLoaded);
		}

		[Fact]
		public void ChecksRefuseAMissingParentAndAMissingRequiredField()
		{
			AccessUser user = Builders.User();
			AccessRole absent = (AccessRole)ServerApplication.NewComponent<IAccessRole>(user);
			absent.RoleKey = int.MaxValue;
			RoleUser roleUser = (RoleUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleUser", null, user);
			roleUser.Role = absent;
			roleUser.User = user;
			// The role key has no row, so Add fails with code 2931001 and writes no roleusers row;
			// a user with nothing set likewise fails with 1177002 and writes no zaccusr row.
			Result result = roleUser.Add();
			Assert.True(result.HasFailed);
			Assert.True(HasCode(result, 2931001), result.ToString());
			Assert.Equal(0, Query("SELECT usrkey FROM core_accesscontrol.roleusers WHERE usrkey = @v", user.UserKey).Rows.Count);

			AccessUser nameless = (AccessUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUser");
			result = nameless.Add();
			Assert.True(result.HasFailed);
			Assert.True(HasCode(result, 1177002), result.ToString());
			Assert.Equal(0, Query("SELECT usrkey FROM core_accesscontrol.zaccusr WHERE usrkey = @v", nameless.UserKey).Rows.Count);
		}

		[Fact]
		public void DuplicateItemInOneGroupIsRefused()
		{
			AccessUser user = Builders.User();
			AccessGroup group = Builders.Group(user);
			AccessGroup other = Builders.Group(user);
			AccessItem first = Builders.Item(user, group.AccessGroupKey, "Print");

			AccessItem twin = (AccessItem)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItem", null, user);
			twin.AccessGroup.AccessGroupKey = group.AccessGroupKey;
			twin.AccessName = "Print";
			// A second "Print" in the same group fails with 2001 and leaves one row; the refusal
			// holds with LowAccessVersion "8.0" too, and the setting is restored in finally
			// because SysConfig is shared by every test.
			Result result = twin.Add();
			Assert.True(result.HasFailed);
			Assert.True(HasCode(result, 2001), result.ToString());
			Assert.Single(Query("SELECT accessid FROM core_accesscontrol.accessitems WHERE accessname = 'Print' AND accessgroupkey = @v", group.AccessGroupKey).Rows);

			string low = ServerApplication.SysConfig.LowAccessVersion;
			try
			{
				ServerApplication.SysConfig.LowAccessVersion = "8.0";
				Assert.True(HasCode(twin.Add(), 2001));
			}
			finally
			{
				ServerApplication.SysConfig.LowAccessVersion = low;
			}

			// The same name in another group is allowed, and updating the first item does not
			// count its own row as a duplicate.
			Builders.Item(user, other.AccessGroupKey, "Print");
			first.GroupPermission = false;
			first.Update().Assert();
		}

		[Fact]
		public void FailedInnerStepRollsBackTheWholeOuterTransaction()
		{
			AccessUser user = Builders.User();
			CDBProvider provider = user.UsersDefaultProvider;
			string name = Builders.Unique("r");
			provider.BeginTransaction("outer").Assert();
			try
			{
				Builders.Role(user, name);
				Assert.True(provider.InTransaction);
				RoleUser roleUser = (RoleUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleUser", null, user);
				AccessRole absent = (AccessRole)ServerApplication.NewComponent<IAccessRole>(user);
				absent.RoleKey = int.MaxValue;
				roleUser.Role = absent;
				roleUser.User = user;
				// The failed inner Add rolls back the whole transaction, so InTransaction is
				// already false, the outer Commit still succeeds, and the role added inside is
				// gone.
				Assert.True(roleUser.Add().HasFailed);
				Assert.False(provider.InTransaction);
				provider.Commit("outer").Assert();
			}
			finally
			{
				// Its result is ignored; it only matters when a step threw before the Commit.
				provider.Rollback("outer");
			}
			Assert.Equal(0, Query("SELECT rolekey FROM core_accesscontrol.accessroles WHERE rolename = @v", name).Rows.Count);
		}

		[Fact]
		public void SucceedingInnerCommitLeavesTheOuterTransactionOpen()
		{
			AccessUser user = Builders.User();
			CDBProvider provider = user.UsersDefaultProvider;
			string name = Builders.Unique("r");
			// A separate provider on the same connection string sees only committed rows: none
			// while the outer transaction is open, one after the Commit.
			using (CDBProvider probe = new CDBProvider("probe", Environment.GetEnvironmentVariable(ServerApplication.ConnectionStringVariable)))
			{
				provider.BeginTransaction("outer").Assert();
				try
				{
					Builders.Role(user, name);
					Assert.True(provider.InTransaction);
					Assert.Equal(0, Query("SELECT rolekey FROM core_accesscontrol.accessroles WHERE rolename = @v", name, probe).Rows.Count);
					provider.Commit("outer").Assert();
					Assert.False(provider.InTransaction);
				}
				finally
				{
					provider.Rollback("outer");
				}
				Assert.Single(Query("SELECT rolekey FROM core_accesscontrol.accessroles WHERE rolename = @v", name, probe).Rows);
			}
		}

		[Fact]
		public void CollectionLoadsByExampleFromTheSetColumnsOnly()
		{
			AccessUser user = Builders.User();
			AccessGroup group = Builders.Group(user);
			Builders.Item(user, group.AccessGroupKey, "a");
			Builders.Item(user, group.AccessGroupKey, "b");

			IAccessItemCollection items = Items(user);
			items.AccessGroup = group.AccessGroupKey;
			// Only properties that were set filter the load; GroupPermission false leaves out the
			// permission item Builders.Group adds, so only a and b come back.
			items.GroupPermission = false;
			items.Load().Assert();
			Assert.Equal(new List<string> { "a", "b" }, ItemNames(items));

			AccessGroup hidden = (AccessGroup)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroup", null, user);
			hidden.AccessGroupName = Builders.Unique("g");
			hidden.AccessGroupParent.AccessGroupKey = group.AccessGroupKey;
			// A group with Display false and a group whose sourcegrpkey names another group both
			// still load by parent; sourcegrpkey is written with raw SQL.
			hidden.Display = false;
			hidden.Add().Assert();
			AccessGroup cloned = Builders.Group(user, group.AccessGroupKey);
			DataServices.ExecSQLNonSelect(Provider, "UPDATE core_accesscontrol.accessgroups SET sourcegrpkey = " + hidden.AccessGroupKey
				+ " WHERE groupkey = " + cloned.AccessGroupKey, null).Assert();
			IAccessGroupCollection groups = ServerApplication.NewComponent<IAccessGroupCollection>(user);
			groups.AccessGroupParent = group.AccessGroupKey;
			groups.Load().Assert();
			List<string> expected = new List<string> { hidden.AccessGroupName, cloned.AccessGroupName };
			expected.Sort(StringComparer.Ordinal);
			Assert.Equal(expected, Names(groups, g => ((IAccessGroup)g).AccessGroupName));

			AccessGroup empty = Builders.Group(user);
			items = Items(user);
			items.AccessGroup = empty.AccessGroupKey;
			items.GroupPermission = false;
			// The new group holds only its permission item, which the filter leaves out, so Load
			// succeeds with NoDataFound and an empty collection.
			Result result = items.Load();
			Assert.True(result.IsSuccess);
			Assert.True(result.IsNoDataFound);
			Assert.Empty(items);
		}

		[Fact]
		public void CollectionMaxRecordsLimitsTheRows()
		{
			AccessUser user = Builders.User();
			AccessGroup group = Builders.Group(user);
			Builders.Item(user, group.AccessGroupKey);
			Builders.Item(user, group.AccessGroupKey);

			AccessItemCollection items = (AccessItemCollection)Items(user);
			items.AccessGroup = group.AccessGroupKey;
			// The group holds two items plus its permission item: MaxRecords 2 gives 2 rows, and 0
			// lifts the limit to give all 3.
			items.MaxRecords = 2;
			items.Load().Assert();
			Assert.Equal(2, items.Count);
			items.MaxRecords = 0;
			items.Load().Assert();
			Assert.Equal(3, items.Count);
		}

		[Fact]
		public void CollectionLoadsWithANestedOrGroup()
		{
			AccessUser user = Builders.User();
			AccessGroup group = Builders.Group(user);
			AccessGroup other = Builders.Group(user);
			Builders.Item(user, group.AccessGroupKey, "a");
			Builders.Item(user, group.AccessGroupKey, "b");
			Builders.Item(user, group.AccessGroupKey, "c");
			Builders.Item(user, other.AccessGroupKey, "b");

			DBOperativeCollection names = new DBOperativeCollection();
			names.Add(new IDOperativeByCommonID(Family, "AccessItem.AccessName", ComparisonOperator.EQ, "a"));
			names.Add(new IDOperativeByCommonID(Family, "AccessItem.AccessName", ComparisonOperator.EQ, "b"));
			// The filter reads group key = group AND (name = a OR name = b): the nest joins its
			// terms with Or and itself to the prior term with And, so c and the other group's b
			// are left out.
			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOperativeByCommonID(Family, "AccessItem.AccessGroup.AccessGroupKey", ComparisonOperator.EQ, group.AccessGroupKey));
			where.Add(new IDOpNestCollection(names, Concatinator.Or, Concatinator.And));
			IAccessItemCollection items = Items(user);
			items.Load(where).Assert();
			Assert.Equal(new List<string> { "a", "b" }, ItemNames(items));
			foreach (AccessItem item in items)
			{
				Assert.Equal(group.AccessGroupKey, item.GroupKey);
			}
		}

		[Fact]
		public void SystemUserLogCollectionLoadsByExpression()
		{
			AccessUser user = Builders.User();
			AccessUser other = Builders.User();
			string session = Builders.Unique("s");
			// Three rows: the user's valid session, an invalid one with another id, and the other
			// user's row with the same id, so each filter below matches exactly one.
			AddSession(user, user.UserName, session, true);
			AddSession(user, user.UserName, session + "x", false);
			AddSession(user, other.UserName, session, true);

			ISystemUserLogCollection logs = ServerApplication.NewComponent<ISystemUserLogCollection>(user);
			logs.Load<ISystemUserLog>(ul => ul.UserName == user.UserName && ul.SessionID == session).Assert();
			Assert.Single(logs);
			Assert.True(((ISystemUserLog)logs[0]).IsValidSession);

			logs = ServerApplication.NewComponent<ISystemUserLogCollection>(user);
			// True is stored as "Y", so only the valid row matches; != is not an allowed term, so
			// the third load fails with 28011 before any query runs.
			logs.Load<ISystemUserLog>(ul => ul.UserName == user.UserName && ul.IsValidSession == true).Assert();
			Assert.Single(logs);
			Assert.Equal(session, ((ISystemUserLog)logs[0]).SessionID);

			logs = ServerApplication.NewComponent<ISystemUserLogCollection>(user);
			Result result = logs.Load<ISystemUserLog>(ul => ul.UserName != user.UserName);
			Assert.True(result.HasFailed);
			Assert.Equal(28011, result.Code);
		}

		private static void AddSession(AccessUser user, string userName, string session, bool valid)
		{
			ISystemUserLog log = ServerApplication.NewComponent<ISystemUserLog>(user);
			log.UserName = userName;
			log.SessionID = session;
			log.WindowsName = "w";
			log.IsValidSession = valid;
			log.Add().Assert();
		}

		[Fact]
		public void QueryByCommonIdJoinsAlongThePath()
		{
			AccessUser user = Builders.User();
			AccessGroup group = Builders.Group(user);
			AccessItem a = Builders.Item(user, group.AccessGroupKey, "a");
			AccessItem b = Builders.Item(user, group.AccessGroupKey, "b");
			AccessItem c = Builders.Item(user, group.AccessGroupKey, "c");
			AccessRole role = Builders.Role(user);
			AccessRole otherRole = Builders.Role(user);
			Builders.Grant(user, role, a.AccessId, b.AccessId);
			Builders.Grant(user, otherRole, c.AccessId);

			SchemaLoader loader = ServerApplication.GetSchemaLoader(Provider);
			CDBSchema schema = null;
			// The path joins each right to its item and the item's group, and RoleRight.Role adds
			// the role; rows come back under column names such as ACCESSNAME, not common ids.
			// Filtering on the role's key gives a and b, while c, granted to the other role, is
			// left out.
			loader.GenerateSchemaByCommonID(Family, "RoleRight.AccessId.AccessGroup", ref schema).Assert();
			loader.AddToSchemaByCommonID(Family, "RoleRight.Role", ref schema).Assert();
			DataSource source = new DataSource();
			source.Init(schema, Provider).Assert();
			DBOperativeCollection select = new DBOperativeCollection();
			select.Add(new IDOperativeByCommonID(Family, "RoleRight.AccessId.AccessName"));
			select.Add(new IDOperativeByCommonID(Family, "RoleRight.AccessId.AccessGroup.AccessGroupName"));
			select.Add(new IDOperativeByCommonID(Family, "RoleRight.Role.RoleName"));
			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOperativeByCommonID(Family, "RoleRight.Role.RoleKey", ComparisonOperator.EQ, role.RoleKey));
			DataSet ds;
			source.Select_AsSingleTable(select, where, out ds).Assert();
			List<string> rows = new List<string>();
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				rows.Add(row["ACCESSNAME"] + "/" + row["GROUPNAME"] + "/" + row["ROLENAME"]);
			}
			rows.Sort(StringComparer.Ordinal);
			Assert.Equal(new List<string> { "a/" + group.AccessGroupName + "/" + role.RoleName, "b/" + group.AccessGroupName + "/" + role.RoleName }, rows);

			schema = null;
			// A path element that matches no common id fails schema generation with code 2940.
			Result result = loader.GenerateSchemaByCommonID(Family, "RoleRight.NoSuchColumn", ref schema);
			Assert.True(result.HasFailed);
			Assert.Equal(2940, result.Code);
		}
	}
}
