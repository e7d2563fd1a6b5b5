// Another module's enum (Welririx.Core.Prefs), written here for AccessUser.Preferences.
using System;

namespace Welririx.Core.Prefs
{
	/// <summary>
	/// The product whose preference set a user's preferences start from.
	/// </summary>
	public enum ProductPreferences
	{
		Welririx8
	}
}
