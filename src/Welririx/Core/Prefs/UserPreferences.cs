// Another module's class (Welririx.Core.Prefs user preferences), written here for AccessUser.Preferences.
using System;
using Welririx.Core.AccessControl;

namespace Welririx.Core.Prefs
{
	/// <summary>
	/// A user's preferences over the product's base preference set.
	/// </summary>
	public class UserPreferences
	{
		private readonly IAccessUser _user;
		private readonly ProductPreferences _basePrefs;

		public UserPreferences(IAccessUser user, ProductPreferences basePrefs)
		{
			_user = user;
			_basePrefs = basePrefs;
		}

		/// <summary>
		/// The user these preferences belong to.
		/// </summary>
		public IAccessUser User
		{
			get
			{
				return _user;
			}
		}

		/// <summary>
		/// The product preference set these preferences start from.
		/// </summary>
		public ProductPreferences BasePreferences
		{
			get
			{
				return _basePrefs;
			}
		}
	}
}
