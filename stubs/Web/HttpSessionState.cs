// Stand-in for System.Web.SessionState.HttpSessionState, the ASP.NET session, which .NET 10 does not have.
// Only the session id is kept.
using System;

namespace System.Web.SessionState
{
	/// <summary>
	/// A web session, known by its id.
	/// </summary>
	public class HttpSessionState
	{
		private readonly string _sessionId;

		/// <summary>
		/// A session with the given id.
		/// </summary>
		public HttpSessionState(string sessionId)
		{
			_sessionId = sessionId;
		}

		/// <summary>
		/// The session id.
		/// </summary>
		public string SessionID
		{
			get
			{
				return _sessionId;
			}
		}
	}
}
