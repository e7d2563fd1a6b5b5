// Another module's interfaces (Welririx.Core.RoleBasedFilters table filter roles), written here for AccessRoleBase.Role: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.Core.RoleBasedFilters
{
	/// <summary>
	/// The filter properties of the table filter role collection reached through an interface.
	/// </summary>
	public interface IRoleBasedTableFilterRoleCollectionBase
	{
		/// <summary>
		/// ROLEKEY filter.
		/// </summary>
		int AccessRole { get; set; }
	}

	/// <summary>
	/// The role-based table filters of an access role.
	/// </summary>
	public interface IRoleBasedTableFilterRoleCollection : IRoleBasedTableFilterRoleCollectionBase, IComponentCollection
	{
	}
}
