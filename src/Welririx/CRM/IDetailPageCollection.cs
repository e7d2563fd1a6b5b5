// Another module's interfaces (Welririx.CRM detail pages), written here for AccessItemBase.DetailPageAccessItem*: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.CRM
{
	/// <summary>
	/// The filter properties of the detail page collection reached through an interface.
	/// </summary>
	public interface IDetailPageCollectionBase
	{
		/// <summary>
		/// Filter on the access id that guards adding.
		/// </summary>
		int AccessIDAdd { get; set; }

		/// <summary>
		/// Filter on the access id that guards updating.
		/// </summary>
		int AccessIDUpdate { get; set; }

		/// <summary>
		/// Filter on the access id that guards viewing.
		/// </summary>
		int AccessIDView { get; set; }
	}

	/// <summary>
	/// The detail pages guarded by an access item.
	/// </summary>
	public interface IDetailPageCollection : IDetailPageCollectionBase, IComponentCollection
	{
	}
}
