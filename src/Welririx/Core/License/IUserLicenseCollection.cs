// Another module's interfaces (Welririx.Core.License user licences), written here for AccessUserBase.UserLicenseFK2: only the members called.
using System;
using Welririx.Core.Business;

namespace Welririx.Core.License
{
	/// <summary>
	/// The filter properties of the user licence collection reached through an interface.
	/// </summary>
	public interface IUserLicenseCollectionBase
	{
		/// <summary>
		/// USRKEY filter.
		/// </summary>
		int AccessUser { get; set; }
	}

	/// <summary>
	/// The licences assigned to an access user.
	/// </summary>
	public interface IUserLicenseCollection : IUserLicenseCollectionBase, IComponentCollection
	{
	}
}
