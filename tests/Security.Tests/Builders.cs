using System;
using System.Collections;
using Welririx.Core;
using Welririx.Core.AccessControl;

namespace Security.Tests
{
	/// <summary>Makes the rows the tests need through the module's own components, as the program joins them.</summary>
	public static class Builders
	{
		private static int _counter;

		/// <summary>A name no other test uses.</summary>
		public static string Unique(string prefix)
		{
			// Interlocked keeps the counter unique across tests run in parallel; the Guid part
			// keeps names apart between runs. Unique("u") gives, for example, "u7_3fa91c".
			return prefix + System.Threading.Interlocked.Increment(ref _counter) + "_" + Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		/// <summary>A new user, added; with a password when one is given.</summary>
		public static AccessUser User(string password = null)
		{
			// Made with no user, so it works on the server's default provider.
			AccessUser user = (AccessUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUser");
			user.UserName = Unique("u");
			user.Add().Assert();
			if (password != null)
			{
				// The password is set after Add, on a user whose row already exists.
				user.SetPassword(password).Assert();
			}
			return user;
		}

		/// <summary>A new access group under the parent (the root 999 by default), added with its permission item.</summary>
		public static AccessGroup Group(AccessUser user, int parentKey = 999, string name = null)
		{
			AccessGroup group = (AccessGroup)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessGroup", null, user);
			group.AccessGroupName = name ?? Unique("g");
			// The default parent 999 must exist in the schema the fixture loads.
			group.AccessGroupParent.AccessGroupKey = parentKey;
			group.Add().Assert();
			return group;
		}

		/// <summary>A new access item of the group, added.</summary>
		public static AccessItem Item(AccessUser user, int groupKey, string name = null)
		{
			AccessItem item = (AccessItem)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItem", null, user);
			item.AccessGroup.AccessGroupKey = groupKey;
			item.AccessName = name ?? Unique("i");
			item.Add().Assert();
			return item;
		}

		/// <summary>A new role, added.</summary>
		public static AccessRole Role(AccessUser user, string name = null)
		{
			AccessRole role = (AccessRole)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessRole", null, user);
			role.RoleName = name ?? Unique("r");
			role.Add().Assert();
			return role;
		}

		/// <summary>Grants the access ids to the role.</summary>
		public static void Grant(AccessUser user, AccessRole role, params int[] accessIds)
		{
			RoleRight right = (RoleRight)ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleRight", null, user);
			// The ids are boxed into an ArrayList, the type AddRoleRights takes.
			right.AddRoleRights(user.UsersDefaultProvider, role.RoleKey, new ArrayList(accessIds)).Assert();
		}

		/// <summary>Puts the user in the role.</summary>
		public static RoleUser Member(AccessUser user, AccessRole role, AccessUser member)
		{
			RoleUser roleUser = (RoleUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleUser", null, user);
			roleUser.Role = role;
			roleUser.User = member;
			roleUser.Add().Assert();
			return roleUser;
		}
	}
}
