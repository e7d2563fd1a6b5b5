// Another module's interface (Welririx.Core session log, CORE.SYSUSERLOG), written here for AccessUser's sessions.
using System;
using Welririx.Core.Business;

namespace Welririx.Core
{
	/// <summary>
	/// A session row of CORE.SYSUSERLOG (BatchFlags and Add come from IComponent).
	/// </summary>
	public interface ISystemUserLog : IComponent
	{
		string SessionID { get; set; }
		string UserName { get; set; }
		string WindowsName { get; set; }
		bool IsValidSession { get; set; }
	}
}
