using System;
using System.Collections;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.AccessControl;

namespace Example
{
	/// <summary>
	/// Does the host's part: starts the server application from the settings, creates a user with a password, an access
	/// group with an item, and a role granting the item to the user, then prints what the checks return.
	/// </summary>
	public static class Program
	{
		public static int Main()
		{
			ServerApplication.Start();
			string suffix = DateTime.Now.ToString("HHmmss");

			AccessUser user = (AccessUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUser");
			user.UserName = "demo" + suffix;
			user.Add().Assert();
			user.SetPassword("Secret#2024").Assert();

			IAccessGroup group = ServerApplication.NewComponent<IAccessGroup>(user);
			group.AccessGroupName = "Reports" + suffix;
			group.AccessGroupParent.AccessGroupKey = 999;
			group.Add().Assert();

			IAccessItem item = (IAccessItem)ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessItem", null, user);
			item.AccessGroup.AccessGroupKey = group.AccessGroupKey;
			item.AccessName = "Print";
			item.Add().Assert();

			IAccessRole role = ServerApplication.NewComponent<IAccessRole>(user);
			role.RoleName = "Clerk" + suffix;
			role.Add().Assert();
			RoleRight right = (RoleRight)ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleRight", null, user);
			right.AddRoleRights(user.UsersDefaultProvider, role.RoleKey, new ArrayList { item.AccessId }).Assert();
			RoleUser roleUser = (RoleUser)ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleUser", null, user);
			roleUser.Role = role;
			roleUser.User = user;
			roleUser.Add().Assert();

			bool ok;
			Result compared = user.ComparePassword("Secret#2024", out ok);
			Console.WriteLine("ComparePassword: {0} ({1})", ok, compared);
			Console.WriteLine("HasAccess {0}/Print: {1}", group.AccessGroupName, user.HasAccess(group.AccessGroupName, "Print"));
			IList<string> path;
			user.GetAccessPath(item.AccessId, out path).Assert();
			Console.WriteLine("GetAccessPath({0}): {1}", item.AccessId, String.Join("/", path));
			return 0;
		}
	}
}
