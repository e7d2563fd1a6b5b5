// Another module's interfaces (Welririx.Core.Reporting ad hoc run monitor), written here for AccessUserBase.ReportRunUserId: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.Core.Reporting
{
	/// <summary>
	/// The filter properties of the ad hoc run monitor collection reached through an interface.
	/// </summary>
	public interface IAdhocRunMonitorCollectionBase
	{
		/// <summary>
		/// USRKEY filter.
		/// </summary>
		int User { get; set; }
	}

	/// <summary>
	/// The ad hoc report runs of an access user.
	/// </summary>
	public interface IAdhocRunMonitorCollection : IAdhocRunMonitorCollectionBase, IComponentCollection
	{
	}
}
