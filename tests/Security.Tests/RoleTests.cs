/*
 * Exercises roles, role rights, role users and sub-roles against the shared default provider. Each
 * test builds its own users, groups, items and roles through the Builders helpers, so no test
 * depends on rows made by another. Components come from ServerApplication.NewComponent through
 * New<T>. Results are checked in two ways: through the component API, and by reading the
 * access-control tables directly with Query. Rights gives a sorted list of a role's grants, and
 * most assertions compare against that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Data.Paging;
using Xunit;

namespace Security.Tests
{
	/// <summary>Roles, role rights, role users and sub-roles, end to end on the real database.</summary>
	[Collection("Database")]
	public class RoleTests
	{
		/// <summary>
		/// Read on every access instead of being kept in a field, so it always reflects whatever
		/// DefaultProvider the server currently holds.
		/// </summary>
		private static CDBProvider Provider
		{
			get { return ServerApplication.DefaultProvider; }
		}

		/// <summary>The rows of a query, once every operation before it has ended its transaction.</summary>
		private static DataTable Query(string sql)
		{
			// If the provider is still inside a transaction, an earlier step left its work
			// uncommitted, and its rows might be missing or might later roll back. The test fails
			// here instead of asserting on them.
			Assert.False(Provider.InTransaction);
			DataSet ds = null;
			// ds starts null and is filled through the ref parameter; Tables[0] holds the rows of
			// the single SELECT.
			DataServices.ExecSQL(Provider, sql, null, ref ds).Assert();
			return ds.Tables[0];
		}

		private static void Exec(string sql)
		{
			// Takes no parameter collection, so callers build the statement from integer keys
			// only.
			DataServices.ExecSQLNonSelect(Provider, sql, null).Assert();
		}

		/// <summary>The access ids a role grants, in order.</summary>
		private static List<int> Rights(int roleKey)
		{
			// The key is an int, so concatenating it cannot change the shape of the statement.
			// Comparisons against items.ToList() rely on ORDER BY accessid and on the test's item
			// ids already being in ascending order.
			return Query("SELECT accessid FROM core_accesscontrol.rolerights WHERE rolekey = " + roleKey + " ORDER BY accessid")
				.Rows.Cast<DataRow>().Select(r => Provider.GetInt(r[0])).ToList();
		}

		private static T New<T>(AccessUser user)
		{
			// The type name is the namespace plus the simple name of T, so T must be a type of the
			// AccessControl namespace. For example, New<RoleRight> builds a name ending in
			// .AccessControl.RoleRight, created for the given acting user.
			return (T)ServerApplication.NewComponent("Welririx.Core.AccessControl." + typeof(T).Name, null, user);
		}

		/// <summary>A user, a group and as many items of it as asked.</summary>
		private static AccessUser Setup(int itemCount, out AccessGroup group, out int[] items)
		{
			// One user creates the group and every item, and that user is returned so callers act
			// as the owner of all of them.
			AccessUser user = Builders.User();
			group = Builders.Group(user);
			items = new int[itemCount];
			// An itemCount of zero leaves items as an empty array and creates no item.
			for (int i = 0; i < itemCount; i++)
			{
				// Only the access ids are kept, because grants and the Rights query both work on
				// ids.
				items[i] = Builders.Item(user, group.AccessGroupKey).AccessId;
			}
			return user;
		}

		private static DBOperativeCollection WhereRole(string path, int roleKey)
		{
			// Builds a filter with one condition: the value at the property path equals roleKey.
			// Despite the method's name, callers also pass an access id with the
			// RoleRight.AccessId.AccessId path.
			DBOperativeCollection where = new DBOperativeCollection();
			where.Add(new IDOperativeByCommonID("Core.AccessControl", path, ComparisonOperator.EQ, roleKey));
			return where;
		}

		[Fact]
		public void AccessRoleAddUpdateDelete()
		{
			AccessUser user = Builders.User();
			AccessRole role = New<AccessRole>(user);
			role.RoleName = Builders.Unique("r");
			role.Add().Assert();
			// Add assigns the key; the test requires it to be above 1 and then finds the row under
			// that key.
			Assert.True(role.RoleKey > 1);
			Assert.Equal(role.RoleName, Query("SELECT rolename FROM core_accesscontrol.accessroles WHERE rolekey = " + role.RoleKey).Rows[0][0]);

			role.RoleDescription = "clerks";
			role.Update().Assert();
			Assert.Equal("clerks", Query("SELECT roledesc FROM core_accesscontrol.accessroles WHERE rolekey = " + role.RoleKey).Rows[0][0]);

			// its rights, its users and its sub-roles go with it
			AccessGroup group;
			int[] items;
			AccessUser member = Setup(1, out group, out items);
			Builders.Grant(user, role, items[0]);
			Builders.Member(user, role, member);
			// The fresh role is attached as a child of role, so deleting role must also remove the
			// subroles row whose parent is role.
			SubRole sub = New<SubRole>(user);
			sub.Role = Builders.Role(user);
			sub.RoleParent = role;
			sub.Add().Assert();
			RoleRightCollection rights = New<RoleRightCollection>(user);
			Result res = Result.Success;
			// Before the delete, member reaches items[0] only through role, so the same check must
			// flip to false once role is gone.
			Assert.True(rights.HaveRoleRights(Provider, member.UserKey, items[0], ref res));

			role.Delete().Assert();
			Assert.Equal(0, Query("SELECT rolekey FROM core_accesscontrol.accessroles WHERE rolekey = " + role.RoleKey).Rows.Count);
			// Each string ends in the key column of its table, so the query reads, for example,
			// SELECT 1 FROM core_accesscontrol.subroles WHERE parent = <role key>.
			foreach (string table in new[] { "rolerights WHERE rolekey", "roleusers WHERE rolekey", "subroles WHERE parent" })
			{
				Assert.Empty(Query("SELECT 1 FROM core_accesscontrol." + table + " = " + role.RoleKey).Rows);
			}
			Assert.False(rights.HaveRoleRights(Provider, member.UserKey, items[0], ref res));

			// This role's key was never set by an Add, so Update must fail with the code checked
			// below instead of writing a row.
			AccessRole never = New<AccessRole>(user);
			never.RoleName = "never added";
			Result result = never.Update();
			Assert.True(result.HasFailed);
			Assert.Equal(2930000, result[0].Code);
		}

		[Fact]
		public void DeleteRoleRightsRemovesOnlyThatRolesRights()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(2, out group, out items);
			AccessRole role = Builders.Role(user);
			AccessRole other = Builders.Role(user);
			Builders.Grant(user, role, items);
			// other shares items[0], so the delete must be limited to role's key and leave other's
			// grant in place.
			Builders.Grant(user, other, items[0]);

			role.DeleteRoleRights().Assert();
			Assert.Empty(Rights(role.RoleKey));
			Assert.Equal(new List<int> { items[0] }, Rights(other.RoleKey));

			// A role with only RoleKey assigned, never loaded, makes DeleteRoleRights throw
			// ArgumentException. The Single check then shows that other's grant survived the
			// attempt.
			AccessRole unloaded = New<AccessRole>(user);
			unloaded.RoleKey = other.RoleKey;
			Assert.Throws<ArgumentException>(() => unloaded.DeleteRoleRights());
			Assert.Single(Rights(other.RoleKey));
		}

		[Fact]
		public void CloneToExistingReplacesTheTargetsRights()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(3, out group, out items);
			AccessRole source = Builders.Role(user);
			AccessRole target = Builders.Role(user);
			Builders.Grant(user, source, items[0], items[1]);
			// target starts with items[2] only. After the clone it holds exactly source's two
			// items, so its old grant was replaced instead of merged.
			Builders.Grant(user, target, items[2]);

			source.CloneToExisting(target).Assert();
			Assert.Equal(new List<int> { items[0], items[1] }, Rights(target.RoleKey));
			Assert.Equal(new List<int> { items[0], items[1] }, Rights(source.RoleKey));

			// A target that was never loaded is refused with ArgumentException.
			AccessRole unloaded = New<AccessRole>(user);
			unloaded.RoleKey = target.RoleKey;
			Assert.Throws<ArgumentException>(() => source.CloneToExisting(unloaded));
		}

		[Fact]
		public void GetRoleDifferencesListsTheItemsInOneRoleOnly()
		{
			AccessUser user = Builders.User();
			AccessGroup top = Builders.Group(user);
			AccessGroup group = Builders.Group(user, top.AccessGroupKey);
			// first ends up holding items 0, 1 and newer; second holds items 1 and 2.
			int[] items = Enumerable.Range(0, 3).Select(i => Builders.Item(user, group.AccessGroupKey).AccessId).ToArray();
			AccessItem newer = Builders.Item(user, group.AccessGroupKey);
			// newer's low version of 9.0 lies above the 8.0 set below. The expected rows leave it
			// out even though only first holds it, so the configured version range filters the
			// difference.
			newer.LowVersion = "9.0";
			newer.Update().Assert();
			AccessRole first = Builders.Role(user);
			AccessRole second = Builders.Role(user);
			Builders.Grant(user, first, items[0], items[1], newer.AccessId);
			Builders.Grant(user, second, items[1], items[2]);

			// The global setting is saved and then restored in finally, so later tests see the
			// value they started with.
			string low = ServerApplication.SysConfig.LowAccessVersion;
			ServerApplication.SysConfig.LowAccessVersion = "8.0";
			try
			{
				DataTablePager pager;
				first.GetRoleDifferences(second, out pager).Assert();
				// Each row becomes 'id|path|InRole1|InRole2' and both lists are sorted, so the
				// pager's row order does not matter. For example, items[0], held by first only,
				// gives id|top/group|Y|N, while items[1], held by both, does not appear.
				List<string> rows = pager.Rows.Cast<DataRow>().Select(r => String.Join("|", Provider.GetInt(r["AccessId"]),
					r["ParentGroupPath"], r["InRole1"], r["InRole2"])).OrderBy(s => s).ToList();
				// ParentGroupPath joins the group names from the top down with '/'.
				string path = top.AccessGroupName + "/" + group.AccessGroupName;
				List<string> expected = new List<string> { items[0] + "|" + path + "|Y|N", items[2] + "|" + path + "|N|Y" };
				Assert.Equal(expected.OrderBy(s => s).ToList(), rows);
			}
			finally
			{
				ServerApplication.SysConfig.LowAccessVersion = low;
			}
		}

		[Fact]
		public void AddRoleRightsInsertsEveryRight()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(3, out group, out items);
			AccessRole role = Builders.Role(user);
			RoleRight right = New<RoleRight>(user);

			// This overload takes the provider and the role key directly. ArrayList(items) holds
			// each id boxed as an int.
			right.AddRoleRights(user.UsersDefaultProvider, role.RoleKey, new ArrayList(items)).Assert();
			Assert.Equal(items.ToList(), Rights(role.RoleKey));
			DataTable rows = Query("SELECT addby, adddttm FROM core_accesscontrol.rolerights WHERE rolekey = " + role.RoleKey);
			// Every inserted row records the acting user's name and a non-null add time.
			Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(user.UserName, r["addby"]));
			Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.NotEqual(DBNull.Value, r["adddttm"]));
			// a role that does not exist gets no rights
			Assert.True(right.AddRoleRights(user.UsersDefaultProvider, 987654, new ArrayList(items)).HasFailed);
			// After the failure, no row exists for that key, so nothing was inserted before the
			// call failed.
			Assert.Empty(Rights(987654));

			AccessRole empty = Builders.Role(user);
			// A list holding only null is refused with the code checked next, and the role is left
			// with no rights at all.
			Result result = right.AddRoleRights(user.UsersDefaultProvider, empty.RoleKey, new ArrayList { null });
			Assert.Equal(2003, result[0].Code);
			Assert.Empty(Rights(empty.RoleKey));
		}

		[Fact]
		public void AddRoleRightsOfAnItemCollection()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(2, out group, out items);
			AccessRole role = Builders.Role(user);
			AccessItemCollection collection = New<AccessItemCollection>(user);
			collection.AccessGroup = group.AccessGroupKey;
			// Loading by group fills the collection with that group's items, which include the two
			// made by Setup.
			collection.Load().Assert();

			// This overload grants every loaded item of the collection to the role object.
			// expected is sorted to match the ORDER BY used in Rights.
			New<RoleRight>(user).AddRoleRights(role, collection).Assert();
			List<int> expected = collection.Cast<AccessItem>().Select(i => i.AccessId).OrderBy(i => i).ToList();
			Assert.True(expected.Count >= 2);
			Assert.Equal(expected, Rights(role.RoleKey));
		}

		[Fact]
		public void HaveRoleRightsOnlyThroughTheUsersRoles()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(2, out group, out items);
			AccessUser outsider = Builders.User();
			AccessRole role = Builders.Role(user);
			Builders.Grant(user, role, items[0]);
			// user joins its own role, so items[0] is reachable only through that membership.
			Builders.Member(user, role, user);
			RoleRightCollection rights = New<RoleRightCollection>(user);

			Result res = Result.Success;
			Assert.True(rights.HaveRoleRights(Provider, user.UserKey, items[0], ref res));
			Assert.False(rights.HaveRoleRights(Provider, user.UserKey, items[1], ref res));
			// outsider belongs to no role, so it is refused even for the granted item.
			Assert.False(rights.HaveRoleRights(Provider, outsider.UserKey, items[0], ref res));
			// A false answer is not an error; res stays successful after all three checks.
			Assert.True(res.IsSuccess);
		}

		[Fact]
		public void GetRoleRightsLoadsTheMatchingRights()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(2, out group, out items);
			AccessRole role = Builders.Role(user);
			Builders.Grant(user, role, items);
			// A second role also holds items[0], so the filter on role key must exclude that row.
			Builders.Grant(user, Builders.Role(user), items[0]);

			RoleRightCollection rights = New<RoleRightCollection>(user);
			rights.GetRoleRights(Provider, WhereRole("RoleRight.Role.RoleKey", role.RoleKey)).Assert();
			// Each loaded RoleRight holds its item in AccessId, and that item's own AccessId is
			// the int id.
			Assert.Equal(items.ToList(), rights.Cast<RoleRight>().Select(r => r.AccessId.AccessId).OrderBy(i => i).ToList());
			Assert.All(rights.Cast<RoleRight>(), r => Assert.Equal(role.RoleKey, r.Role.RoleKey));

			// A role with no rights gives IsNoDataFound on the Result, not a plain success.
			Result result = New<RoleRightCollection>(user).GetRoleRights(Provider, WhereRole("RoleRight.Role.RoleKey", Builders.Role(user).RoleKey));
			Assert.True(result.IsNoDataFound);
		}

		[Fact]
		public void GetRoleRightsIntoAHashtable()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(2, out group, out items);
			AccessRole role = Builders.Role(user);
			AccessRole other = Builders.Role(user);
			Builders.Grant(user, role, items);
			Builders.Grant(user, other, items[0]);
			RoleRightCollection rights = New<RoleRightCollection>(user);

			Hashtable byWhere;
			// The hashtable is keyed by access id; filtering by role gives both of role's items.
			rights.GetRoleRights(Provider, WhereRole("RoleRight.Role.RoleKey", role.RoleKey), out byWhere).Assert();
			Assert.Equal(items.ToList(), byWhere.Keys.Cast<int>().OrderBy(i => i).ToList());

			Hashtable byItem;
			// Filtering by item gives items[0] once, although both role and other hold it, because
			// Hashtable keys are unique.
			rights.GetRoleRights(Provider, WhereRole("RoleRight.AccessId.AccessId", items[0]), out byItem).Assert();
			Assert.Equal(new[] { items[0] }, byItem.Keys.Cast<int>().ToArray());

			Hashtable byKey;
			// The overload that takes a plain role key yields the same keys as the filter on role.
			rights.GetRoleRights(Provider, role.RoleKey, out byKey).Assert();
			Assert.Equal(items.ToList(), byKey.Keys.Cast<int>().OrderBy(i => i).ToList());

			AccessRole empty = Builders.Role(user);
			Assert.True(rights.GetRoleRights(Provider, WhereRole("RoleRight.Role.RoleKey", empty.RoleKey), out byWhere).IsNoDataFound);
			// With no rights, both overloads report no data, and the key overload still hands back
			// a table that is empty and not null.
			Assert.True(rights.GetRoleRights(Provider, empty.RoleKey, out byKey).IsNoDataFound);
			Assert.Empty(byKey);
		}

		[Fact]
		public void DeleteRoleRightsOfACollectionDeletesTheMatchingRows()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(2, out group, out items);
			AccessRole role = Builders.Role(user);
			AccessRole other = Builders.Role(user);
			Builders.Grant(user, role, items);
			// Both roles hold the same items, so only the filter tells their rows apart.
			Builders.Grant(user, other, items);
			RoleRightCollection rights = New<RoleRightCollection>(user);

			rights.DeleteRoleRights(Provider, WhereRole("RoleRight.Role.RoleKey", role.RoleKey)).Assert();
			Assert.Empty(Rights(role.RoleKey));
			Assert.Equal(items.ToList(), Rights(other.RoleKey));
			// A second delete, with no rows left to match, reports IsNoDataFound.
			Assert.True(rights.DeleteRoleRights(Provider, WhereRole("RoleRight.Role.RoleKey", role.RoleKey)).IsNoDataFound);
		}

		[Fact]
		public void RoleUserAddAndDelete()
		{
			AccessUser user = Builders.User();
			AccessRole role = Builders.Role(user);
			RoleUser member = Builders.Member(user, role, user);
			string sql = "SELECT usrkey FROM core_accesscontrol.roleusers WHERE rolekey = " + role.RoleKey;
			// The roleusers row links the role's key to the member's user key.
			Assert.Equal(user.UserKey, Provider.GetInt(Query(sql).Rows[0][0]));

			member.Delete().Assert();
			Assert.Equal(0, Query(sql).Rows.Count);

			AccessRole missing = New<AccessRole>(user);
			// The test treats role.RoleKey + 100000 as a key with no role behind it. Add must fail
			// with the asserted code and leave no row under that key.
			missing.RoleKey = role.RoleKey + 100000;
			RoleUser stray = New<RoleUser>(user);
			stray.Role = missing;
			stray.User = user;
			Result result = stray.Add();
			Assert.True(result.HasFailed);
			Assert.Equal(2931001, result[0].Code);
			Assert.Equal(0, Query("SELECT usrkey FROM core_accesscontrol.roleusers WHERE rolekey = " + missing.RoleKey).Rows.Count);
		}

		[Fact]
		public void GetEmployeeNamesByRoleListsEveryUserOfTheRole()
		{
			AccessUser user = Builders.User();
			AccessUser clerk = Builders.User();
			AccessRole role = Builders.Role(user);
			// The derived key is used for the identity, the contact and the employee id, so the
			// rows belong to this run's clerk.
			int key = 500000 + clerk.UserKey;
			// Identity and contact rows are written straight to the tables, because the employee
			// component takes only a contact key.
			Exec("INSERT INTO resources.identity (identitykey, namefirst, namelast) VALUES (" + key + ", 'Ada', 'Byron')");
			Exec("INSERT INTO resources.contact (contactkey, identitykey) VALUES (" + key + ", " + key + ")");
			Welririx.Resources.Employee employee = (Welririx.Resources.Employee)ServerApplication.NewComponent("Welririx.Resources.Employee", null, user);
			employee.EmployeeID = "E" + key;
			employee.ContactKey = key;
			employee.Add().Assert();
			// Linking the employee to the clerk and saving the clerk is what lets the first and
			// last names come back with that user.
			clerk.Employee = employee;
			clerk.Update().Assert();
			Builders.Member(user, role, clerk);
			// user joins the role with no employee, so its first and last names come back empty,
			// giving 'key|name||'.
			Builders.Member(user, role, user);
			// The clerk also belongs to another role; the filter must not add a row for that
			// membership.
			Builders.Member(user, Builders.Role(user), clerk);

			ArrayList names;
			New<RoleUserCollection>(user).GetEmployeeNamesByRole(Provider, WhereRole("RoleUser.Role.RoleKey", role.RoleKey), out names).Assert();
			// Each EmployeeNames is flattened to key|name|first|last and then sorted, so the
			// comparison ignores order.
			List<string> rows = names.Cast<EmployeeNames>().Select(n => n.UserKey + "|" + n.UserName + "|" + n.FirstName + "|" + n.LastName)
				.OrderBy(s => s).ToList();
			List<string> expected = new List<string>
			{
				clerk.UserKey + "|" + clerk.UserName + "|Ada|Byron",
				user.UserKey + "|" + user.UserName + "||"
			};
			Assert.Equal(expected.OrderBy(s => s).ToList(), rows);
		}

		[Fact]
		public void IsEndRoleWhileTheRoleHasUsersOrRights()
		{
			AccessGroup group;
			int[] items;
			AccessUser user = Setup(1, out group, out items);
			AccessRole withUser = Builders.Role(user);
			AccessRole withRight = Builders.Role(user);
			AccessRole bare = Builders.Role(user);
			Builders.Member(user, withUser, user);
			Builders.Grant(user, withRight, items[0]);
			RoleUserCollection users = New<RoleUserCollection>(user);

			bool endRole;
			// The answer comes back through the out flag, while the Result only reports whether
			// the lookup itself succeeded.
			users.IsEndRole(Provider, withUser.RoleKey, out endRole).Assert();
			Assert.True(endRole);
			users.IsEndRole(Provider, withRight.RoleKey, out endRole).Assert();
			Assert.True(endRole);
			users.IsEndRole(Provider, bare.RoleKey, out endRole).Assert();
			Assert.False(endRole);
		}

		[Fact]
		public void SubRoleAddUpdateDeleteAndADuplicateNameRefused()
		{
			AccessUser user = Builders.User();
			AccessRole parent = Builders.Role(user);
			// The name contains an apostrophe, so the duplicate-name check runs on such a name.
			string name = Builders.Unique("O'");
			SubRole sub = New<SubRole>(user);
			// Builders.Role with a name gives the role exactly that name; twin's role below
			// receives the same name.
			sub.Role = Builders.Role(user, name);
			sub.RoleParent = parent;
			sub.Add().Assert();
			string sql = "SELECT rolekey FROM core_accesscontrol.subroles WHERE parent = " + parent.RoleKey;
			Assert.Equal(sub.Role.RoleKey, Provider.GetInt(Query(sql).Rows[0][0]));

			SubRole twin = New<SubRole>(user);
			twin.Role = Builders.Role(user, name);
			twin.RoleParent = parent;
			// A second child with the same role name under the same parent is refused with the
			// asserted code and no second row. Under another parent, the same name is accepted.
			Result result = twin.Add();
			Assert.Equal(2939999, result[0].Code);
			Assert.True(result.HasFailed);
			Assert.Equal(1, Query(sql).Rows.Count);
			twin.RoleParent = Builders.Role(user);
			twin.Add().Assert();

			// Update succeeds with nothing changed, and Delete then removes the only row under
			// parent.
			sub.Update().Assert();
			sub.Delete().Assert();
			Assert.Equal(0, Query(sql).Rows.Count);
		}

		[Fact]
		public void HasChiledWhenTheRoleIsAParent()
		{
			AccessUser user = Builders.User();
			AccessRole parent = Builders.Role(user);
			AccessRole child = Builders.Role(user);
			SubRole sub = New<SubRole>(user);
			sub.Role = child;
			sub.RoleParent = parent;
			sub.Add().Assert();
			SubRoleCollection subRoles = New<SubRoleCollection>(user);

			bool hasChild;
			// Only a role that is some sub-role's parent has a child; the child role itself
			// reports none.
			subRoles.HasChiled(Provider, parent.RoleKey, out hasChild).Assert();
			Assert.True(hasChild);
			subRoles.HasChiled(Provider, child.RoleKey, out hasChild).Assert();
			Assert.False(hasChild);
		}
	}
}
