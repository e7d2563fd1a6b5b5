// Another module's interfaces (Welririx.Core.License.Audit users), written here for AccessUserBase.AuditUsers: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.Core.License.Audit
{
	/// <summary>
	/// The filter properties of the audit user collection reached through an interface.
	/// </summary>
	public interface IUserCollectionBase
	{
		/// <summary>
		/// USRKEY filter.
		/// </summary>
		int User { get; set; }
	}

	/// <summary>
	/// The audit users of an access user.
	/// </summary>
	public interface IUserCollection : IUserCollectionBase, IComponentCollection
	{
	}
}
