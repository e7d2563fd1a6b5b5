// Stand-in for the licence server client Welririx.Core.License.LicenseCheck (with ILicenseCheck), which cannot be had here.
// It always refuses: no licence is purchased, assigned to this server or held by a user, whatever the provider, agency key,
// host name, settings or dates. Nothing switches that off.
// Compiled by src/Security.csproj (it needs Result and CDBProvider), not by stubs/Stubs.csproj.
using System;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Data;

namespace Welririx.Core.License
{
	/// <summary>
	/// The licence look-ups an access user makes.
	/// </summary>
	public interface ILicenseCheck
	{
		/// <summary>
		/// The licences purchased for this server, keyed by name.
		/// </summary>
		Hashtable GetPurchasedServerLicenses();

		/// <summary>
		/// The licences purchased for this server, keyed by licence id.
		/// </summary>
		Hashtable GetPurchasedServerLicensesByID();

		/// <summary>
		/// The licences assigned to this server, keyed by name.
		/// </summary>
		Hashtable GetAssignedServerLicenses();

		/// <summary>
		/// The user licences.
		/// </summary>
		Hashtable GetUserLicense();

		/// <summary>
		/// Fills <paramref name="licenses"/> with the names of the licences the user holds.
		/// </summary>
		Result GetMyLicense(int userKey, ref ArrayList licenses);
	}

	/// <summary>
	/// The licence check; this stand-in finds no licence at all.
	/// </summary>
	public class LicenseCheck : ILicenseCheck
	{
		private string _hostName = string.Empty;

		/// <summary>
		/// A licence check for the agency on the provider's database (neither is read: there is no licence server).
		/// </summary>
		public LicenseCheck(CDBProvider provider, uint agencyKey)
		{
		}

		/// <summary>
		/// The host whose server licences are asked for.
		/// </summary>
		public string HostName
		{
			get
			{
				return _hostName;
			}
			set
			{
				_hostName = value;
			}
		}

		/// <summary>
		/// No licence is purchased: an empty table.
		/// </summary>
		public Hashtable GetPurchasedServerLicenses()
		{
			return new Hashtable();
		}

		/// <summary>
		/// No licence is purchased: an empty table.
		/// </summary>
		public Hashtable GetPurchasedServerLicensesByID()
		{
			return new Hashtable();
		}

		/// <summary>
		/// No licence is assigned to this server: an empty table.
		/// </summary>
		public Hashtable GetAssignedServerLicenses()
		{
			return new Hashtable();
		}

		/// <summary>
		/// No user licence: an empty table.
		/// </summary>
		public Hashtable GetUserLicense()
		{
			return new Hashtable();
		}

		/// <summary>
		/// The user holds no licence: the list is left empty, and the look-up succeeds.
		/// </summary>
		public Result GetMyLicense(int userKey, ref ArrayList licenses)
		{
			if (licenses == null)
			{
				licenses = new ArrayList();
			}
			else
			{
				licenses.Clear();
			}
			return Result.Success;
		}

		/// <summary>
		/// Nothing is cached, so there is nothing to refresh.
		/// </summary>
		public Result RefreshCurrentServerLicense()
		{
			return Result.Success;
		}
	}
}
