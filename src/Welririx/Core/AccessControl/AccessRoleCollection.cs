namespace Welririx.Core.AccessControl
{
	using System;
	using System.Security;
	using System.Security.Permissions;
	using Welririx.Core;
	using Welririx.Core.Business;

	/// <summary>
	/// Represents a collection of access roles.
	/// </summary>
	/// <remarks>
	/// The <see cref="AccessRoleCollection"/> type contains 0 to many <see cref="AccessRole"/>.  
	/// </remarks>
	[Serializable]
	public class AccessRoleCollection : Welririx.Core.AccessControl.AccessRoleCollectionBase, Welririx.Core.AccessControl.IAccessRoleCollection
	{

		/// <summary>
		/// Constructs a new instance of a <see cref="AccessRoleCollection"/> using the default underlying data store, using current connection information.
		/// </summary>
		public AccessRoleCollection() {}
	}
}
