// Another module's interfaces (Welririx.Core.Reporting ad hoc reports), written here for AccessUserBase.ReportUserId: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.Core.Reporting
{
	/// <summary>
	/// The filter properties of the ad hoc report collection reached through an interface.
	/// </summary>
	public interface IAdhocReportCollectionBase
	{
		/// <summary>
		/// USRKEY filter.
		/// </summary>
		int User { get; set; }
	}

	/// <summary>
	/// The ad hoc reports of an access user.
	/// </summary>
	public interface IAdhocReportCollection : IAdhocReportCollectionBase, IComponentCollection
	{
	}
}
