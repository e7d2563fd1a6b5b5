// The component interfaces of the access-control module. Members that IComponent already declares are not repeated.
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
	#region AccessUser

	/// <summary>
	/// The properties of the generated AccessUserBase.
	/// </summary>
	public interface IAccessUserBase
	{
		/// <summary>
		/// USRKEY, the user's key.
		/// </summary>
		int UserKey { get; set; }

		/// <summary>
		/// USRNAME, the user's login name.
		/// </summary>
		string UserName { get; set; }
	}

	/// <summary>
	/// An access user; also the type of a component's <c>UserInfo</c>.
	/// </summary>
	public interface IAccessUser : IAccessUserBase, IComponent
	{
		/// <summary>
		/// The provider of the user's components.
		/// </summary>
		CDBProvider UsersDefaultProvider { get; }

		/// <summary>
		/// Whether the user's preferences are left unloaded.
		/// </summary>
		bool SuspendPreferences { get; set; }

		/// <summary>
		/// The provider this user was loaded with.
		/// </summary>
		CDBProvider GetProvider();

		/// <summary>
		/// The provider that a component created for this user works on.
		/// </summary>
		CDBProvider GetComponentProvider(IComponent c);

		/// <summary>
		/// Clears the cached group and access-id paths.
		/// </summary>
		Result ClearAccessCaches();

		/// <summary>
		/// Whether the user holds the access id (deprecated, use HasAccess).
		/// </summary>
		bool HaveAccRight(int accId);

		/// <summary>
		/// Whether the user holds the item <paramref name="itemName"/> of the group path "grp/grp".
		/// </summary>
		bool HasAccess(string groupName, string itemName);

		/// <summary>
		/// Whether the user holds both access paths "grp/.../item".
		/// </summary>
		bool HaveAccRight(string accPath, string accPath2);

		/// <summary>
		/// Whether the user holds the access path "grp/.../item".
		/// </summary>
		bool HaveAccRight(string path);

		/// <summary>
		/// The access path "grp/.../item" of an access id.
		/// </summary>
		Result GetAccPath(int accId, out string path);

		/// <summary>
		/// The access id of an item in the group path "grp/grp".
		/// </summary>
		int GetAccessId(string groupPathName, string accessItemName, out Result res);

		/// <summary>
		/// The access id of the access path "grp/.../item".
		/// </summary>
		int GetAccessId(string accPath, out Result res);

		/// <summary>
		/// The group key of the group path "grp/grp".
		/// </summary>
		int GetGroupId(string grpPath, out Result res);

		/// <summary>
		/// The group path "grp/grp" of a group key.
		/// </summary>
		Result GetGrpPath(int grpId, out string path);
	}

	/// <summary>
	/// The session side of an access user (login, logout, session log).
	/// </summary>
	public interface IAccessUserSession
	{
	}

	/// <summary>
	/// The filter properties of the generated AccessUserCollectionBase.
	/// </summary>
	public interface IAccessUserCollectionBase
	{
	}

	/// <summary>
	/// A collection of access users.
	/// </summary>
	public interface IAccessUserCollection : IAccessUserCollectionBase, IComponentCollection
	{
	}

	#endregion

	#region AccessGroup

	/// <summary>
	/// The properties of the generated AccessGroupBase.
	/// </summary>
	public interface IAccessGroupBase
	{
		/// <summary>
		/// GROUPKEY, the group's key.
		/// </summary>
		int AccessGroupKey { get; set; }

		/// <summary>
		/// GROUPNAME.
		/// </summary>
		string AccessGroupName { get; set; }

		/// <summary>
		/// The parent group (PARENTKEY).
		/// </summary>
		IAccessGroup AccessGroupParent { get; set; }

		/// <summary>
		/// DISPLAY.
		/// </summary>
		bool Display { get; set; }

		/// <summary>
		/// ISVIRTUAL.
		/// </summary>
		bool IsVirtual { get; set; }

		/// <summary>
		/// SOURCEGRPKEY, the template group this group was cloned from.
		/// </summary>
		int SourceGroupKey { get; set; }

		/// <summary>
		/// LOVERSION.
		/// </summary>
		string LowVersion { get; set; }

		/// <summary>
		/// HIVERSION.
		/// </summary>
		string HighVersion { get; set; }
	}

	/// <summary>
	/// An access group.
	/// </summary>
	public interface IAccessGroup : IAccessGroupBase, IComponent
	{
		/// <summary>
		/// Adds the group and its group-permission item (deprecated, use Add).
		/// </summary>
		Result addAccessGrp(out int accId);
	}

	/// <summary>
	/// The filter properties of the generated AccessGroupCollectionBase.
	/// </summary>
	public interface IAccessGroupCollectionBase
	{
		/// <summary>
		/// PARENTKEY filter.
		/// </summary>
		int AccessGroupParent { get; set; }
	}

	/// <summary>
	/// A collection of access groups.
	/// </summary>
	public interface IAccessGroupCollection : IAccessGroupCollectionBase, IComponentCollection
	{
	}

	#endregion

	#region AccessItem

	/// <summary>
	/// The properties of the generated AccessItemBase.
	/// </summary>
	public interface IAccessItemBase
	{
		/// <summary>
		/// The item's group (ACCESSGROUPKEY).
		/// </summary>
		IAccessGroup AccessGroup { get; set; }

		/// <summary>
		/// ACCESSID, the item's key.
		/// </summary>
		int AccessId { get; set; }

		/// <summary>
		/// ACCESSNAME.
		/// </summary>
		string AccessName { get; set; }

		/// <summary>
		/// GROUPPERMISSION: the item that stands for its group.
		/// </summary>
		bool GroupPermission { get; set; }

		/// <summary>
		/// LOVERSION.
		/// </summary>
		string LowVersion { get; set; }

		/// <summary>
		/// HIVERSION.
		/// </summary>
		string HighVersion { get; set; }

		/// <summary>
		/// SOURCEID.
		/// </summary>
		int SourceId { get; set; }
	}

	/// <summary>
	/// An access item.
	/// </summary>
	public interface IAccessItem : IAccessItemBase, IComponent
	{
	}

	/// <summary>
	/// The filter properties of the generated AccessItemCollectionBase.
	/// </summary>
	public interface IAccessItemCollectionBase
	{
		/// <summary>
		/// ACCESSGROUPKEY filter.
		/// </summary>
		int AccessGroup { get; set; }
	}

	/// <summary>
	/// A collection of access items.
	/// </summary>
	public interface IAccessItemCollection : IAccessItemCollectionBase, IComponentCollection
	{
		/// <summary>
		/// GROUPPERMISSION filter.
		/// </summary>
		bool GroupPermission { get; set; }
	}

	#endregion

	#region AccessRole

	/// <summary>
	/// The properties of the generated AccessRoleBase.
	/// </summary>
	public interface IAccessRoleBase
	{
		/// <summary>
		/// ROLEKEY, the role's key.
		/// </summary>
		int RoleKey { get; set; }

		/// <summary>
		/// ROLENAME.
		/// </summary>
		string RoleName { get; set; }
	}

	/// <summary>
	/// An access role.
	/// </summary>
	public interface IAccessRole : IAccessRoleBase, IComponent
	{
		/// <summary>
		/// Deletes every right of this (loaded) role.
		/// </summary>
		Result DeleteRoleRights();
	}

	/// <summary>
	/// The filter properties of the generated AccessRoleCollectionBase.
	/// </summary>
	public interface IAccessRoleCollectionBase
	{
	}

	/// <summary>
	/// A collection of access roles.
	/// </summary>
	public interface IAccessRoleCollection : IAccessRoleCollectionBase, IComponentCollection
	{
	}

	#endregion

	#region RoleRight

	/// <summary>
	/// The properties of the generated RoleRightBase.
	/// </summary>
	public interface IRoleRightBase
	{
	}

	/// <summary>
	/// A role right: an access item granted to a role.
	/// </summary>
	public interface IRoleRight : IRoleRightBase, IComponent
	{
	}

	/// <summary>
	/// The filter properties of the generated RoleRightCollectionBase.
	/// </summary>
	public interface IRoleRightCollectionBase
	{
	}

	/// <summary>
	/// A collection of role rights.
	/// </summary>
	public interface IRoleRightCollection : IRoleRightCollectionBase, IComponentCollection
	{
	}

	#endregion

	#region RoleUser

	/// <summary>
	/// The properties of the generated RoleUserBase.
	/// </summary>
	public interface IRoleUserBase
	{
		/// <summary>
		/// The role (ROLEKEY).
		/// </summary>
		IAccessRole Role { get; set; }
	}

	/// <summary>
	/// A role user: a user holding a role.
	/// </summary>
	public interface IRoleUser : IRoleUserBase, IComponent
	{
	}

	/// <summary>
	/// The filter properties of the generated RoleUserCollectionBase.
	/// </summary>
	public interface IRoleUserCollectionBase
	{
	}

	/// <summary>
	/// A collection of role users.
	/// </summary>
	public interface IRoleUserCollection : IRoleUserCollectionBase, IComponentCollection
	{
	}

	#endregion

	#region SubRole

	/// <summary>
	/// The properties of the generated SubRoleBase.
	/// </summary>
	public interface ISubRoleBase
	{
	}

	/// <summary>
	/// A sub-role: a role placed under a parent role.
	/// </summary>
	public interface ISubRole : ISubRoleBase, IComponent
	{
	}

	/// <summary>
	/// The filter properties of the generated SubRoleCollectionBase.
	/// </summary>
	public interface ISubRoleCollectionBase
	{
	}

	/// <summary>
	/// A collection of sub-roles.
	/// </summary>
	public interface ISubRoleCollection : ISubRoleCollectionBase, IComponentCollection
	{
	}

	#endregion

	#region UserLog

	/// <summary>
	/// The properties of the generated UserLogBase.
	/// </summary>
	public interface IUserLogBase
	{
		/// <summary>
		/// AUTHCODE, the password code that was set.
		/// </summary>
		string AuthorizationCode { get; set; }

		/// <summary>
		/// USGDTTM, when the password was set.
		/// </summary>
		DateTime EffectiveDate { get; set; }

		/// <summary>
		/// The user (USRKEY).
		/// </summary>
		IAccessUser User { get; set; }
	}

	/// <summary>
	/// A user log: one entry of a user's password history.
	/// </summary>
	public interface IUserLog : IUserLogBase, IComponent
	{
	}

	/// <summary>
	/// The filter properties of the generated UserLogCollectionBase.
	/// </summary>
	public interface IUserLogCollectionBase
	{
		/// <summary>
		/// USRKEY filter.
		/// </summary>
		int User { get; set; }
	}

	/// <summary>
	/// A collection of user logs.
	/// </summary>
	public interface IUserLogCollection : IUserLogCollectionBase, IComponentCollection
	{
		/// <summary>
		/// Whether the password is none of the last <paramref name="historyLength"/> ones (-1: the whole history).
		/// </summary>
		Result IsPasswordUnique(string password, int historyLength, out bool unique);
	}

	#endregion

	#region Plain data

	/// <summary>
	/// A node of the permission tree (a group or an item), as the menus read it.
	/// </summary>
	public interface IPermissionName
	{
		/// <summary>
		/// The node's key.
		/// </summary>
		int GroupKey { get; set; }

		/// <summary>
		/// The node's name.
		/// </summary>
		string GroupName { get; set; }

		/// <summary>
		/// The key of the node's parent group.
		/// </summary>
		int GroupParent { get; set; }

		/// <summary>
		/// Whether the node is shown.
		/// </summary>
		bool Display { get; set; }
	}

	/// <summary>
	/// The names of a user holding a role.
	/// </summary>
	public interface IEmployeeNames
	{
	}

	#endregion
}
