/*
 * Tests access groups and access items end to end. Each test signs in a user and builds groups,
 * items, roles and grants through ServerApplication components and the Builders helpers. It then
 * acts on them and checks the outcome by querying the core_accesscontrol tables with raw SQL. All
 * tests share ServerApplication's default provider and its system configuration, and one test
 * changes the configured access versions, putting the old values back in a finally block. Refusals
 * are checked through the codes in the returned Result, and cache effects through the signed-in
 * user's lookups before and after a change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Xunit;

namespace Security.Tests
{
	/// <summary>Access groups and items, through the components as the program joins them.</summary>
	[Collection("Database")]
	public class GroupAndItemTests
	{
		/// <summary>
		/// The test user is built with this value and then checked against it in SignedIn, so both
		/// uses must stay the same for sign-in to pass.
		/// </summary>
		private const string Password = "Secret#2024";

		/// <summary>
		/// Every SQL check and collection load goes through this one shared provider, so the tests
		/// read back exactly what the components wrote there.
		/// </summary>
		private static CDBProvider Provider
		{
			get { return ServerApplication.DefaultProvider; }
		}

		/// <summary>
		/// Builds a user and compares it against the same password. The call must succeed and
		/// report a match before the user is returned, and later component calls in a test are made
		/// in that user's name.
		/// </summary>
		private static AccessUser SignedIn()
		{
			AccessUser user = Builders.User(Password);
			bool ok;
			// Assert() on the Result fails the test if the call itself fails, while ok separately
			// carries whether the password matched.
			user.ComparePassword(Password, out ok).Assert();
			Assert.True(ok);
			return user;
		}

		/// <summary>
		/// Components are created from a fully qualified type name, e.g. "AccessGroup" gives
		/// "Welririx.Core.AccessControl.AccessGroup". The cast to T throws if the moniker names a
		/// different type.
		/// </summary>
		private static T New<T>(AccessUser user, string moniker)
		{
			return (T)ServerApplication.NewComponent("Welririx.Core.AccessControl." + moniker, null, user);
		}

		/// <summary>
		/// Returns an unsaved group. The caller may set more fields before calling Add, which is
		/// where the name and parent are checked.
		/// </summary>
		private static AccessGroup NewGroup(AccessUser user, string name, int parentKey)
		{
			AccessGroup group = New<AccessGroup>(user, "AccessGroup");
			group.AccessGroupName = name;
			// The parent is given only by key on the nested parent object, so a key that matches
			// no group is caught by Add, not here.
			group.AccessGroupParent.AccessGroupKey = parentKey;
			return group;
		}

		private static AccessItem NewItem(AccessUser user, int groupKey, string name)
		{
			AccessItem item = New<AccessItem>(user, "AccessItem");
			// A zero key leaves the item's group unset, which
			// ItemAddRefusesASecondItemOfTheSameNameInOneGroup uses to try an item with no group.
			if (groupKey != 0)
			{
				item.AccessGroup.AccessGroupKey = groupKey;
			}
			item.AccessName = name;
			return item;
		}

		/// <summary>
		/// Runs raw SQL on the shared provider and returns the first table of the result. A failing
		/// query fails the test through Assert().
		/// </summary>
		private static DataTable Rows(string sql)
		{
			DataSet ds = null;
			DataServices.ExecSQL(Provider, sql, null, ref ds).Assert();
			return ds.Tables[0];
		}

		/// <summary>The names of the group's items that are not its group-permission item, sorted.</summary>
		private static string ItemNames(int groupKey)
		{
			// Only rows flagged 'N' are joined, which leaves out the permission item that a
			// group's Add creates. ORDER BY makes the joined string comparable, e.g. items Print
			// and Edit give "Edit,Print".
			return String.Join(",", Rows("SELECT accessname FROM core_accesscontrol.accessitems WHERE grouppermission = 'N' AND accessgroupkey = "
				+ groupKey + " ORDER BY accessname").Rows.Cast<DataRow>().Select(r => (string)r[0]));
		}

		private static int PermissionItems(int groupKey)
		{
			// The tests expect exactly one such row per group, including groups made by a clone
			// update or by CopyGroups.
			return Rows("SELECT accessid FROM core_accesscontrol.accessitems WHERE grouppermission = 'Y' AND accessgroupkey = " + groupKey).Rows.Count;
		}

		private static DataTable SubGroups(int parentKey)
		{
			// Lists only the direct children, one level below parentKey, not deeper descendants.
			return Rows("SELECT groupkey, groupname FROM core_accesscontrol.accessgroups WHERE parentkey = " + parentKey);
		}

		/// <summary>A where clause of "path = value" terms, given as path, value, path, value...</summary>
		private static DBOperativeCollection Where(params object[] terms)
		{
			// Terms come in pairs, so an odd count makes terms[i + 1] throw on the last path. Each
			// pair becomes one equality term in the "Core.AccessControl" scope.
			DBOperativeCollection where = new DBOperativeCollection();
			for (int i = 0; i < terms.Length; i += 2)
			{
				where.Add(new IDOperativeByCommonID("Core.AccessControl", (string)terms[i], ComparisonOperator.EQ, terms[i + 1]));
			}
			return where;
		}

		/// <summary>
		/// Flattens a Result into the code of each of its entries, so a test can check that a
		/// refusal carries a given code among any others.
		/// </summary>
		private static IEnumerable<long> Codes(Result result)
		{
			return Enumerable.Range(0, result.Count).Select(i => result[i].Code);
		}

		/// <summary>Of the rows made in force always, from version 1, from 9 and up to 5, those found are the first two.</summary>
		private static void AssertInForce(Dictionary<string, int> keys, IEnumerable<int> found)
		{
			// "always" has no bounds and "from1" starts at 1, so both fall inside the configured
			// range of 5 to 6. "from9" starts above the range, and "upTo5" is expected to be left
			// out even though its high version equals the configured low version.
			Assert.Contains(keys["always"], found);
			Assert.Contains(keys["from1"], found);
			Assert.DoesNotContain(keys["from9"], found);
			Assert.DoesNotContain(keys["upTo5"], found);
		}

		/// <summary>
		/// Add assigns the key and writes a group row plus exactly one permission item that is
		/// named after the group and carries its low version. The out parameter returns that item's
		/// id.
		/// </summary>
		[Fact]
		public void GroupAddStoresTheGroupWithItsPermissionItem()
		{
			AccessUser user = SignedIn();
			AccessGroup group = NewGroup(user, Builders.Unique("g"), 999);
			group.LowVersion = "1.0";
			int accessId;
			group.Add(out accessId).Assert();

			// Add succeeds under parent 999, and the assigned key is expected above it.
			Assert.True(group.AccessGroupKey > 999);
			DataTable stored = Rows("SELECT groupname, parentkey FROM core_accesscontrol.accessgroups WHERE groupkey = " + group.AccessGroupKey);
			Assert.Equal(group.AccessGroupName, stored.Rows[0]["groupname"]);
			Assert.Equal(999, stored.Rows[0]["parentkey"]);
			DataTable items = Rows("SELECT accessid, accessname, grouppermission, loversion FROM core_accesscontrol.accessitems WHERE accessgroupkey = " + group.AccessGroupKey);
			Assert.Single(items.Rows);
			Assert.Equal(accessId, items.Rows[0]["accessid"]);
			Assert.Equal(group.AccessGroupName, items.Rows[0]["accessname"]);
			Assert.Equal("Y", items.Rows[0]["grouppermission"]);
			Assert.Equal("1.0", items.Rows[0]["loversion"]);

			// a group without a name, or under a parent that does not exist, is refused and leaves no row
			int none;
			// A refused Add with an out parameter leaves the out value at 0.
			Result result = NewGroup(user, null, 999).Add(out none);
			Assert.Contains(3457001L, Codes(result));
			Assert.Equal(0, none);
			string orphanName = Builders.Unique("g");
			// The unique name lets the check below prove the refused Add left no row behind.
			result = NewGroup(user, orphanName, 987654).Add();
			Assert.Contains(3457003L, Codes(result));
			Assert.Empty(Rows("SELECT groupkey FROM core_accesscontrol.accessgroups WHERE groupname = '" + orphanName + "'").Rows);
		}

		/// <summary>
		/// GetGroupNode is called on a fresh instance that LoadByKey filled from the key alone. The
		/// node must echo the stored key, name, parent and Display flag.
		/// </summary>
		[Fact]
		public void GroupNodeDescribesTheStoredGroup()
		{
			AccessUser user = SignedIn();
			AccessGroup parent = Builders.Group(user);
			AccessGroup group = NewGroup(user, Builders.Unique("g"), parent.AccessGroupKey);
			// Display is stored as false so that the node check below covers that column.
			group.Display = false;
			group.Add().Assert();

			AccessGroup loaded = New<AccessGroup>(user, "AccessGroup");
			loaded.AccessGroupKey = group.AccessGroupKey;
			loaded.LoadByKey().Assert();
			IPermissionName node;
			loaded.GetGroupNode(out node).Assert();
			Assert.Equal(group.AccessGroupKey, node.GroupKey);
			Assert.Equal(group.AccessGroupName, node.GroupName);
			Assert.Equal(parent.AccessGroupKey, node.GroupParent);
			Assert.False(node.Display);
		}

		/// <summary>
		/// Setting SourceGroupKey and calling Update records the template on the clone. It also
		/// copies over the template's items and sub-groups the clone lacks, comparing names without
		/// regard to case.
		/// </summary>
		[Fact]
		public void UpdateOfAClonedGroupBringsInTheTemplatesMissingItemsAndSubGroups()
		{
			AccessUser user = SignedIn();
			AccessGroup template = Builders.Group(user);
			Builders.Item(user, template.AccessGroupKey, "Print");
			Builders.Item(user, template.AccessGroupKey, "Edit");
			AccessGroup sub = Builders.Group(user, template.AccessGroupKey);
			Builders.Item(user, sub.AccessGroupKey, "View");
			AccessGroup twin = Builders.Group(user, template.AccessGroupKey);
			AccessGroup clone = Builders.Group(user);
			// an item and a sub-group whose names differ from the template's only in case are the template's own
			Builders.Item(user, clone.AccessGroupKey, "PRINT");
			// The third argument names the sub-group. Upper-casing twin's name makes it a match
			// that differs only in case.
			Builders.Group(user, clone.AccessGroupKey, twin.AccessGroupName.ToUpperInvariant());

			clone.SourceGroupKey = template.AccessGroupKey;
			clone.Update().Assert();

			Assert.Equal(template.AccessGroupKey, Rows("SELECT sourcegrpkey FROM core_accesscontrol.accessgroups WHERE groupkey = " + clone.AccessGroupKey).Rows[0][0]);
			// Print is not copied because the clone's PRINT already counts as it, while Edit is
			// added, giving "Edit,PRINT".
			Assert.Equal("Edit,PRINT", ItemNames(clone.AccessGroupKey));
			DataTable subs = SubGroups(clone.AccessGroupKey);
			// Two sub-groups: the upper-cased twin that was already there and a new copy of sub.
			// Twin is not copied a second time.
			Assert.Equal(2, subs.Rows.Count);
			// The copied sub-group keeps the template sub-group's name under a new key. That key
			// is then used to check that View and one permission item came along.
			int newSub = Convert.ToInt32(subs.Rows.Cast<DataRow>().Single(r => (string)r["groupname"] == sub.AccessGroupName)["groupkey"]);
			Assert.Equal("View", ItemNames(newSub));
			Assert.Equal(1, PermissionItems(newSub));

			// a second update of the same instance saves its change and brings in what the template gained since
			Builders.Item(user, template.AccessGroupKey, "Close");
			clone.AccessGroupName = Builders.Unique("g");
			clone.Update().Assert();
			Assert.Equal(clone.AccessGroupName, Rows("SELECT groupname FROM core_accesscontrol.accessgroups WHERE groupkey = " + clone.AccessGroupKey).Rows[0][0]);
			// Close is added once, and the items already present are not duplicated.
			Assert.Equal("Close,Edit,PRINT", ItemNames(clone.AccessGroupKey));

			// an update that clears the name is refused and leaves the stored name
			AccessGroup plain = Builders.Group(user);
			plain.AccessGroupName = null;
			Assert.Contains(3457001L, Codes(plain.Update()));
			// Single finds the row still there with a non-null name, so the refused update wrote
			// nothing.
			Assert.Single(Rows("SELECT groupname FROM core_accesscontrol.accessgroups WHERE groupname IS NOT NULL AND groupkey = " + plain.AccessGroupKey).Rows);
		}

		/// <summary>
		/// Deleting a group removes its whole sub-tree, every item in it including permission
		/// items, and any role rights to those items. It also stops cached lookups from answering
		/// for the deleted groups.
		/// </summary>
		[Fact]
		public void GroupDeleteRemovesItsSubGroupsAndClearsTheAccessCaches()
		{
			AccessUser user = SignedIn();
			AccessGroup top = Builders.Group(user);
			AccessGroup mid = Builders.Group(user, top.AccessGroupKey);
			AccessGroup leaf = Builders.Group(user, mid.AccessGroupKey);
			AccessGroup sibling = Builders.Group(user, top.AccessGroupKey);
			AccessItem print = Builders.Item(user, top.AccessGroupKey);
			AccessItem close = Builders.Item(user, leaf.AccessGroupKey);
			AccessRole role = Builders.Role(user);
			// The grants cover an item in top and one two levels down in leaf, so the rights check
			// after the delete covers both depths.
			Builders.Grant(user, role, print.AccessId, close.AccessId);
			Builders.Member(user, role, user);
			// Fills the user's caches before the delete, both the access check and the name path
			// lookup below.
			Assert.True(user.HasAccess(print.AccessId));
			Result res;
			// The names are given from top down to leaf and resolve to leaf's key. Failure is
			// reported through res, which Assert() then checks.
			Assert.Equal(leaf.AccessGroupKey, user.GetGroupId(out res, top.AccessGroupName, mid.AccessGroupName, leaf.AccessGroupName));
			res.Assert();

			// A fresh instance with only the key set is enough for Delete.
			AccessGroup doomed = New<AccessGroup>(user, "AccessGroup");
			doomed.AccessGroupKey = top.AccessGroupKey;
			doomed.Delete().Assert();

			Assert.Empty(Rows("SELECT groupkey FROM core_accesscontrol.accessgroups WHERE groupkey IN ("
				+ String.Join(",", top.AccessGroupKey, mid.AccessGroupKey, leaf.AccessGroupKey, sibling.AccessGroupKey) + ")").Rows);
			// their items, permission items included, and the rights to them go with them
			Assert.Empty(Rows("SELECT accessid FROM core_accesscontrol.accessitems WHERE accessgroupkey IN ("
				+ String.Join(",", top.AccessGroupKey, mid.AccessGroupKey, leaf.AccessGroupKey, sibling.AccessGroupKey) + ")").Rows);
			// Both grants are gone, including the one to the item two levels below the deleted
			// group.
			Assert.Empty(Rows("SELECT accessid FROM core_accesscontrol.rolerights WHERE rolekey = " + role.RoleKey).Rows);
			// Reloads the user's rights, after which the deleted item grants no access.
			user.RefreshAuthorizationManager().Assert();
			Assert.False(user.HasAccess(print.AccessId));
			// No refresh is done before this lookup, so its failure shows the delete itself
			// cleared the cached path.
			user.GetGroupId(out res, top.AccessGroupName, mid.AccessGroupName, leaf.AccessGroupName);
			Assert.True(res.HasFailed);

			// a group without a key cannot be deleted
			Assert.Equal(2004, New<AccessGroup>(user, "AccessGroup").Delete().Code);
		}

		/// <summary>
		/// GetallAccessGroups fills the collection, a Hashtable keyed by group key, or an ArrayList
		/// of IPermissionName nodes. Each form must include hidden groups with their parent and
		/// Display flag.
		/// </summary>
		[Fact]
		public void AllAccessGroupsAreListedInEachForm()
		{
			AccessUser user = SignedIn();
			AccessGroup shown = Builders.Group(user);
			AccessGroup hidden = NewGroup(user, Builders.Unique("g"), shown.AccessGroupKey);
			hidden.Display = false;
			hidden.Add().Assert();

			AccessGroupCollection groups = New<AccessGroupCollection>(user, "AccessGroupCollection");
			groups.GetallAccessGroups(Provider).Assert();
			List<AccessGroup> listed = groups.Cast<AccessGroup>().ToList();
			// Every listed key is above 999, so no group at or below that key is listed.
			Assert.All(listed, g => Assert.True(g.AccessGroupKey > 999));
			// Comparing the parent keys with a sorted copy of themselves checks that the
			// collection comes ordered by parent key.
			Assert.Equal(listed.Select(g => g.GroupParentKey).OrderBy(k => k), listed.Select(g => g.GroupParentKey));
			Assert.Equal(shown.AccessGroupName, listed.Single(g => g.AccessGroupKey == shown.AccessGroupKey).AccessGroupName);
			AccessGroup hiddenListed = listed.Single(g => g.AccessGroupKey == hidden.AccessGroupKey);
			Assert.Equal(shown.AccessGroupKey, hiddenListed.GroupParentKey);
			Assert.False(hiddenListed.Display);

			Hashtable table;
			groups.GetallAccessGroups(Provider, out table).Assert();
			// The Hashtable's keys are boxed ints, the group keys.
			Assert.All(table.Keys.Cast<int>(), k => Assert.True(k > 999));
			Assert.Equal(shown.AccessGroupName, ((IPermissionName)table[shown.AccessGroupKey]).GroupName);
			Assert.Equal(hidden.AccessGroupKey, ((IPermissionName)table[hidden.AccessGroupKey]).GroupKey);
			Assert.Equal(shown.AccessGroupKey, ((IPermissionName)table[hidden.AccessGroupKey]).GroupParent);
			Assert.False(((IPermissionName)table[hidden.AccessGroupKey]).Display);

			ArrayList list;
			groups.GetallAccessGroups(Provider, out list).Assert();
			IPermissionName node = list.Cast<IPermissionName>().Single(n => n.GroupKey == hidden.AccessGroupKey);
			Assert.Equal(shown.AccessGroupKey, node.GroupParent);
			Assert.False(node.Display);
		}

		/// <summary>
		/// CopyGroups copies the source's items, and its sub-groups at every depth, under the
		/// destination, giving each copied group its own permission item. The test expects
		/// firstTime back at 0 and no transaction left open.
		/// </summary>
		[Fact]
		public void CopyGroupsCopiesItemsAndSubGroupsUnderTheDestination()
		{
			AccessUser user = SignedIn();
			AccessGroup source = Builders.Group(user);
			Builders.Item(user, source.AccessGroupKey, "Print");
			Builders.Item(user, source.AccessGroupKey, "Edit");
			AccessGroup child = Builders.Group(user, source.AccessGroupKey);
			Builders.Item(user, child.AccessGroupKey, "View");
			AccessGroup grandChild = Builders.Group(user, child.AccessGroupKey);
			AccessGroup destination = Builders.Group(user);

			AccessGroupCollection groups = New<AccessGroupCollection>(user, "AccessGroupCollection");
			int firstTime = 0;
			groups.CopyGroups(source.AccessGroupKey, destination.AccessGroupKey, ref firstTime).Assert();

			Assert.Equal(0, firstTime);
			// InTransaction is checked after both the successful and the refused copy, so neither
			// path may leave a transaction open.
			Assert.False(user.UsersDefaultProvider.InTransaction);
			Assert.Equal("Edit,Print", ItemNames(destination.AccessGroupKey));
			DataTable copies = SubGroups(destination.AccessGroupKey);
			Assert.Single(copies.Rows);
			Assert.Equal(child.AccessGroupName, copies.Rows[0]["groupname"]);
			int childCopy = Convert.ToInt32(copies.Rows[0]["groupkey"]);
			Assert.Equal("View", ItemNames(childCopy));
			Assert.Equal(1, PermissionItems(childCopy));
			// The grandchild is copied under the child's copy, which shows the copy goes two
			// levels deep.
			Assert.Equal(grandChild.AccessGroupName, SubGroups(childCopy).Rows[0]["groupname"]);

			// a destination that holds one of the items already: the copy is refused and undone as a whole
			AccessGroup taken = Builders.Group(user);
			// This Edit collides with the source's Edit when the copy reaches it.
			Builders.Item(user, taken.AccessGroupKey, "Edit");
			firstTime = 0;
			Assert.Contains(2001L, Codes(groups.CopyGroups(source.AccessGroupKey, taken.AccessGroupKey, ref firstTime)));
			Assert.False(user.UsersDefaultProvider.InTransaction);
			// Only the Edit that was already there remains and no sub-group was copied, so nothing
			// the refused copy wrote is kept.
			Assert.Equal("Edit", ItemNames(taken.AccessGroupKey));
			Assert.Empty(SubGroups(taken.AccessGroupKey).Rows);
		}

		/// <summary>
		/// Item names are unique within a group without regard to case, while the same name in
		/// another group is allowed.
		/// </summary>
		[Fact]
		public void ItemAddRefusesASecondItemOfTheSameNameInOneGroup()
		{
			AccessUser user = SignedIn();
			AccessGroup group = Builders.Group(user);
			AccessGroup other = Builders.Group(user);
			Builders.Item(user, group.AccessGroupKey, "Print");
			Builders.Item(user, group.AccessGroupKey, "Edit");
			Builders.Item(user, other.AccessGroupKey, "Print");
			Assert.Equal("Edit,Print", ItemNames(group.AccessGroupKey));

			// PRINT collides with Print in the same group, and the stored names stay as they were.
			Assert.Contains(2001L, Codes(NewItem(user, group.AccessGroupKey, "PRINT").Add()));
			Assert.Equal("Edit,Print", ItemNames(group.AccessGroupKey));
			// an item without a group, or with a group that does not exist
			Assert.Contains(2934000L, Codes(NewItem(user, 0, "Loose").Add()));
			Assert.Contains(2934001L, Codes(NewItem(user, 987654, "Loose").Add()));
			// Both refusals, for no group and for a missing group, leave no Loose row.
			Assert.Empty(Rows("SELECT accessid FROM core_accesscontrol.accessitems WHERE accessname = 'Loose'").Rows);
		}

		/// <summary>
		/// Renaming an item updates its row and drops the cached id for the old name.
		/// </summary>
		[Fact]
		public void ItemUpdateRenamesItAndClearsTheAccessCaches()
		{
			AccessUser user = SignedIn();
			AccessGroup group = Builders.Group(user);
			AccessItem print = Builders.Item(user, group.AccessGroupKey, "Print");
			Builders.Item(user, group.AccessGroupKey, "Edit");
			Result res;
			// Fills the name lookup cache for Print before the rename.
			Assert.Equal(print.AccessId, user.GetAccessId(out res, group.AccessGroupName, "Print"));

			print.AccessName = "Preview";
			print.Update().Assert();

			Assert.Equal("Edit,Preview", ItemNames(group.AccessGroupKey));
			// The lookup by the old name fails after the rename, so the cached id is not reused.
			user.GetAccessId(out res, group.AccessGroupName, "Print");
			Assert.True(res.HasFailed);

			// a rename onto a sibling's name is refused
			print.AccessName = "Edit";
			Assert.Contains(2001L, Codes(print.Update()));
			Assert.Equal("Edit,Preview", ItemNames(group.AccessGroupKey));
			// an update that keeps its own name is not refused by itself
			print.AccessName = "Preview";
			print.HighVersion = "9";
			print.Update().Assert();
			// The high version reaches the row, showing this update was saved.
			Assert.Equal("9", Rows("SELECT hiversion FROM core_accesscontrol.accessitems WHERE accessid = " + print.AccessId).Rows[0][0]);
		}

		/// <summary>
		/// Deleting an item removes its row and the role rights to it, and drops its cached lookup.
		/// </summary>
		[Fact]
		public void ItemDeleteRemovesItAndClearsTheAccessCaches()
		{
			AccessUser user = SignedIn();
			AccessGroup group = Builders.Group(user);
			AccessItem print = Builders.Item(user, group.AccessGroupKey, "Print");
			Builders.Item(user, group.AccessGroupKey, "Edit");
			AccessRole role = Builders.Role(user);
			Builders.Grant(user, role, print.AccessId);
			Builders.Member(user, role, user);
			Assert.True(user.HasAccess(print.AccessId));
			Result res;
			Assert.Equal(print.AccessId, user.GetAccessId(out res, group.AccessGroupName, "Print"));

			// A fresh instance with only the id set is enough for Delete.
			AccessItem doomed = New<AccessItem>(user, "AccessItem");
			doomed.AccessId = print.AccessId;
			doomed.Delete().Assert();

			Assert.Equal("Edit", ItemNames(group.AccessGroupKey));
			// The lookup filled above fails once the item is gone.
			user.GetAccessId(out res, group.AccessGroupName, "Print");
			Assert.True(res.HasFailed);
			// the rights to it go with it
			Assert.Empty(Rows("SELECT accessid FROM core_accesscontrol.rolerights WHERE rolekey = " + role.RoleKey).Rows);
			// Reloads the user's rights, after which the deleted item grants no access.
			user.RefreshAuthorizationManager().Assert();
			Assert.False(user.HasAccess(print.AccessId));
		}

		/// <summary>
		/// GetGroupAccessItem loads one item matching both the group name and the item name, so the
		/// Edit in the other group is not picked. It reports IsNoDataFound when nothing matches.
		/// </summary>
		[Fact]
		public void GroupAccessItemIsFoundByGroupNameAndItemName()
		{
			AccessUser user = SignedIn();
			AccessGroup group = Builders.Group(user);
			AccessGroup other = Builders.Group(user);
			Builders.Item(user, group.AccessGroupKey, "Print");
			AccessItem edit = Builders.Item(user, group.AccessGroupKey, "Edit");
			Builders.Item(user, other.AccessGroupKey, "Edit");

			// The paths go from AccessItem to its group's name and to its own name.
			Func<string, DBOperativeCollection> where = name => Where("AccessItem.AccessGroup.AccessGroupName", group.AccessGroupName, "AccessItem.AccessName", name);
			AccessItem found = New<AccessItem>(user, "AccessItem");
			found.GetGroupAccessItem(Provider, where("Edit")).Assert();
			Assert.Equal(edit.AccessId, found.AccessId);
			Assert.Equal(group.AccessGroupKey, found.GroupKey);
			Assert.Equal("Edit", found.AccessName);
			Assert.True(New<AccessItem>(user, "AccessItem").GetGroupAccessItem(Provider, where("Missing")).IsNoDataFound);
		}

		/// <summary>
		/// GetPermissionNode maps a loaded item onto IPermissionName. GroupKey holds the access id,
		/// GroupName the item name and GroupParent the group key. Display is false for the ordinary
		/// item and true for the group's permission item.
		/// </summary>
		[Fact]
		public void PermissionNodeAndNameLengthDescribeTheStoredItem()
		{
			AccessUser user = SignedIn();
			AccessGroup group = NewGroup(user, Builders.Unique("g"), 999);
			int permissionId;
			group.Add(out permissionId).Assert();
			AccessItem print = Builders.Item(user, group.AccessGroupKey, "Print");

			AccessItem loaded = New<AccessItem>(user, "AccessItem");
			loaded.AccessId = print.AccessId;
			loaded.LoadByKey().Assert();
			IPermissionName node;
			loaded.GetPermissionNode(out node).Assert();
			Assert.Equal(print.AccessId, node.GroupKey);
			Assert.Equal("Print", node.GroupName);
			Assert.Equal(group.AccessGroupKey, node.GroupParent);
			Assert.False(node.Display);
			// The test expects a name column length of 100 for a loaded item.
			Assert.Equal(100, loaded.AccessNameColumnLength);

			loaded = New<AccessItem>(user, "AccessItem");
			// permissionId came back from the group's Add and names its permission item.
			loaded.AccessId = permissionId;
			loaded.LoadByKey().Assert();
			loaded.GetPermissionNode(out node).Assert();
			Assert.Equal(group.AccessGroupName, node.GroupName);
			Assert.True(node.Display);
		}

		/// <summary>
		/// GetallAccessItems fills the collection or an ArrayList of nodes. GroupPermission and
		/// Display both tell the group's permission item apart from the ordinary items.
		/// </summary>
		[Fact]
		public void AllAccessItemsAreListedInEachForm()
		{
			AccessUser user = SignedIn();
			AccessGroup group = NewGroup(user, Builders.Unique("g"), 999);
			int permissionId;
			group.Add(out permissionId).Assert();
			AccessItem print = Builders.Item(user, group.AccessGroupKey, "Print");
			AccessItem edit = Builders.Item(user, group.AccessGroupKey, "Edit");

			AccessItemCollection items = New<AccessItemCollection>(user, "AccessItemCollection");
			items.GetallAccessItems(Provider).Assert();
			List<AccessItem> listed = items.Cast<AccessItem>().ToList();
			AccessItem printListed = listed.Single(i => i.AccessId == print.AccessId);
			Assert.Equal("Print", printListed.AccessName);
			Assert.Equal(group.AccessGroupKey, printListed.GroupKey);
			Assert.False(printListed.GroupPermission);
			Assert.True(listed.Single(i => i.AccessId == permissionId).GroupPermission);
			Assert.Equal("Edit", listed.Single(i => i.AccessId == edit.AccessId).AccessName);

			ArrayList list;
			items.GetallAccessItems(Provider, out list).Assert();
			List<IPermissionName> nodes = list.Cast<IPermissionName>().ToList();
			// Every node key is above 1, so no item with a key of 1 or below is listed.
			Assert.All(nodes, n => Assert.True(n.GroupKey > 1));
			IPermissionName node = nodes.Single(n => n.GroupKey == edit.AccessId);
			Assert.Equal("Edit", node.GroupName);
			Assert.Equal(group.AccessGroupKey, node.GroupParent);
			Assert.False(node.Display);
			Assert.True(nodes.Single(n => n.GroupKey == permissionId).Display);
		}

		/// <summary>
		/// With the configured versions set to 5 and 6, every listing leaves out the groups and
		/// items that are not in force: all groups, all items, items by parent key and items by
		/// role key.
		/// </summary>
		[Fact]
		public void ListingsHonourTheConfiguredAccessVersions()
		{
			AccessUser user = SignedIn();
			AccessGroup holder = Builders.Group(user);
			Dictionary<string, int> groupKeys = new Dictionary<string, int>();
			Dictionary<string, int> itemIds = new Dictionary<string, int>();
			// Each entry is a name, a low version and a high version, where null means no bound on
			// that side.
			foreach (string[] v in new[] { new[] { "always", null, null }, new[] { "from1", "1", null }, new[] { "from9", "9", null }, new[] { "upTo5", null, "5" } })
			{
				AccessGroup group = NewGroup(user, Builders.Unique(v[0]), 999);
				group.LowVersion = v[1];
				group.HighVersion = v[2];
				group.Add().Assert();
				groupKeys[v[0]] = group.AccessGroupKey;
				// All four items sit in holder, so the listing by parent key can cover them.
				AccessItem item = NewItem(user, holder.AccessGroupKey, v[0]);
				item.LowVersion = v[1];
				item.HighVersion = v[2];
				item.Add().Assert();
				itemIds[v[0]] = item.AccessId;
			}
			AccessRole role = Builders.Role(user);
			// Granting all four to one role lets the listing by role key cover them.
			Builders.Grant(user, role, itemIds.Values.ToArray());

			// The configuration is shared, so its current values are kept and restored in the
			// finally block.
			SystemConfiguration config = ServerApplication.SysConfig;
			string low = config.LowAccessVersion;
			string high = config.HighAccessVersion;
			try
			{
				config.LowAccessVersion = "5";
				config.HighAccessVersion = "6";
				AccessGroupCollection groups = New<AccessGroupCollection>(user, "AccessGroupCollection");
				groups.GetallAccessGroups(Provider).Assert();
				AssertInForce(groupKeys, groups.Cast<AccessGroup>().Select(g => g.AccessGroupKey));
				ArrayList list;
				groups.GetallAccessGroups(Provider, out list).Assert();
				AssertInForce(groupKeys, list.Cast<IPermissionName>().Select(n => n.GroupKey));

				AccessItemCollection items = New<AccessItemCollection>(user, "AccessItemCollection");
				items.GetallAccessItems(Provider).Assert();
				AssertInForce(itemIds, items.Cast<AccessItem>().Select(i => i.AccessId));
				items.GetallAccessItems(Provider, out list).Assert();
				AssertInForce(itemIds, list.Cast<IPermissionName>().Select(n => n.GroupKey));
				items.GetAccessItemsByParentKey(Provider, Where("AccessItem.AccessGroup.AccessGroupKey", holder.AccessGroupKey), out list).Assert();
				// This form returns access ids as ints rather than nodes.
				AssertInForce(itemIds, list.Cast<int>());
				items.GetAccessItemsByRoleKey(Provider, Where("RoleRight.Role.RoleKey", role.RoleKey)).Assert();
				AssertInForce(itemIds, items.Cast<AccessItem>().Select(i => i.AccessId));

				// an item that is not in force does not block a new one of its name; one in force does
				NewItem(user, holder.AccessGroupKey, "from9").Add().Assert();
				Assert.Contains(2001L, Codes(NewItem(user, holder.AccessGroupKey, "from1").Add()));
			}
			finally
			{
				// Restores the shared configuration even when an assertion above fails.
				config.LowAccessVersion = low;
				config.HighAccessVersion = high;
			}
		}

		/// <summary>
		/// GetAccessItemsByRoleKey lists just the items one role grants, with their names and
		/// groups. Either path, "RoleRight.Role.RoleKey" or "RoleRight.Role", gives the same
		/// result.
		/// </summary>
		[Fact]
		public void AccessItemsByRoleKeyAreTheItemsTheRoleGrants()
		{
			AccessUser user = SignedIn();
			AccessGroup group = Builders.Group(user);
			AccessItem print = Builders.Item(user, group.AccessGroupKey, "Print");
			AccessItem edit = Builders.Item(user, group.AccessGroupKey, "Edit");
			AccessItem view = Builders.Item(user, group.AccessGroupKey, "View");
			AccessRole role = Builders.Role(user);
			Builders.Grant(user, role, print.AccessId, edit.AccessId);
			// View is granted to a different role, so it must be left out.
			Builders.Grant(user, Builders.Role(user), view.AccessId);

			foreach (string path in new[] { "RoleRight.Role.RoleKey", "RoleRight.Role" })
			{
				AccessItemCollection items = New<AccessItemCollection>(user, "AccessItemCollection");
				items.GetAccessItemsByRoleKey(Provider, Where(path, role.RoleKey)).Assert();
				// The expected ids are in creation order while the listed ones are sorted, so the
				// test relies on later items getting larger ids.
				Assert.Equal(new[] { print.AccessId, edit.AccessId }, items.Cast<AccessItem>().Select(i => i.AccessId).OrderBy(k => k));
				AccessItem listed = items.Cast<AccessItem>().Single(i => i.AccessId == print.AccessId);
				Assert.Equal("Print", listed.AccessName);
				Assert.Equal(group.AccessGroupKey, listed.GroupKey);
			}

			// a role without rights
			AccessItemCollection none = New<AccessItemCollection>(user, "AccessItemCollection");
			// A role with no rights reports IsNoDataFound.
			Assert.True(none.GetAccessItemsByRoleKey(Provider, Where("RoleRight.Role.RoleKey", Builders.Role(user).RoleKey)).IsNoDataFound);
		}

		/// <summary>
		/// GetAccessItemsByParentKey returns the ids of every item in the group, the permission
		/// item included, but not items of the same name elsewhere.
		/// </summary>
		[Fact]
		public void AccessItemsByParentKeyAreTheIdsOfTheGroupsItems()
		{
			AccessUser user = SignedIn();
			AccessGroup group = NewGroup(user, Builders.Unique("g"), 999);
			int permissionId;
			group.Add(out permissionId).Assert();
			AccessItem print = Builders.Item(user, group.AccessGroupKey, "Print");
			AccessItem edit = Builders.Item(user, group.AccessGroupKey, "Edit");
			Builders.Item(user, Builders.Group(user).AccessGroupKey, "Print");

			AccessItemCollection items = New<AccessItemCollection>(user, "AccessItemCollection");
			ArrayList ids;
			items.GetAccessItemsByParentKey(Provider, Where("AccessItem.AccessGroup.AccessGroupKey", group.AccessGroupKey), out ids).Assert();
			Assert.Equal(new[] { permissionId, print.AccessId, edit.AccessId }.OrderBy(k => k), ids.Cast<int>().OrderBy(k => k));

			// For a group key with no items it reports IsNoDataFound and still returns a list,
			// which is empty.
			Assert.True(items.GetAccessItemsByParentKey(Provider, Where("AccessItem.AccessGroup.AccessGroupKey", 987654), out ids).IsNoDataFound);
			Assert.Empty(ids);
		}
	}
}
