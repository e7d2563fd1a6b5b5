namespace Welririx.Core
{
	/// <summary>The names of the system licences that components may require.</summary>
	public static class SystemLicenses
	{
		public const string ACCESS = "ACCESS";
	}
}
