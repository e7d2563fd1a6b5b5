// Another module's class (Welririx.Core.License.Audit user auditing, CORE.USERAUDIT), written here for the login/logout audit of AccessUser.
using System;
using System.Web.SessionState;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.License.Audit
{
	/// <summary>
	/// Records user logins and logouts in CORE.USERAUDIT.
	/// </summary>
	public static class UserAuditing
	{
		/// <summary>
		/// Records an event of the user, with no session.
		/// </summary>
		public static Result Update(AuditType type, IAccessUser user)
		{
			return UserAuditing.Update(type, user, null);
		}

		/// <summary>
		/// Records an event of the user and of the session (which may be null).
		/// The key comes from the sequence core.zeq_useraudit, the time from the column default.
		/// </summary>
		/// <returns>Result of the insert.</returns>
		public static Result Update(AuditType type, IAccessUser user, HttpSessionState session)
		{
			CDBProvider provider = user.UsersDefaultProvider;
			// The same dialect-made names go into the parameters and into the SQL text, so the two
			// must stay in step.
			string typeParm = provider.Dialect.CreateParameterName("AUDITTYPE");
			string userParm = provider.Dialect.CreateParameterName("USRNAME");
			string sessionParm = provider.Dialect.CreateParameterName("SESSIONID");

			DBParameterCollection parameters = new DBParameterCollection();
			// The enum member's name is stored, so renaming an AuditType member changes what new
			// rows hold.
			parameters.Add(new DBParameter(typeParm, type.ToString()));
			parameters.Add(new DBParameter(userParm, user.UserName));
			// DBNull.Value, not null, is what writes a SQL NULL; the cast lets ?? join a string
			// with DBNull.
			parameters.Add(new DBParameter(sessionParm, (object)(session == null ? null : session.SessionID) ?? DBNull.Value));

			string insertSQL = String.Format(
				"INSERT INTO CORE.USERAUDIT (AUDITKEY, AUDITTYPE, USRNAME, SESSIONID) VALUES (nextval('core.zeq_useraudit'), {0}, {1}, {2})",
				typeParm, userParm, sessionParm);

			return DataServices.ExecSQLNonSelect(provider, insertSQL, parameters);
		}
	}
}
