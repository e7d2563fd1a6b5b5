/*
 * Exercises an access user's session records, access lookups, licence checks, tickets, preferences
 * and batch flags against the default provider. Rows runs a query with at most one @v string
 * parameter, and the other readers go through it. SessionValidity reads the validsession flag of a
 * session id, and Audits lists a user's audit rows as 'type:sessionid' in key order. Some tests
 * change process-wide state, such as the configured access versions or the settings file the
 * server runs on. Those tests restore the state in finally blocks and clear the user's access
 * caches around each change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Prefs;
using Xunit;

namespace Security.Tests
{
	/// <summary>Sessions, access checks, licences, tickets, preferences and batch mode of an access user.</summary>
	[Collection("Database")]
	public class SessionAndAccessTests
	{
		private static DataRowCollection Rows(string sql, string value = null)
		{
			DataSet ds = null;
			DBParameterCollection parms = new DBParameterCollection();
			// @v is bound only when a value is given, so statements without a parameter run
			// through the same helper.
			if (value != null)
			{
				parms.Add(new DBParameter("@v", value));
			}
			DataServices.ExecSQL(ServerApplication.DefaultProvider, sql, parms, ref ds).Assert();
			return ds.Tables[0].Rows;
		}

		private static string SessionValidity(string sessionId)
		{
			DataRowCollection rows = Rows("SELECT validsession FROM core.sysuserlog WHERE sessionid = @v", sessionId);
			// null means there is no sysuserlog row for the session, which differs from 'N' for a
			// session that was invalidated.
			return rows.Count == 0 ? null : (string)rows[0][0];
		}

		private static List<string> Audits(AccessUser user)
		{
			List<string> audits = new List<string>();
			foreach (DataRow row in Rows("SELECT audittype, sessionid FROM core.useraudit WHERE usrname = @v ORDER BY auditkey", user.UserName))
			{
				// A null session id is written as empty, giving 'Login:' for a login row and
				// 'Logout:<id>' for a session logout.
				audits.Add(row[0] + ":" + (row[1] == DBNull.Value ? "" : row[1]));
			}
			return audits;
		}

		private static AccessGroup VersionedGroup(AccessUser user, string low, string high)
		{
			AccessGroup group = (AccessGroup)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroup", null, user);
			group.AccessGroupName = Builders.Unique("v");
			// 999 acts as the root here: GetGroupPath(999) yields an empty path, and GetGroupId of
			// an empty list yields 999.
			group.AccessGroupParent.AccessGroupKey = 999;
			// Either bound may be null, as the future and retired groups use.
			group.LowVersion = low;
			group.HighVersion = high;
			group.Add().Assert();
			return group;
		}

		private static void Grant(AccessUser user, params int[] accessIds)
		{
			// Each call makes a fresh role holding the ids and makes user its member, so user
			// gains the rights only through role membership.
			AccessRole role = Builders.Role(user);
			Builders.Grant(user, role, accessIds);
			Builders.Member(user, role, user);
		}

		[Fact]
		public void LoginRecordsAValidSessionAndInvalidatesTheUsersOtherWindowsNames()
		{
			AccessUser user = Builders.User();
			// The 'N' format gives 32 hex digits without hyphens, which serve as the session id.
			string first = Guid.NewGuid().ToString("N");
			string sameName = Guid.NewGuid().ToString("N");
			string second = Guid.NewGuid().ToString("N");

			user.Login(@"DOM\pc1", first, true).Assert();
			Assert.Equal("Y", SessionValidity(first));
			// The same Windows name in a different case leaves the first session valid, so the
			// name comparison ignores case.
			user.Login(@"dom\PC1", sameName, true).Assert();
			Assert.Equal("Y", SessionValidity(first));
			// A login from a different Windows name, with the third argument true, turns both
			// earlier sessions to 'N' and leaves the new session 'Y'.
			user.Login(@"DOM\pc2", second, true).Assert();

			Assert.Equal("N", SessionValidity(first));
			Assert.Equal("N", SessionValidity(sameName));
			Assert.Equal("Y", SessionValidity(second));
			bool valid;
			user.IsSessionValidForUser(first, @"DOM\pc1", out valid).Assert();
			Assert.False(valid);
			user.IsSessionValidForUser(second, @"DOM\pc2", out valid).Assert();
			Assert.True(valid);
			// An unknown session id gives IsNoDataFound instead of valid set to false.
			Assert.True(user.IsSessionValidForUser("unknown", @"DOM\pc2", out valid).IsNoDataFound);
			string windowsName;
			// Only the name of the session still valid is returned.
			user.GetWindowsNameForValidUser(out windowsName).Assert();
			Assert.Equal(@"DOM\pc2", windowsName);
			// Each login adds one audit row with no session id.
			Assert.Equal(new List<string> { "Login:", "Login:", "Login:" }, Audits(user));
		}

		[Fact]
		public void LogoutAndLogoutSessionRemoveOnlyThatSessionAndAuditIt()
		{
			AccessUser user = Builders.User();
			string first = Guid.NewGuid().ToString("N");
			string second = Guid.NewGuid().ToString("N");
			// With false, the second login from the same name leaves the first session valid.
			user.Login(@"DOM\pc1", first, false).Assert();
			user.Login(@"DOM\pc1", second, false).Assert();

			// The id is passed in upper case yet matches the lower-case one stored, and the row is
			// deleted instead of being marked 'N'.
			user.Logout(@"DOM\pc1", first.ToUpper(), false).Assert();
			Assert.Null(SessionValidity(first));
			Assert.Equal("Y", SessionValidity(second));
			// LogoutSession takes the id from the session state object, and its audit row carries
			// that id, unlike the row written by Logout.
			user.LogoutSession(@"DOM\pc1", new System.Web.SessionState.HttpSessionState(second)).Assert();
			Assert.Null(SessionValidity(second));

			string windowsName;
			// With no session left, no Windows name is found and the out value is null.
			Assert.True(user.GetWindowsNameForValidUser(out windowsName).IsNoDataFound);
			Assert.Null(windowsName);
			Assert.Equal(new List<string> { "Login:", "Login:", "Logout:", "Logout:" + second }, Audits(user));
		}

		[Fact]
		public void HasAccessHoldsSystemAndAgencyIdsGrantedThroughRolesAndRefreshes()
		{
			AccessUser admin = Builders.User();
			AccessGroup group = Builders.Group(admin);
			AccessItem granted = Builders.Item(admin, group.AccessGroupKey);
			AccessItem later = Builders.Item(admin, group.AccessGroupKey);
			// Takes the next id at or above 1000000, or 1000001 when there is none, so the item
			// the test calls agency lies in that range.
			DataRowCollection next = Rows("SELECT COALESCE(MAX(accessid), 1000000) + 1 FROM core_accesscontrol.accessitems WHERE accessid >= 1000000");
			AccessItem agency = (AccessItem)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItem", null, admin);
			agency.AccessId = Convert.ToInt32(next[0][0]);
			agency.AccessGroup.AccessGroupKey = group.AccessGroupKey;
			agency.AccessName = Builders.Unique("agency");
			agency.Add().Assert();
			AccessUser user = Builders.User();
			AccessUser other = Builders.User();
			AccessRole role = Builders.Role(admin);
			Builders.Grant(admin, role, granted.AccessId, agency.AccessId);
			Builders.Member(admin, role, user);

			Assert.True(user.HasAccess(granted.AccessId));
			Assert.True(user.HasAccess(agency.AccessId));
			Assert.True(((IAccessUser)user).HaveAccRight(agency.AccessId));
			Assert.False(user.HasAccess(later.AccessId));
			// A neighbouring id is refused, so the grant covers only the exact id.
			Assert.False(user.HasAccess(agency.AccessId + 1));
			Assert.False(other.HasAccess(granted.AccessId));
			Assert.False(other.HasAccess(agency.AccessId));

			// A grant made after the first checks stays unseen until RefreshAuthorizationManager
			// reloads the user's rights.
			Builders.Grant(admin, role, later.AccessId);
			Assert.False(user.HasAccess(later.AccessId));
			user.RefreshAuthorizationManager().Assert();
			Assert.True(user.HasAccess(later.AccessId));
			Assert.True(user.HasAccess(agency.AccessId));
		}

		[Fact]
		public void HasAccessByPathInEveryForm()
		{
			AccessUser user = Builders.User();
			AccessGroup top = Builders.Group(user);
			AccessGroup sub = Builders.Group(user, top.AccessGroupKey);
			AccessItem granted = Builders.Item(user, sub.AccessGroupKey);
			AccessItem refused = Builders.Item(user, sub.AccessGroupKey);
			Grant(user, granted.AccessId);
			string groups = top.AccessGroupName + "/" + sub.AccessGroupName;
			IAccessUser asInterface = user;

			// The item name matches regardless of case.
			Assert.True(user.HasAccess(top.AccessGroupName, sub.AccessGroupName, granted.AccessName.ToUpper()));
			Assert.False(user.HasAccess(top.AccessGroupName, sub.AccessGroupName, refused.AccessName));
			Assert.True(user.HasAccess(new List<string> { top.AccessGroupName, sub.AccessGroupName, granted.AccessName }));
			// Spaces around the item name are ignored.
			Assert.True(user.HasAccess(new List<string> { top.AccessGroupName, sub.AccessGroupName }, " " + granted.AccessName + " "));
			// The interface takes the groups as one '/'-joined string, and a leading '/' is
			// accepted.
			Assert.True(asInterface.HasAccess("/" + groups, granted.AccessName));
			Assert.True(asInterface.HaveAccRight(groups + "/" + granted.AccessName));
			// With two paths the answer is false because the second path is refused, so every path
			// given must be granted.
			Assert.False(asInterface.HaveAccRight(groups + "/" + granted.AccessName, groups + "/" + refused.AccessName));
			// An unknown group or item name yields false, not an error.
			Assert.False(user.HasAccess(top.AccessGroupName, "nosuchgroup", granted.AccessName));
			Assert.False(user.HasAccess(top.AccessGroupName, sub.AccessGroupName, "nosuchitem"));
		}

		[Fact]
		public void GetAccessIdAndGetGroupIdInEveryForm()
		{
			AccessUser user = Builders.User();
			AccessGroup top = Builders.Group(user);
			AccessGroup sub = Builders.Group(user, top.AccessGroupKey);
			AccessItem item = Builders.Item(user, sub.AccessGroupKey);
			IAccessUser asInterface = user;
			string groups = top.AccessGroupName + "/" + sub.AccessGroupName;
			List<string> groupList = new List<string> { top.AccessGroupName, sub.AccessGroupName };
			List<string> itemList = new List<string> { top.AccessGroupName, sub.AccessGroupName, item.AccessName };
			Result res;

			// names match without case, on a cold cache as on a warm one
			Assert.Equal(sub.AccessGroupKey, user.GetGroupId(out res, top.AccessGroupName.ToUpper(), sub.AccessGroupName.ToUpper()));
			Assert.Equal(item.AccessId, user.GetAccessId(groupList, item.AccessName, out res));
			Assert.Equal(item.AccessId, user.GetAccessId(out res, top.AccessGroupName, sub.AccessGroupName, item.AccessName));
			Assert.Equal(item.AccessId, user.GetAccessId(itemList, out res));
			Assert.Equal(item.AccessId, user.GetAccessId(true, itemList, out res));
			Assert.Equal(item.AccessId, asInterface.GetAccessId(groups, item.AccessName, out res));
			Assert.Equal(item.AccessId, asInterface.GetAccessId(groups + "/" + item.AccessName, out res));
			Assert.Equal(sub.AccessGroupKey, user.GetGroupId(out res, top.AccessGroupName, sub.AccessGroupName));
			Assert.Equal(sub.AccessGroupKey, user.GetGroupId(groupList, out res));
			Assert.Equal(sub.AccessGroupKey, asInterface.GetGroupId(groups, out res));
			Assert.True(res.IsSuccess);
			// An empty group list resolves to the root key 999.
			Assert.Equal(999, user.GetGroupId(new List<string>(), out res));

			// A failed lookup returns 0 and sets res.Code. An unknown item gives 2934002 and an
			// unknown group gives 2934001, also when the group is the first part of a single path
			// string.
			Assert.Equal(0, user.GetAccessId(groupList, "nosuchitem", out res));
			Assert.Equal(2934002L, res.Code);
			Assert.Equal(0, user.GetGroupId(out res, top.AccessGroupName, "nosuchgroup"));
			Assert.Equal(2934001L, res.Code);
			Assert.Equal(0, asInterface.GetAccessId("nosuchgroup/" + item.AccessName, out res));
			Assert.Equal(2934001L, res.Code);
		}

		[Fact]
		public void GroupLookupsHonourTheConfiguredAccessVersions()
		{
			AccessUser user = Builders.User();
			AccessGroup current = VersionedGroup(user, "1.0", "3.0");
			AccessGroup future = VersionedGroup(user, "3.0", null);
			AccessGroup retired = VersionedGroup(user, null, "2.0");
			AccessItem futureItem = Builders.Item(user, future.AccessGroupKey);
			SystemConfiguration config = ServerApplication.SysConfig;
			string low = config.LowAccessVersion;
			string high = config.HighAccessVersion;
			try
			{
				config.LowAccessVersion = "2.0";
				config.HighAccessVersion = "2.0";
				// Without this, lookups could answer from cache entries made under the old version
				// range.
				user.ClearAccessCaches();
				Result res;

				// With both bounds at 2.0, the 1.0 to 3.0 group is found, while the group starting
				// at 3.0 and the group ending at 2.0 are not.
				Assert.Equal(current.AccessGroupKey, user.GetGroupId(out res, current.AccessGroupName));
				Assert.Equal(0, user.GetGroupId(out res, future.AccessGroupName));
				Assert.Equal(2934001L, res.Code);
				Assert.Equal(0, user.GetGroupId(out res, retired.AccessGroupName));
				Assert.Equal(2934001L, res.Code);
				List<string> path = new List<string> { future.AccessGroupName, futureItem.AccessName };
				// With false, the item under the future group is not found; with true it is, so
				// true lets the item lookup ignore the version range.
				Assert.Equal(0, user.GetAccessId(false, path, out res));
				Assert.Equal(futureItem.AccessId, user.GetAccessId(true, path, out res));
			}
			finally
			{
				config.LowAccessVersion = low;
				config.HighAccessVersion = high;
				// Clearing again after the restore keeps entries made under the test's range out
				// of later lookups.
				user.ClearAccessCaches();
			}
		}

		[Fact]
		public void GetAccessPathAndGetGroupPathWalkUpToTheRoot()
		{
			AccessUser user = Builders.User();
			AccessGroup top = Builders.Group(user);
			// The name contains both '/' and '\', so the joined text paths must escape it.
			AccessGroup sub = Builders.Group(user, top.AccessGroupKey, Builders.Unique(@"In/Out\"));
			AccessItem item = Builders.Item(user, sub.AccessGroupKey);
			IAccessUser asInterface = user;
			IList<string> path;
			string text;
			Result res;

			// The list form gives the names from the top group down to the item.
			user.GetAccessPath(item.AccessId, out path).Assert();
			Assert.Equal(new[] { top.AccessGroupName, sub.AccessGroupName, item.AccessName }, path);
			user.GetGroupPath(sub.AccessGroupKey, out path).Assert();
			Assert.Equal(new[] { top.AccessGroupName, sub.AccessGroupName }, path);
			// The root key gives an empty path with success.
			user.GetGroupPath(999, out path).Assert();
			Assert.Empty(path);
			// a '/' in a name is escaped, so the path one form gives, another resolves
			asInterface.GetAccPath(item.AccessId, out text).Assert();
			Assert.Equal(item.AccessId, asInterface.GetAccessId(text, out res));
			asInterface.GetGrpPath(sub.AccessGroupKey, out text).Assert();
			Assert.Equal(sub.AccessGroupKey, asInterface.GetGroupId(text, out res));
			Assert.Equal(item.AccessId, asInterface.GetAccessId(text, item.AccessName, out res));

			// Both item 1 and an id near int.MaxValue fail with 2934002.
			Assert.Equal(2934002L, user.GetAccessPath(1, out path).Code);
			Assert.Equal(2934002L, user.GetAccessPath(int.MaxValue - 1, out path).Code);
			Assert.Equal(2934002L, asInterface.GetAccPath(int.MaxValue - 1, out text).Code);
			// On failure the text form is empty, not null.
			Assert.Equal("", text);
			Assert.Equal(2934002L, asInterface.GetGrpPath(int.MaxValue - 1, out text).Code);
		}

		[Fact]
		public void ClearAccessCachesMakesARenamedGroupResolveByItsNewName()
		{
			AccessUser user = Builders.User();
			AccessGroup group = Builders.Group(user);
			AccessItem item = Builders.Item(user, group.AccessGroupKey);
			string oldName = group.AccessGroupName;
			string newName = Builders.Unique("renamed");
			Result res;
			Assert.Equal(item.AccessId, user.GetAccessId(out res, oldName, item.AccessName));

			DBParameterCollection parms = new DBParameterCollection();
			parms.Add(new DBParameter("@name", newName));
			parms.Add(new DBParameter("@key", group.AccessGroupKey));
			// The name is changed in the table directly, bypassing the component, so the user's
			// cache still holds the old name.
			DataServices.ExecSQLNonSelect(ServerApplication.DefaultProvider, "UPDATE core_accesscontrol.accessgroups SET groupname = @name WHERE groupkey = @key", parms).Assert();
			Assert.Equal(item.AccessId, user.GetAccessId(out res, oldName, item.AccessName));
			user.ClearAccessCaches().Assert();
			Assert.Equal(0, user.GetAccessId(out res, oldName, item.AccessName));
			Assert.Equal(2934001L, res.Code);

			Assert.Equal(group.AccessGroupKey, user.GetGroupId(out res, newName));
			string lastName = Builders.Unique("renamed");
			// A rename through the group component's Update is seen at once without clearing,
			// unlike the direct SQL change above.
			group.AccessGroupName = lastName;
			group.Update().Assert();
			Assert.Equal(0, user.GetGroupId(out res, newName));
			Assert.Equal(item.AccessId, user.GetAccessId(out res, lastName, item.AccessName));
		}

		[Fact]
		public void TheLicenceCheckRefusesEveryLicence()
		{
			AccessUser user = Builders.User();
			// A null or blank licence string counts as held, while each named licence is refused
			// and every list comes back empty.
			Assert.True(user.HasLicense(null));
			Assert.True(user.HasLicense(" "));
			Assert.False(user.HasLicense("RMS|CAD"));
			Assert.False(user.HasPurchasedServerLicense("RMS|CAD"));
			Assert.False(user.HasAssignedServerLicense("RMS|CAD"));
			Assert.Empty(user.GetPurchasedServerLicList());
			Assert.Empty(user.GetPurchasedServerLicListByID());
			Assert.Empty(user.GetAssignedServerLicList());
			Assert.Empty(user.GetUserLicList());
			// GetSelfLicense and clearing the licence cache succeed without changing the answers.
			user.GetSelfLicense(user.UserKey).Assert();
			user.ClearUserLicenseCache().Assert();
			Assert.False(user.HasLicense("RMS"));

			// A copy of the running settings with AgencyID set to 0 is written to a temporary
			// file, and the server is restarted on it.
			string settingsPath = Path.Combine(AppContext.BaseDirectory, ServerApplication.SettingsFileName);
			string noAgencyPath = Path.Combine(Path.GetTempPath(), Builders.Unique("settings") + ".json");
			ServerSettings settings = JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(settingsPath));
			settings.AgencyID = 0;
			File.WriteAllText(noAgencyPath, JsonSerializer.Serialize(settings));
			try
			{
				ServerApplication.Start(noAgencyPath);
				AccessUser noAgency = Builders.User();
				// With no agency, GetSelfLicense returns this code, and HasLicense throws a
				// ResultException carrying the same code instead of returning false.
				Assert.Equal(2997001L, noAgency.GetSelfLicense(noAgency.UserKey).Code);
				ResultException refused = Assert.Throws<ResultException>(() => noAgency.HasLicense("RMS"));
				Assert.Equal(2997001L, refused.Result.Code);
			}
			finally
			{
				// The server is restarted on the original settings and the copy is deleted even
				// when an assert fails, so later tests run on the usual configuration.
				ServerApplication.Start(settingsPath);
				File.Delete(noAgencyPath);
			}
		}

		[Fact]
		public void GetTicketEncryptsProviderUserNameAndAuthorizationCode()
		{
			AccessUser user = Builders.User("Secret#2024");
			AccessUser other = Builders.User("Secret#2024");
			string ticket;
			string otherTicket;
			user.GetTicket(out ticket).Assert();
			other.GetTicket(out otherTicket).Assert();

			// Both users are built with the same argument, so the tickets differ through their
			// provider, user name or authorization code.
			Assert.NotEqual(ticket, otherTicket);
			Assert.DoesNotContain(user.UserName, ticket);
			// The ticket is the Base64 form of a 16-byte IV followed by AES-CBC ciphertext with
			// PKCS7 padding. The key is the SHA-256 hash of the UTF-8 bytes of
			// ServerApplication.TicketKey.
			byte[] bytes = Convert.FromBase64String(ticket);
			using (Aes aes = Aes.Create())
			{
				aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(ServerApplication.TicketKey));
				byte[] plain = aes.DecryptCbc(bytes.AsSpan(16).ToArray(), bytes.AsSpan(0, 16).ToArray(), PaddingMode.PKCS7);
				// The plain text is split on '|'. Its first three fields must be the provider
				// name, the user name and the authorization code; any later fields are not
				// checked.
				string[] parts = Encoding.UTF8.GetString(plain).Split('|');
				Assert.Equal(new[] { user.ProviderName, user.UserName, user.AuthorizationCode }, parts[0..3]);
			}
		}

		[Fact]
		public void PreferencesAreMadeOnceForTheUser()
		{
			AccessUser user = Builders.User();
			UserPreferences prefs = user.Preferences;
			// Each read of the property returns the same object, and that object points back to
			// the user.
			Assert.Same(prefs, user.Preferences);
			Assert.Same(user, prefs.User);
			Assert.Equal(ProductPreferences.Welririx8, prefs.BasePreferences);
		}

		[Fact]
		public void BatchModeSwitchesTheBatchFlags()
		{
			AccessUser user = Builders.User();
			user.StartBatchMode().Assert();
			// StartBatchMode sets every bit that int.MaxValue holds.
			Assert.Equal((ComponentBatchFlags)int.MaxValue, user.BatchFlags);
			// Turning one flag off leaves the other flags on.
			user.SetBatchFlagOff(ComponentBatchFlags.CreateIfNewProviderGiven).Assert();
			Assert.False(user.BatchFlags.HasFlag(ComponentBatchFlags.CreateIfNewProviderGiven));
			Assert.True(user.BatchFlags.HasFlag(ComponentBatchFlags.AllowNonTransActable));
			// EndBatchMode resets the flags to None, and SetBatchFlagOn then works outside batch
			// mode too.
			user.EndBatchMode().Assert();
			Assert.Equal(ComponentBatchFlags.None, user.BatchFlags);
			user.SetBatchFlagOn(ComponentBatchFlags.AllowNonTransActable).Assert();
			Assert.Equal(ComponentBatchFlags.AllowNonTransActable, user.BatchFlags);
		}
	}
}
