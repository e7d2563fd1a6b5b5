// Another module's interfaces (Welririx.Mobile data selections), written here for AccessRoleBase.DataSelectionForeignKey_RoleKey: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.Mobile
{
	/// <summary>
	/// The filter properties of the data selection collection reached through an interface.
	/// </summary>
	public interface IDataSelectionCollectionBase
	{
		/// <summary>
		/// ROLEKEY filter.
		/// </summary>
		int AccessRole { get; set; }
	}

	/// <summary>
	/// The mobile data selections of an access role.
	/// </summary>
	public interface IDataSelectionCollection : IDataSelectionCollectionBase, IComponentCollection
	{
	}
}
