// Another module's enum (Welririx.Core.License.Audit), written here for the login/logout audit of AccessUser.
using System;

namespace Welririx.Core.License.Audit
{
	/// <summary>
	/// The kind of event a CORE.USERAUDIT row records (stored by name in AUDITTYPE).
	/// </summary>
	public enum AuditType
	{
		Login,
		Logout
	}
}
