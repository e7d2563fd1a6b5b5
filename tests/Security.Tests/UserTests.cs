/*
 * Database-backed xUnit tests for user accounts: adding, loading, updating and deleting users,
 * setting and checking passwords, the user logs those steps write, and access checks through
 * roles. Each test builds its own users, roles and employees through Builders. It then checks the
 * outcome both through the objects' Result codes and by reading the stored rows with Rows. The
 * tests read and write the shared ServerApplication.SysConfig. Each one that changes a password,
 * expiry or lockout setting saves the old value first and puts it back in a finally block, so
 * later tests see the defaults.
 */
using System;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Resources;
using Xunit;

namespace Security.Tests
{
	/// <summary>Users, passwords and signing in, through AccessUser, AccessUserCollection and the user logs.</summary>
	[Collection("Database")]
	public class UserTests
	{
		/// <summary>
		/// Shared password for users that need one; it meets every complexity rule tested below, so
		/// Builders.User and SetPassword accept it.
		/// </summary>
		private const string Password = "Secret#2024";

		private static CDBProvider Provider
		{
			get { return ServerApplication.DefaultProvider; }
		}

		/// <summary>The rows of the user's table (ZACCUSR or ZUSRLOG) that hold the user's key.</summary>
		private static DataRowCollection Rows(string table, int userKey)
		{
			// Filled by ExecSQL through the ref parameter; the rows of its first table are
			// returned.
			DataSet ds = null;
			DBParameterCollection parms = new DBParameterCollection();
			parms.Add(new DBParameter("@key", userKey));
			// The table name is joined into the SQL text, while the key goes in as the @key
			// parameter.
			DataServices.ExecSQL(Provider, "SELECT * FROM core_accesscontrol." + table + " WHERE usrkey = @key", parms, ref ds).Assert();
			return ds.Tables[0].Rows;
		}

		private static AccessUser NewUser(AccessUser signedIn)
		{
			// Users are made by type name through ServerApplication rather than a constructor,
			// with signedIn passed as the third argument.
			return (AccessUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUser", null, signedIn);
		}

		/// <summary>A fresh instance of the user, loaded by key.</summary>
		private static AccessUser Reload(AccessUser user)
		{
			// A separate instance is used so the checks see what was stored, not values still held
			// in memory by the original object.
			AccessUser fresh = NewUser(user);
			fresh.UserKey = user.UserKey;
			fresh.Load().Assert();
			return fresh;
		}

		/// <summary>The legacy encoding that ComparePasswordToAuthCode decodes: two digits per character.</summary>
		private static string LegacyCode(string password)
		{
			StringBuilder code = new StringBuilder();
			for (int i = 0; i < password.Length; i++)
			{
				// The sum reduces to character code minus 38 plus position, padded to two digits:
				// for the test password below, '#' at position 3 gives 35 - 38 + 3 = 0, written
				// "00".
				code.Append(((int)password[i] + 26 - 65 + 1 + i).ToString("00"));
			}
			return code.ToString();
		}

		[Fact]
		public void UserAddLoadByIdUpdateDelete()
		{
			AccessUser user = Builders.User(Password);
			// Checks that Add assigned a key above 1.
			Assert.True(user.UserKey > 1);
			Builders.Member(user, Builders.Role(user), user);

			AccessUser byName = NewUser(user);
			byName.UserName = user.UserName;
			// LoadByID finds the user from UserName alone; the key is filled in by the load.
			Result loaded = byName.LoadByID();
			Assert.True(loaded.IsSuccess && !loaded.IsNoDataFound);
			Assert.Equal(user.UserKey, byName.UserKey);

			byName.DataGroup = "DG1";
			byName.WindowsName = "DOM\\" + user.UserName;
			byName.Update().Assert();
			AccessUser fresh = Reload(user);
			Assert.Equal("DG1", fresh.DataGroup);
			Assert.Equal("DOM\\" + user.UserName, fresh.WindowsName);
			// a name that differs only in case is the same name
			AccessUser twin = NewUser(user);
			twin.UserName = user.UserName.ToUpper();
			Assert.True(twin.Add().HasFailed);

			fresh.Delete().Assert();
			// Deleting through the reloaded instance removes the account row itself.
			Assert.Equal(0, Rows("zaccusr", user.UserKey).Count);
			// its user logs and role users go with it
			Assert.Equal(0, Rows("zusrlog", user.UserKey).Count);
			Assert.Equal(0, Rows("roleusers", user.UserKey).Count);
			AccessUser gone = NewUser(user);
			gone.UserName = user.UserName;
			Assert.True(gone.LoadByID().IsNoDataFound);

			AccessUser nameless = NewUser(user);
			Result refused = nameless.Add();
			Assert.True(refused.HasFailed);
			// A user with no name is refused, and the first error carries this code.
			Assert.Equal(1177002L, refused[0].Code);
		}

		[Fact]
		public void LoadByNTUserNameIgnoresCase()
		{
			AccessUser first = Builders.User();
			AccessUser second = Builders.User();
			first.WindowsName = "Dom\\Mixed" + first.UserName;
			first.Update().Assert();
			second.WindowsName = "Dom\\Mixed" + second.UserName;
			second.Update().Assert();

			AccessUser found = NewUser(first);
			// The two users' Windows names differ only after the shared prefix, and the lookup
			// name is all lower case, so a match on the right key shows the case is ignored.
			found.LoadByNTUserName(("DOM\\MIXED" + second.UserName).ToLowerInvariant()).Assert();
			Assert.Equal(second.UserKey, found.UserKey);
			Assert.Equal(second.UserName, found.UserName);

			AccessUser none = NewUser(first);
			Assert.True(none.LoadByNTUserName("Dom\\nobody" + first.UserName).IsNoDataFound);
			// A miss leaves the instance unloaded.
			Assert.False(none.IsLoaded);
		}

		[Fact]
		public void GetAllUserListsEveryUserByKey()
		{
			AccessUser first = Builders.User();
			AccessUser second = Builders.User();
			AccessUserCollection users = (AccessUserCollection)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUserCollection", null, first);
			// The table maps each user key to its user name, so lookups use the int keys.
			Hashtable all = users.GetAllUser(first.UsersDefaultProvider);
			Assert.Equal(first.UserName, all[first.UserKey]);
			Assert.Equal(second.UserName, all[second.UserKey]);
		}

		[Fact]
		public void CloneUserLoadsTheSameUserAsANewInstance()
		{
			AccessUser user = Builders.User(Password);
			// Set only in memory, without Update, so the clone must copy it from the instance.
			user.SuspendPreferences = true;
			IAccessUser clone = user.CloneUser();
			Assert.NotSame(user, clone);
			Assert.Equal(user.UserKey, clone.UserKey);
			Assert.Equal(user.UserName, clone.UserName);
			Assert.Equal(user.AuthorizationCode, ((AccessUser)clone).AuthorizationCode);
			Assert.True(clone.SuspendPreferences);
		}

		[Fact]
		public void GetRoleKeysGivesTheKeysOfTheUsersRoles()
		{
			AccessUser user = Builders.User();
			AccessUser member = Builders.User();
			AccessRole first = Builders.Role(user);
			AccessRole second = Builders.Role(user);
			// A third role with no members, which must not appear in the keys.
			Builders.Role(user);
			Builders.Member(user, first, member);
			Builders.Member(user, second, member);

			int[] keys;
			member.GetRoleKeys(out keys).Assert();
			// Sorted because the order of the returned keys is not checked.
			Array.Sort(keys);
			Assert.Equal(new int[] { first.RoleKey, second.RoleKey }, keys);

			user.GetRoleKeys(out keys).Assert();
			// Creating roles does not make a user a member, so this user has none.
			Assert.Empty(keys);
		}

		[Fact]
		public void SetPasswordRefusesEachComplexityRule()
		{
			AccessUser user = Builders.User();
			// A too-short password has its own code; all-lower and all-upper case passwords share
			// the next one.
			Assert.Equal(1177006L, user.SetPassword("Ab#1")[0].Code);
			Assert.Equal(1177005L, user.SetPassword("secret#2024")[0].Code);
			Assert.Equal(1177005L, user.SetPassword("SECRET#2024")[0].Code);
			Assert.Equal(1177008L, user.SetPassword("Secret#word")[0].Code);
			Assert.Equal(1177007L, user.SetPassword("Secret2024")[0].Code);
			// After every refusal, no authorization code is stored and no log row is written.
			Assert.True(Rows("zaccusr", user.UserKey)[0].IsNull("authcode"));
			Assert.Equal(0, Rows("zusrlog", user.UserKey).Count);

			SystemConfiguration config = ServerApplication.SysConfig;
			bool mixed = config.PasswordRequireMixedCase;
			bool numeric = config.PasswordRequireNumericCharacter;
			bool special = config.PasswordRequireSpecialCharacter;
			try
			{
				// With these three rules off, a lower-case word with no digits or symbols passes.
				config.PasswordRequireMixedCase = false;
				config.PasswordRequireNumericCharacter = false;
				config.PasswordRequireSpecialCharacter = false;
				user.SetPassword("plainword").Assert();
			}
			finally
			{
				config.PasswordRequireMixedCase = mixed;
				config.PasswordRequireNumericCharacter = numeric;
				config.PasswordRequireSpecialCharacter = special;
			}
		}

		[Fact]
		public void SetPasswordRefusesAPasswordWithinTheHistoryLength()
		{
			AccessUser user = Builders.User("First#001");
			user.SetPassword("Second#002").Assert();
			Result refused = user.SetPassword("First#001");
			Assert.True(refused.HasFailed);
			Assert.Equal(1177009L, refused[0].Code);
			// The refused change adds no row: the two logs come from the first and second
			// passwords.
			Assert.Equal(2, Rows("zusrlog", user.UserKey).Count);

			user.SetPassword("Third#003").Assert();
			user.SetPassword("Fourth#004").Assert();
			// Once three other passwords have followed it, the first one falls outside the history
			// and is accepted again.
			user.SetPassword("First#001").Assert();
			bool ok;
			Reload(user).ComparePassword("First#001", out ok).Assert();
			Assert.True(ok);
		}

		[Fact]
		public void SetPasswordStoresSaltedHashExpiryResetAttemptsAndLog()
		{
			AccessUser user = Builders.User();
			// Attempts are set above zero first so the reset to 0 by SetPassword can be seen.
			user.LoginAttempts = 2;
			user.Update().Assert();
			DateTime before = DateTime.Now;
			user.SetPassword(Password).Assert();

			DataRow row = Rows("zaccusr", user.UserKey)[0];
			string code = (string)row["authcode"];
			string salt = code.Substring(0, code.IndexOf('$'));
			// The stored code is the salt, a '$', then the Base64 SHA-1 hash of the UTF-8 bytes of
			// the password followed by that salt.
			Assert.Equal(salt + "$" + Convert.ToBase64String(SHA1.HashData(Encoding.UTF8.GetBytes(Password + salt))), code);
			Assert.DoesNotContain(Password, code);
			DateTime expiry = (DateTime)row["passexpdttm"];
			// Expiry is 90 days after the call, with one second of slack on each side for clock
			// drift during the test.
			Assert.InRange(expiry, before.AddDays(90).AddSeconds(-1), DateTime.Now.AddDays(90).AddSeconds(1));
			Assert.Equal(0, Provider.GetInt(row["loginattempts"]));

			DataRowCollection logs = Rows("zusrlog", user.UserKey);
			Assert.Single(logs);
			// The log row holds the same salted code as the account row.
			Assert.Equal(code, logs[0]["authcode"]);
			Assert.False(logs[0].IsNull("usgdttm"));

			SystemConfiguration config = ServerApplication.SysConfig;
			int days = config.PasswordDaysUntilExpiration;
			try
			{
				// Zero days until expiration means the new password gets no expiry date at all.
				config.PasswordDaysUntilExpiration = 0;
				user.SetPassword("Other#2025").Assert();
			}
			finally
			{
				config.PasswordDaysUntilExpiration = days;
			}
			Assert.True(Rows("zaccusr", user.UserKey)[0].IsNull("passexpdttm"));
		}

		[Fact]
		public void GetLatestGivesTheNewestUserLog()
		{
			AccessUser user = Builders.User("First#001");
			user.SetPassword("Second#002").Assert();
			user.SetPassword("Third#003").Assert();
			string newest = Reload(user).AuthorizationCode;

			UserLogCollection logs = (UserLogCollection)ServerApplication.NewComponent("Welririx.Core.AccessControl.UserLogCollection", null, user);
			logs.User = user.UserKey;
			IUserLog latest;
			logs.GetLatest(out latest).Assert();
			// One log per password: the one set by the builder and the two set here.
			Assert.Equal(3, logs.Count);
			Assert.Equal(newest, latest.AuthorizationCode);

			AccessUser without = Builders.User();
			UserLogCollection none = (UserLogCollection)ServerApplication.NewComponent("Welririx.Core.AccessControl.UserLogCollection", null, user);
			none.User = without.UserKey;
			// A user with no logs gives NoDataFound and leaves the out value null.
			Assert.True(none.GetLatest(out latest).IsNoDataFound);
			Assert.Null(latest);
		}

		[Fact]
		public void ComparePasswordCountsAttemptsResetsThemAndLocksOut()
		{
			AccessUser user = Builders.User(Password);
			bool ok;
			// A wrong password is not a failed Result; only the out flag is false.
			user.ComparePassword("Wrong#0001", out ok).Assert();
			Assert.False(ok);
			user.ComparePassword("Wrong#0002", out ok).Assert();
			Assert.False(ok);
			// Each wrong try adds one to the stored count.
			Assert.Equal(2, Provider.GetInt(Rows("zaccusr", user.UserKey)[0]["loginattempts"]));

			user.ComparePassword(Password, out ok).Assert();
			Assert.True(ok);
			Assert.Equal(0, Provider.GetInt(Rows("zaccusr", user.UserKey)[0]["loginattempts"]));

			// Three more wrong tries bring the count to three, which the check below treats as
			// locked.
			for (int i = 0; i < 3; i++)
			{
				user.ComparePassword("Wrong#0003", out ok).Assert();
			}
			// A fresh instance reads the stored count of three.
			AccessUser fresh = Reload(user);
			Result locked = fresh.ComparePassword(Password, out ok);
			Assert.Equal(1177010L, locked[0].Code);
			Assert.False(ok);
			// While locked, even the right password leaves the count unchanged.
			Assert.Equal(3, Provider.GetInt(Rows("zaccusr", user.UserKey)[0]["loginattempts"]));

			SystemConfiguration config = ServerApplication.SysConfig;
			int attempts = config.LoginAttemptsBeforeLockout;
			try
			{
				// A limit of zero turns lockout off, so the right password is accepted despite the
				// stored count.
				config.LoginAttemptsBeforeLockout = 0;
				fresh.ComparePassword(Password, out ok).Assert();
				Assert.True(ok);
			}
			finally
			{
				config.LoginAttemptsBeforeLockout = attempts;
			}
		}

		[Fact]
		public void ComparePasswordRefusesAnExpiredPassword()
		{
			AccessUser user = Builders.User(Password);
			// An expiry date in the past, saved and reloaded, makes even the right password fail.
			user.PasswordExpireDate = DateTime.Now.AddDays(-1);
			user.Update().Assert();
			bool ok;
			Result expired = Reload(user).ComparePassword(Password, out ok);
			Assert.True(expired.HasFailed);
			Assert.Equal(1177004L, expired[0].Code);
		}

		[Fact]
		public void ComparePasswordRefusesAnEmployeeNotYetHiredOrAlreadyGone()
		{
			AccessUser user = Builders.User(Password);
			// First an employee whose hire date is still a week away, then one whose expiry date
			// passed yesterday; both give the same code.
			foreach (bool hired in new bool[] { false, true })
			{
				Employee employee = (Employee)ServerApplication.NewComponent("Welririx.Resources.Employee", null, user);
				employee.EmployeeID = Builders.Unique("e");
				if (hired)
				{
					employee.HireDate = DateTime.Today.AddYears(-1);
					employee.ExpireDate = DateTime.Today.AddDays(-1);
				}
				else
				{
					employee.HireDate = DateTime.Today.AddDays(7);
				}
				employee.Add().Assert();
				user.Employee = employee;
				user.Update().Assert();
				// The stored employee id may carry padding, hence the Trim.
				Assert.Equal(employee.EmployeeID, ((string)Rows("zaccusr", user.UserKey)[0]["empid"]).Trim());

				bool ok;
				Result inactive = Reload(user).ComparePassword(Password, out ok);
				Assert.Equal(1177011L, inactive[0].Code);
				Assert.False(ok);
			}

			Employee active = (Employee)ServerApplication.NewComponent("Welririx.Resources.Employee", null, user);
			active.EmployeeID = Builders.Unique("e");
			// Hired today and expiring tomorrow counts as active, so the password is accepted.
			active.HireDate = DateTime.Today;
			active.ExpireDate = DateTime.Today.AddDays(1);
			active.Add().Assert();
			user.Employee = active;
			user.Update().Assert();
			bool okActive;
			Reload(user).ComparePassword(Password, out okActive).Assert();
			Assert.True(okActive);
		}

		[Fact]
		public void ComparePasswordAcceptsALegacyOrEmptyAuthorizationCode()
		{
			AccessUser user = Builders.User();
			// A code in the legacy two-digit form, not a salted hash, is still checked correctly.
			user.AuthorizationCode = LegacyCode("Old#pass9");
			user.Update().Assert();
			AccessUser fresh = Reload(user);
			bool ok;
			fresh.ComparePassword("Old#pass9", out ok).Assert();
			Assert.True(ok);
			fresh.ComparePassword("Old#pass8", out ok).Assert();
			Assert.False(ok);

			AccessUser without = Reload(Builders.User());
			// A user with no stored code accepts only the empty password.
			without.ComparePassword("", out ok).Assert();
			Assert.True(ok);
			without.ComparePassword(Password, out ok).Assert();
			Assert.False(ok);
		}

		[Fact]
		public void VerifyPasswordWithAccessNeedsPasswordAndARoleGrant()
		{
			AccessUser admin = Builders.User();
			AccessUser member = Builders.User(Password);
			AccessGroup group = Builders.Group(admin);
			AccessItem granted = Builders.Item(admin, group.AccessGroupKey);
			AccessItem other = Builders.Item(admin, group.AccessGroupKey);
			AccessRole role = Builders.Role(admin);
			Builders.Grant(admin, role, granted.AccessId);
			Builders.Member(admin, role, member);

			Result res;
			// True only when the password matches and one of the member's roles grants that access
			// id.
			Assert.True(NewUser(admin).VerifyPasswordWithAccess(member.UserName, Password, granted.AccessId, out res));
			Assert.True(res.IsSuccess);
			Assert.False(NewUser(admin).VerifyPasswordWithAccess(member.UserName, Password, other.AccessId, out res));
			Assert.False(NewUser(admin).VerifyPasswordWithAccess(member.UserName, "Wrong#0001", granted.AccessId, out res));
			Assert.False(NewUser(admin).VerifyPasswordWithAccess(Builders.Unique("nobody"), Password, granted.AccessId, out res));
			// An unknown user name reports NoDataFound through the out result.
			Assert.True(res.IsNoDataFound);
		}
	}
}
