namespace Welririx.Core.AccessControl
{
	using System;

	using Welririx.Core;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Core.License;
	using System.Collections;
	using System.Data;
	using Welririx.Core.Prefs;
	using Welririx.Core.Security;
	using System.Web.SessionState;
	using Welririx.Core.License.Audit;
	using Welririx.Resources;
	using System.Net;
	using System.Threading;
	using Welririx.Utilities;
	using Welririx.Core.Data.Paging;
	using Infor.Security.Cryptography;
	using Infor.Security.Cryptography.HashAlgorithms;
	using System.Text;
	using Welririx.Core.Attributes;
	using System.Collections.Generic;

	[Serializable()]
	public class AccessUser : AccessUserBase, IAccessUser, IAccessUserSession
	{
		/// <summary>
		/// Separates path segments in the static cache keys. A group or item name that contains
		/// this character could produce the same key as a different path.
		/// </summary>
		private const char cacheDelimiter = 'Ξ';

		/// <summary>
		/// The path caches are static, so they are shared by every AccessUser in the process. All
		/// reads and writes go through _AccessIdCacheMonitor.
		/// </summary>
		static readonly IDictionary<string, int> _AccessPath = new Dictionary<string, int>();
		static readonly IDictionary<string, int> _GroupPath = new Dictionary<string, int>();
		static readonly object _AccessIdCacheMonitor = new object();

		private ArrayList _licList;
		private ILicenseCheck _licenseCheck;
		private CDBProvider _usersDefaultProvider;
		protected UserPreferences _prefs;
		private AuthorizationManager _authorizationManager;
		private bool _suspendPreferences;
		private string m_HostName = string.Empty;

		public AccessUser()
		{
		}

		public AccessUser(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		public Result RefreshAuthorizationManager()
		{
			Result result = Result.Success;
			// Reloads only if authorization was already loaded. If it never was, it stays unloaded
			// until the next HasAccess loads it lazily.
			if (_authorizationManager != null)
			{
				_authorizationManager = null;
				result = this.LazyLoadAuthorization();
			}
			return result;
		}

		private Result LazyLoadAuthorization()
		{
			Result result = Result.Success;
			if (_authorizationManager == null)
			{
				result = AuthorizationManager.Create(
					out _authorizationManager, 
					this.UsersDefaultProvider, 
					this.UserKey);
			}
			return result;
		}

		public bool SuspendPreferences
		{
			get
			{
				return _suspendPreferences;
			}
			set
			{
				_suspendPreferences = value;
			}
		}

		public string HostName
		{
			get
			{
				return m_HostName;
			}
			set
			{
				m_HostName = value;
			}
		}

		public ILicenseCheck UserLicenseCheck
		{
			get
			{
				if (_licenseCheck == null)
				{
					_licenseCheck = new LicenseCheck(GetProvider(), GetAgencyKey());
				}
				return _licenseCheck;
			}
		}

		protected static ProductPreferences BasePrefs
		{
			get
			{
				return ProductPreferences.Welririx8;
			}
		}

		public UserPreferences Preferences
		{
			get
			{
				if (_prefs == null)
				{
					_prefs = new UserPreferences(this, AccessUser.BasePrefs);
				}
				return _prefs;
			}
		}

		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public CDBProvider UsersDefaultProvider
		{
			get
			{
				// Resolved once from GetProvider. After that, the setter is the only way to change
				// it.
				if (_usersDefaultProvider == null)
				{
					_usersDefaultProvider = GetProvider();
				}
				return _usersDefaultProvider;
			}
			set
			{
				_usersDefaultProvider = value;
			}
		}

		// <summary>
		// This method is used to hash a given string.
		// </summary>
		// <param name="data">string, input string to be hashed; this function adds no salt to the hashing.</param>
		// <returns>string, a hash of the input string.</returns>
		internal static string GetHash(string data)
		{
			HashManager<SHA1Hash> hm = new HashManager<SHA1Hash>();
			return hm.Generate(data);
		}

		// <summary>
		// This method is used to compare an alleged password to an encryption algorithum that uses SHA1 with a salt and no salt.
		// </summary>
		// <param name="allegedPassword"></param>
		// <param name="authorizationCode"></param>
		// <returns>bool, true if password is equal with either algoritums or false is password is not equal with either algoritms.</returns>
		internal static bool ComparePasswordToAuthCode(string allegedPassword, string authorizationCode)
		{
			bool same = false;
			// Codes containing '$' have the form "salt$hash". Codes without '$' use the two-digit
			// encoding below. An empty code matches only an empty password. A null code throws.
			if (authorizationCode.Length > 0 && authorizationCode.IndexOf('$') >= 0)			//SHA1 Password
			{
				string randomSalt   = authorizationCode.Substring(0, authorizationCode.IndexOf('$'));
				// The stored salt is re-applied exactly as createAuthorizationCode did. For
				// example, salt "12345" gives "12345$" + SHA1(password + "12345"). The result must
				// equal the whole stored string.
				string passwordHash = randomSalt + "$" + AccessUser.GetHash(allegedPassword + randomSalt);
				same = (passwordHash == authorizationCode);
			}
			else if (authorizationCode.Length > 0)											//Legacy encoded password
			{
                StringBuilder decodedAuthCode = new StringBuilder();
				for (int i = 0; i < authorizationCode.Length / 2; i++)
				{
					string snippet = authorizationCode.Substring(i * 2, 2);
					// Each two-digit decimal pair is shifted by a fixed offset and by its position
					// i. For example, pair "40" at i = 0 gives char code 40 - 26 + 65 - 1 - 0 =
					// 78, and the same pair at i = 1 gives 77. With an odd length, the trailing
					// digit is ignored.
					decodedAuthCode.Append((char)(Int16.Parse(snippet) - 26 + 65 - 1 - i));
				}
				same = decodedAuthCode.ToString().Equals(allegedPassword);
            }
			else if (allegedPassword.Length == 0)
			{
				same = true;
			}
			return same;
		}

		// <summary>
		// This method is used to check the complexity of the given password.
		// </summary>
		// <param name="password"></param>
		// <returns>Result</returns>
		public Result ValidatePasswordComplexity(string password)
		{
			Result result = Result.Success;

			bool hasUpper   = false;
			bool hasLower   = false;
			bool hasNumeric = false;
			bool hasSpecial = false;
			for (int i = 0; i < password.Length; i++)
			{
				char c = password[i];
				// Only ASCII letters and digits are classified. Anything else, including spaces
				// and accented letters, counts as special.
				if (c >= 'a' && c <= 'z')
				{
					hasLower     = true;
				}
				else if (c >= 'A' && c <= 'Z')
				{
					hasUpper    = true; 
				}
				else if (c >= '0' && c <= '9')
				{
					hasNumeric      = true;
				}
				else
				{
					hasSpecial     = true;
				}
			}

			//######################################################
			// check if less then the paramater minimum length.
			//######################################################
			if (password.Length < ServerApplication.SysConfig.PasswordMinimumLength)
			{
				result = new Result(
					1177006L, 
					ResultSeverity.Error, 
					"Password too short.");
			}

			//######################################################
			// check if password is not mixed-case.
			//######################################################
			if (result.IsSuccess && ServerApplication.SysConfig.PasswordRequireMixedCase)
			{
				if (!hasLower || !hasUpper)
				{
					result = new Result(
						1177005L, 
						ResultSeverity.Error, 
						"Password is not in mixed-case.");
				}
			}

			//######################################################
			// check if number if no number.
			//######################################################
			if (result.IsSuccess && ServerApplication.SysConfig.PasswordRequireNumericCharacter)
			{
				if (!hasNumeric)
				{
					result = new Result(
						1177008L, 
						ResultSeverity.Error, 
						"Password does not contain a numeric character.");
				}

			}

			//######################################################
			// check if no special character.
			//######################################################
			if (result.IsSuccess && ServerApplication.SysConfig.PasswordRequireSpecialCharacter)
			{
				if (!hasSpecial)
				{
					result = new Result(
						1177007L, 
						ResultSeverity.Error, 
						"Password does not contain a special character.");
				}
			}

			//######################################################
			// check if old password.
			//######################################################
			if (result.IsSuccess && IsLoaded)
			{
				bool unique;
				UserLogs.IsPasswordUnique(
					password, 
					ServerApplication.SysConfig.PasswordUniqueHistoryLength, 
					out unique);
				if (!unique)
				{
					result = new Result(
						1177009L, 
						ResultSeverity.Error, 
						"Password is not unique.");
				}
			}

			return result;
		}

		// <summary>
		// This method is used to create and hash a password.
		// </summary>
		// <param name="password"></param>
		// <returns>string, returns the salted SHA1 password hash</returns>
		private string createAuthorizationCode(string password)
		{
			byte[] saltBytes = new byte[4];
			using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
			{
				rng.GetBytes(saltBytes);
			}
			// Masking with int.MaxValue clears the sign bit, so the salt is a decimal
			// 0..2147483647 with no '-' and never a '$'. IndexOf('$') in ComparePasswordToAuthCode
			// therefore finds the separator.
			string randomNumber = (BitConverter.ToInt32(saltBytes, 0) & int.MaxValue).ToString();
			string passwordHash = randomNumber + "$" + AccessUser.GetHash(password + randomNumber);

			return passwordHash;
		}

		//Changes the password
		public Result SetPassword(string password)
		{
			Result result = this.ValidatePasswordComplexity(password);
			
			if (result.IsSuccess)
			{
				//Passed rules, can set password;
				string authorizationCode = this.createAuthorizationCode(password);

				// A positive day count sets an expiry that many days from the server date. Zero or
				// less clears the expiry.
				if (ServerApplication.SysConfig.PasswordDaysUntilExpiration > 0)
				{
					this.PasswordExpireDate = ServerApplication.GetDateNow().AddDays(ServerApplication.SysConfig.PasswordDaysUntilExpiration);
				}
				else 
				{
					this.PasswordExpireDate = NullDefault.DateTimeDefault;
				}

				this.AuthorizationCode = authorizationCode;
				// Setting a password also clears the failed-attempt count, which lifts a lockout.
				this.LoginAttempts = 0;
				result                   = this.Update();

				if (result.IsSuccess)
				{
					IUserLog newUserLog = (IUserLog)ServerApplication.NewComponent("Welririx.Core.AccessControl.UserLog", this, UserInfo);
					newUserLog.AuthorizationCode		= this.AuthorizationCode;
					newUserLog.EffectiveDate			= DateTime.Now;
					newUserLog.User						= this;
								
					// The password change was already committed by Update. If the log entry fails,
					// only the log transaction is rolled back.
					result              = GetProvider().BeginTransaction("UserLogAdd");
					if (result.IsSuccess)
					{
						result = newUserLog.Add();
					}

					if (result.IsSuccess)
					{
						result = GetProvider().Commit("UserLogAdd");
					}
					else
					{
						GetProvider().Rollback("UserLogAdd");
					}
				}
			}
			return result;
		}

		// <summary>
		// This function compares an alleged password with the one stored within the database.
		// </summary>
		// <param name="allegedPassword"></param>
		// <param name="ok"></param>
		// <returns>Result, SUCCESS if they are equal FAILURE is they are not.</returns>
		public Result ComparePassword(string allegedPassword, out bool ok)
		{
			Result result     = Result.Success;
			ok                = false;
			if (this.Employee.EmployeeID != NullDefault.StringDefault)
			{
				// The employee check applies only when an employee is linked. An expire date on or
				// before today, or a hire date after today, blocks login before the password is
				// looked at.
				if ((this.Employee.ExpireDate != NullDefault.DateTimeDefault && this.Employee.ExpireDate <= DateTime.Today) ||
					(this.Employee.HireDate   != NullDefault.DateTimeDefault && this.Employee.HireDate   > DateTime.Today))
				{
					result = new Result(
						1177011L, 
						ResultSeverity.Error, 
						"Employee is not active.");
				}
			}

			if (result.IsSuccess)
			{
				// A limit of 0 or less disables lockout. Otherwise the password is compared only
				// while attempts are below the limit. With a limit of 3, attempts 0, 1 and 2 are
				// checked and the fourth try is refused. A refused try neither compares the
				// password nor raises the counter.
				if (ServerApplication.SysConfig.LoginAttemptsBeforeLockout <= 0 || this.LoginAttempts < ServerApplication.SysConfig.LoginAttemptsBeforeLockout)
				{
					ok = AccessUser.ComparePasswordToAuthCode(allegedPassword, this.AuthorizationCode);
					if (ok)
					{
						this.LoginAttempts   = 0;
						result               = this.Update();  //if successful login then reset attempts to 0
						// The expiry check runs after the counter reset is saved. On an expired
						// password, ok stays true while the result is an error, so callers must
						// look at both. A DateTimeDefault expiry never expires.
						if (result.IsSuccess && this.PasswordExpireDate > NullDefault.DateTimeDefault && ServerApplication.GetDateNow() >= this.PasswordExpireDate)
						{
							result = new Result(
								1177004L, 
								ResultSeverity.Error, 
								"Password Expired");
						}
					}
					else
					{
						this.LoginAttempts = this.LoginAttempts + 1;
						result             = this.Update();
					}
				}
				else
				{
					result = new Result(
						1177010L, 
						ResultSeverity.Error, 
						"Too many login attempts.");
				}
			}
			return result;
		}

		// <summary>
		// This function is used to compare a username and password combination with a provicing "user access" group member
		// </summary>
		// <param name="userName"></param>
		// <param name="passwd"></param>
		// <param name="accessId"></param>
		// <param name="res"></param>
		// <returns>bool, returns true if the user has access or false if not</returns>
		public bool VerifyPasswordWithAccess(string userName, string passwd, int accessId, out Result res)
		{
			bool isOk = false;
			res        = Result.Success;

			UserName = userName;
			res      = LoadByID();
			// LoadByID reports a missing user as success with the NoDataFound code, so the code
			// must be checked as well. This call replaces UserName and reloads this instance.
			if (res.IsSuccess && res.Code != Result.NoDataFound.Code)
			{
				res = ComparePassword(passwd, out isOk);
				if (res.IsSuccess)
				{
					if (isOk)
					{
						RoleRightCollection myColl 
							= new RoleRightCollection();
						// The right is checked through role rights for this user key, not through
						// the authorization manager.
						isOk = 
							myColl.HaveRoleRights(GetProvider(), this.UserKey, accessId, ref res);
					}
				}
			}

			return isOk;
		}

		// <summary>
		// This function will be called to login with the supplied WindowsIdentity
		// </summary>
		// <param name="id">WindowsIdentity</param>
		// <returns>Result</returns>
		public Result Login(System.Security.Principal.WindowsIdentity id)
		{
			// The identity is not used. Logging in only refreshes an already-loaded authorization
			// manager.
			return this.RefreshAuthorizationManager();
		}
	
		public Result Login(System.Security.Principal.WindowsIdentity id, string sSessionID)
		{
			return this.Login(id, sSessionID, false);
		}
	
		/// <summary>
		/// This function will be called to login with the supplied WindowsIdentity
		/// </summary>
		/// <param name="id">WindowsIdentity</param>
		/// <param name="session">Session</param>
		/// <returns>Result</returns>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public Result Login(
			System.Security.Principal.WindowsIdentity id, 
			string sSessionID, 
			bool auditLoggingOn)
		{
			return Login(id.Name, sSessionID, auditLoggingOn);
		}
	
		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public Result Login(string id, string sSessionID, bool auditLoggingOn)
		{
			Result result = Result.Success;
			if (result.IsSuccess)
			{
				result += this.Login((System.Security.Principal.WindowsIdentity)null);
				if (result.IsSuccess)
				{
					// The user log is written, and the login audited, only after authorization
					// refresh succeeds.
					result = this.AddSystemUserLog(sSessionID, id);
					if (result.IsSuccess)
					{
						UserAuditing.Update(AuditType.Login, this);
					}
	
				}

			}
			return result;
		}
	
		// <summary>
		// This function will be called to logout
		// </summary>
		// <returns>Result</returns>
		public Result Logout()
		{
			return Result.Success;
		}
	
		public Result Logout(System.Security.Principal.WindowsIdentity id, string sSessionID)
		{
			return this.Logout(id.Name, sSessionID, false);
		}
	
		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public Result Logout(string id, string sSessionID, bool auditLoggingOn)
		{
			return this.LogoutInternal(id, null, sSessionID);
		}

		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public Result LogoutSession(System.Security.Principal.WindowsIdentity id, System.Web.SessionState.HttpSessionState session)
		{
			return this.LogoutInternal(id.Name, session, null);
		}
	
		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public Result LogoutSession(string id, System.Web.SessionState.HttpSessionState session)
		{
			return this.LogoutInternal(id, session, null);
		}

		private Result LogoutInternal(string id, HttpSessionState session, string sessionId)
		{
			// Either a session id or a session must be supplied. With a blank id and a null
			// session, this throws.
			if (String.IsNullOrWhiteSpace(sessionId))
			{
				sessionId = session.SessionID;
			}
			Result result = this.Load();
			if (result.IsSuccess)
			{
				result += this.Logout();
				if (result.IsSuccess)
				{
					result = this.RemoveSystemUserLog(sessionId, id);
					if (result.IsSuccess)
						UserAuditing.Update(AuditType.Logout, this, session);
				}
			}
			return result;
		}

		[ClientVisibility(ClientVisibility.VisibilityLevel.Internal)]
		public Result Logout(
			System.Security.Principal.WindowsIdentity id, 
			string sSessionID, 
			bool auditLoggingOn)
		{
			return this.Logout(id.Name, sSessionID, auditLoggingOn);
		}

		// <summary>
		// This function loads the User given the Windows NT User
		// </summary>
		// <param name="ntUserName"></param>
		// <returns>Result</returns>
		public Result LoadByNTUserName(string ntUserName)
		{
			CDBProvider                       myProvider = GetProvider();
			System.Text.StringBuilder         mySql      = new System.Text.StringBuilder();
			DBParameterCollection             myColl     = new DBParameterCollection();
			DataSet                           myDataSet  = null; 
	
			string parmName                              = myProvider.Dialect.CreateParameterName("ntusrname");
			DBParameter parm                      = new DBParameter(parmName);
			parm.DbType                                  = DbType.String;
			// Both sides are upper-cased, so the NT name match ignores case. When several rows
			// match, only the first is loaded. When none match, the result is success and nothing
			// is loaded.
			parm.Value                                   = ntUserName.ToUpper();
			myColl.Add(parm);
	
			mySql.Append("SELECT zau.usrkey, zau.ntusrname");
			mySql.Append(" FROM Core_AccessControl.zaccusr zau where ");
			mySql.Append(myProvider.Dialect.RenderUpperFunction("zau.ntusrname"));
			mySql.Append(" = ");
			mySql.Append(parmName);
			Result result = DataServices.ExecSQL(GetProvider(), 
				mySql.ToString(), myColl, ref myDataSet);
	
			if (result.IsSuccess && myDataSet.Tables[0].Rows.Count > 0)
			{
				this.UserKey = myProvider.GetInt(
					myDataSet.Tables[0].Rows[0]["usrkey"]);
				result = this.Load();
			}
			return result;
		}

		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		[Obsolete("GetFilterGroups is deprecated", true)]
		public Result GetFilterGroups(out ArrayList oFilterGroups)
		{
			throw new NotImplementedException("GetFilterGroups is deprecated");
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accessId"></param>
		/// <returns>bool</returns>
		public bool HasAccess(int accessId)
		{
			// Throws ResultException when authorization cannot be loaded, instead of returning
			// false.
			bool rtnValue;
			Result r = LazyLoadAuthorization();
			if (r.IsSuccess)
				rtnValue = _authorizationManager.HasAccess(accessId);
			else
				throw new ResultException(r);
			return rtnValue;
		}


		/// <summary>
		/// clear the access id cache.
		/// To be called in AccessCollection, AccessItem, AccessPermit after these objects 
		/// are updated, added or deleted.
		/// </summary>
		/// <returns></returns>
		public Result ClearAccessCaches()
		{
			// Clears the group and access-id caches for every user, not only this instance,
			// because both are static.
			Result rtnRes = Result.Success;
			try
			{
				Monitor.Enter(_AccessIdCacheMonitor);
				_GroupPath.Clear();
				_AccessPath.Clear();
			}
			finally
			{
				Monitor.Exit(_AccessIdCacheMonitor);
			}
			return rtnRes;
		}

		private int GetAccessIdFromPath(IList<string> groupPath, int len, string accessItemName, out Result res)
		{
			return this.GetAccessIdFromPath(false, groupPath, len, accessItemName, out res);
		}
		private int GetAccessIdFromPath(bool ignoreVersionChecking, IList<string> groupPath, int len, string accessItemName, out Result res)
		{
			accessItemName = accessItemName.Trim();
			int rtnAccessId = 0;
			string grpPathKey;
			int groupKey = GetGroupIdFromPath(ignoreVersionChecking, groupPath, len, out grpPathKey, out res);
			if (res.IsSuccess)
			{
				// Access-id keys extend the group key with the item name. For example,
				// "ΞADMINΞUSERSΞVIEW". The access cache and the group cache therefore never share
				// a key format.
				var accessIdKey = 
					grpPathKey 
					+ AccessUser.cacheDelimiter 
					+ accessItemName.ToUpper();
				bool lockTaken = false;
				try
				{
					// On a cache miss, the database query runs while the shared lock is held.
					// Concurrent lookups from all users wait for it.
					Monitor.Enter(_AccessIdCacheMonitor, ref lockTaken);
					if (!_AccessPath.TryGetValue(accessIdKey, out rtnAccessId))
					{
						string nameParmName = GetProvider().Dialect.CreateParameterName("accessname");
						string groupParmName = GetProvider().Dialect.CreateParameterName("accessgroupkey");
						string sql = (string.Format(@"
SELECT ait.accessid
FROM Core_AccessControl.accessitems ait
WHERE UPPER(ait.accessname) = {0}
and ait.accessgroupkey = {1}",
							nameParmName,
							groupParmName));
					
						DBParameterCollection parms = new DBParameterCollection();
						parms.Add(new DBParameter(nameParmName, accessItemName.ToUpper()));
						parms.Add(new DBParameter(groupParmName, groupKey));
						System.Data.DataSet ds = null;
						res = DataServices.ExecSQL(GetProvider(), sql, parms, ref ds);
						if (res.IsSuccess)
						{
							if (ds.Tables[0].Rows.Count == 1)
							{
								rtnAccessId = GetProvider().GetInt(ds.Tables[0].Rows[0]["ACCESSID"]);
								// Only a single, unambiguous match is cached. Missing or duplicate
								// items are queried again on every call.
								_AccessPath[accessIdKey] = rtnAccessId;
							}
							else if (ds.Tables[0].Rows.Count > 1)
							{
								res = res + new Result(2934999L, ResultSeverity.Error, "More than one AccessId for path " + accessIdKey);
							}
							else
							{
								res = res + new Result(2934002L, ResultSeverity.Exception, "No access id was found for path " + accessIdKey);
							}
						}
					}
				}
				finally
				{
					if (lockTaken)
						Monitor.Exit(_AccessIdCacheMonitor);
				}
			}
			return rtnAccessId;
		}

		private int GetGroupIdFromPath(IList<string> groupPath, int len, out string groupPathCacheKey, out Result res)
		{
			return this.GetGroupIdFromPath(false, groupPath, len, out groupPathCacheKey, out res);
		}
		private int GetGroupIdFromPath(bool ignoreVersionChecking, IList<string> groupPath, int len, out string groupPathCacheKey, out Result res)
		{
			if(len == 0)
			{
				groupPathCacheKey	= string.Empty;
				res					= Result.Success;
				// An empty prefix resolves to group key 999, which GetGroupPath also treats as the
				// root and maps to an empty path.
				return 999; // back to root directory
			}

			int rtnKey = 0;
			groupPathCacheKey = string.Empty;
			string parentPathCacheKey;
			// Parents are resolved recursively before this level takes the lock, so each level
			// holds the lock only for its own lookup. Group keys are found root-first.
			int parentKey = GetGroupIdFromPath(ignoreVersionChecking, groupPath, len - 1, out parentPathCacheKey, out res);
			if (res.IsSuccess)
			{
				string currGroupName = groupPath[len - 1].Trim();
				// A blank segment resolves to its parent, so "A//B" and "A/B" reach the same group
				// and share one cache key.
				if (currGroupName == string.Empty)
				{
					groupPathCacheKey = parentPathCacheKey;
					return parentKey;
				}
				// Cache keys are the trimmed, upper-cased names, each preceded by the delimiter.
				// For example, ["Admin", "Users"] gives "ΞADMINΞUSERS", and the root's key is
				// empty. Because of this, lookups are case-insensitive in the cache.
				groupPathCacheKey = parentPathCacheKey + AccessUser.cacheDelimiter + currGroupName.ToUpper();
				bool lockTaken = false;
				try
				{
					Monitor.Enter(_AccessIdCacheMonitor, ref lockTaken);
					if (!_GroupPath.TryGetValue(groupPathCacheKey, out rtnKey))
					{
						using (IAccessGroup currGroup = ServerApplication.NewComponent<IAccessGroup>())
						{
							// create a component collection with zero component
							using (DBOperativeCollection filterNVer = new DBOperativeCollection())
							{
								// Each version bound is applied only when its setting is
								// non-empty. A group matches when LowVersion is NULL or <=
								// LowAccessVersion, and when HighVersion is NULL or >
								// HighAccessVersion.
								if (!ignoreVersionChecking)
								{
									if (ServerApplication.SysConfig.LowAccessVersion != "")
									{
										var lowVersionFilter = new DBOperativeCollection();
										lowVersionFilter.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessGroup.LowVersion", ComparisonOperator.IS, "NULL"));
										lowVersionFilter.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessGroup.LowVersion", ComparisonOperator.LE, ServerApplication.SysConfig.LowAccessVersion));
										filterNVer.Add(new IDOpNestCollection(lowVersionFilter, Concatinator.Or, Concatinator.And));
									}
									if (ServerApplication.SysConfig.HighAccessVersion != "")
									{
										var highVersionFilter = new DBOperativeCollection();
										highVersionFilter.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessGroup.HighVersion", ComparisonOperator.IS, "NULL"));
										highVersionFilter.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessGroup.HighVersion", ComparisonOperator.GT, ServerApplication.SysConfig.HighAccessVersion));
										filterNVer.Add(new IDOpNestCollection(highVersionFilter, Concatinator.Or, Concatinator.And));
									}
								}

								filterNVer.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessGroup.AccessGroupParent.AccessGroupKey", ComparisonOperator.EQ, parentKey));
								filterNVer.Add(new IDOperativeByCommonID("Core.AccessControl", "AccessGroup.AccessGroupName", ComparisonOperator.EQ, currGroupName));
								res = currGroup.Load(filterNVer);
								// A NoDataFound load is turned into error 2934001, so the caller
								// sees the failure and nothing is cached.
								if (res.IsSuccess && !res.IsNoDataFound)
								{
									rtnKey = currGroup.AccessGroupKey;
									_GroupPath[groupPathCacheKey] = rtnKey;
								}
								else
								{
									res = res.Add(new Result(2934001L, ResultSeverity.Error, "AccessGroup is not a valid record"));
								}
							}
						}
					}
				}
				finally
				{
					if (lockTaken)
						Monitor.Exit(_AccessIdCacheMonitor);
				}
			}
			return rtnKey;
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="path"></param>
		/// <returns>bool</returns>
		public bool HasAccess(params string[] accessPath)
		{
			return HasAccess((IList<string>)accessPath);
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accessPath"></param>
		/// <returns>bool</returns>
		public bool HasAccess(IList<string> accessPath)
		{
			// The last element is the item name and the rest is the group path, so an empty list
			// throws. A path that cannot be resolved returns false rather than throwing.
			bool ok = false;
			int accId = 0;
			Result res = Result.Success;
		
			//deferenced version
			accId = GetAccessIdFromPath(accessPath, accessPath.Count - 1, accessPath[accessPath.Count - 1], out res);
			if (res.IsSuccess)
			{
				ok = HasAccess(accId);
			}
			return ok;
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="groupPath"></param>
		/// <param name="itemName"></param>
		/// <returns>bool</returns>
		public bool HasAccess(IList<string> groupPath, string itemName)
		{
			// Here the whole list is the group path and the item is passed separately.
			bool ok = false;
			int accId = 0;
			Result res = Result.Success;
		
			//deferenced version
			accId = GetAccessIdFromPath(groupPath, groupPath.Count, itemName, out res);
			if (res.IsSuccess)
			{
				ok = HasAccess(accId);
			}
			return ok;
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accPath"></param>
		/// <param name="accPath2"></param>
		/// <param name="res"></param>
		/// <returns>int</returns>
		public int GetAccessId(IList<string> groupPath, string accessItemName, out Result res)
		{
			//deferenced version
			return GetAccessIdFromPath(groupPath, groupPath.Count, accessItemName, out res);
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accPath"></param>
		/// <param name="accPath2"></param>
		/// <param name="res"></param>
		/// <returns>int</returns>
		public int GetAccessId(out Result res, params string[] accessPath)
		{
			return GetAccessId((IList<string>)accessPath, out res);
		}
		
		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accPath"></param>
		/// <param name="accPath2"></param>
		/// <param name="res"></param>
		/// <returns>int</returns>
		public int GetAccessId(IList<string> accessPath, out Result res)
		{
			// deferenced version uses the path of accessitems not accessgroup.
			// We need the one without the last group because the last is the accessitem name 
			return GetAccessIdFromPath(accessPath, accessPath.Count - 1, accessPath[accessPath.Count - 1], out res);
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accPath"></param>
		/// <param name="accPath2"></param>
		/// <param name="res"></param>
		/// <returns>int</returns>
		public int GetAccessId(bool ignoreVersionChecking, IList<string> accessPath, out Result res)
		{
			// deferenced version uses the path of accessitems not accessgroup.
			// We need the one without the last group because the last is the accessitem name 
			return GetAccessIdFromPath(ignoreVersionChecking, accessPath, accessPath.Count - 1, accessPath[accessPath.Count - 1], out res);
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accPath"></param>
		/// <param name="accPath2"></param>
		/// <param name="res"></param>
		/// <returns>int</returns>
		public int GetGroupId(out Result res, params string[] groupPath)
		{
			return GetGroupId((IList<string>)groupPath, out res);
		}

		/// <summary>
		/// Will throw exception if the result will fail because of the load passed
		/// path is a path like groupname/groupname/accessitem
		/// this function does not need the usr to be loaded.
		/// </summary>
		/// <param name="accPath"></param>
		/// <param name="accPath2"></param>
		/// <param name="res"></param>
		/// <returns>int</returns>
		public int GetGroupId(IList<string> groupPath, out Result res)
		{
			string pathCacheKeyIgnored;
			return GetGroupIdFromPath(groupPath, groupPath.Count, out pathCacheKeyIgnored, out res);
		}

		/// <summary>
		/// Get the access path from the given Access ID, the path will be the same as when you are using 
		/// an administration module
		/// </summary>
		/// <param name="AccId"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public Result GetAccessPath(int accessId, out IList<string> path)
		{
			Result res = Result.Success;
			path = null;

			// Ids of 1 or less are rejected.
			if (accessId <= 1)
				return new Result(2934002L, ResultSeverity.Error, "Access ID was an invalid ID.");
			string sql = (string.Format(
				@"
SELECT * from Core_AccessControl.accessitems where accessid = {0}", 
				accessId));
					
			DBParameterCollection parms = null;
			System.Data.DataSet ds = null;
			res = DataServices.ExecSQL(GetProvider(), 
				sql, parms, ref ds);

			if (res.IsSuccess)
			{
				if (ds.Tables[0].Rows.Count == 1)
				{
					string accItemName = 
						(string)ds.Tables[0].Rows[0]["ACCESSNAME"];
					int accGrpKey = 
						GetProvider().GetInt(ds.Tables[0].Rows[0]["ACCESSGROUPKEY"]);

					// The group path is built from the root downward, and the item name is
					// appended last. For example, an item in a group whose parent is 999 gives
					// ["GroupName", "ItemName"].
					res = GetGroupPath(accGrpKey, out path);
					if (res.IsSuccess)
						path.Add(accItemName);
				}
				else if (ds.Tables[0].Rows.Count > 1)
				{
					res = new Result(2934999L, 
						ResultSeverity.Error, 
						"Access Item is not a valid record.");
				}
				else
				{
					res = new Result(2934002L, 
						ResultSeverity.Error, 
						"Access Item is not a valid record.");
				}
			}

			return res;
		}

		/// <summary>
		/// Get the group path from the given group id, 
		/// the path will be the same as when you are using an administration module
		/// </summary>
		/// <param name="groupId"></param>
		/// <param name="path"></param>
		/// <returns></returns>
		public Result GetGroupPath(int groupId, out IList<string> path)
		{
			Result res = Result.Success;
			path = null;

			if (groupId <= 1)
				return new Result(2934002L, ResultSeverity.Error, "Access ID was an invalid ID.");
			if (groupId == 999)
			{
				path = new List<string>();
				return Result.Success;
			}
			string sql = (string.Format(
				@"
SELECT * from Core_AccessControl.accessgroups where groupkey = {0}", 
				groupId));
					
			DBParameterCollection parms = null;
			System.Data.DataSet ds = null;
			res = DataServices.ExecSQL(GetProvider(), 
				sql, parms, ref ds);

			if (res.IsSuccess)
			{
				if (ds.Tables[0].Rows.Count == 1)
				{
					string accGrpName = 
						(string)ds.Tables[0].Rows[0]["GROUPNAME"];
					int parentKey = 
						GetProvider().GetInt(ds.Tables[0].Rows[0]["PARENTKEY"]);

					// Recursion walks parent keys up to 999, which yields an empty list. Each
					// level then appends its own name, so the list ends up root-first. A parent
					// key of 1 or less ends with an error.
					res = GetGroupPath(parentKey, out path);
					if (res.IsSuccess)
						path.Add(accGrpName);
				}
				else if (ds.Tables[0].Rows.Count > 1)
				{
					res = new Result(2934999L, 
						ResultSeverity.Error, 
						"Access Item is not a valid record.");
				}
				else
				{
					res = new Result(2934002L, 
						ResultSeverity.Error, 
						"Access Item is not a valid record.");
				}
			}

			return res;
		}

		[Obsolete("Deprecated, use HasAccess instead")]
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		bool IAccessUser.HaveAccRight(int accId)
		{
			return HasAccess(accId);
		}

		bool IAccessUser.HasAccess(string groupName, string itemName)
		{
			IList<string> accessPath = UnescapeAccessPath(groupName);
			// UnescapeAccessPath returns an array, which is fixed-size, so it is copied into a
			// List before Add; Add on the array itself would throw NotSupportedException.
			accessPath = new List<string>(accessPath);
			accessPath.Add(itemName);
			return HasAccess(accessPath);
		}

		/// <summary>
		/// True only when both paths grant access.
		/// </summary>
		bool IAccessUser.HaveAccRight(string accPath, string accPath2)
		{
			//deferenced version
			return (HasAccess(UnescapeAccessPath(accPath))
				&& HasAccess(UnescapeAccessPath(accPath2)));
		}

		bool IAccessUser.HaveAccRight(string path)
		{
			return HasAccess(UnescapeAccessPath(path));
		}

		Result IAccessUser.GetAccPath(int AccId, out string path)
		{
			IList<string> pathAsList;
			Result res = this.GetAccessPath(AccId, out pathAsList);

			if (res.IsSuccess)
			{
				string[] pathAsArray = new string[pathAsList.Count];
				pathAsList.CopyTo(pathAsArray, 0);
				path = EscapeAccessPath(pathAsArray);
			}
			else
				path = string.Empty;
			
			return res;
		}

		int IAccessUser.GetAccessId(string groupPathName, string accessItemName, out Result res)
		{
			//deferenced version
			IList<string> groupPath = UnescapeAccessPath(groupPathName);
			// Copied into a List for the same reason: Add on the array returned by
			// UnescapeAccessPath would throw.
			groupPath = new List<string>(groupPath);
			groupPath.Add(accessItemName);
			return GetAccessId(groupPath, out res);
		}

		int IAccessUser.GetAccessId(string accPath, out Result res)
		{
			//deferenced version
			return GetAccessId(out res, UnescapeAccessPath(accPath));
		}

		int IAccessUser.GetGroupId(string grpPath, out Result res)
		{
			//deferenced version
			return GetGroupId(out res, UnescapeAccessPath(grpPath));
		}

		Result IAccessUser.GetGrpPath(int GrpId, out string path)
		{
			//deferenced version
			Result res;
			IList<string> pathAsList;
			res = GetGroupPath(GrpId, out pathAsList);

			if(res.IsSuccess)
			{
				string[] pathAsArray = new string[pathAsList.Count];
				pathAsList.CopyTo(pathAsArray, 0);
				path = EscapeAccessPath(pathAsArray);
			}
			else
				path = string.Empty;

			return res;
		}

		///#################################################################
		/// #Method: GetPurchasedServerLicList
		/// #The API verion of the UserBase method.
		/// <summary>
		/// Return list of available license names to this Audit server
		/// This list is a delimited list of strings
		/// </summary>
		///#################################################################
		public Hashtable GetPurchasedServerLicList()
		{
			return UserLicenseCheck.GetPurchasedServerLicenses();
		}
		
		///#################################################################
		/// #Method: GetPurchasedServerLicListByID
		/// #The API verion of the UserBase method.
		/// <summary>
		/// Return list of available license names to this Audit server
		/// Returns a hashtable containing hashtables of licenses indexed by LIC_ID
		/// </summary>
		///#################################################################
		public Hashtable GetPurchasedServerLicListByID()
		{
			return UserLicenseCheck.GetPurchasedServerLicensesByID();
		}

		///#################################################################
		/// #Method: GetAssignedServerLicList
		/// #The API verion of the UserBase method.
		/// <summary>
		/// Return list of assigned license names to this Audit server
		/// This list is a delimited list of strings
		/// </summary>
		///#################################################################
		public Hashtable GetAssignedServerLicList()
		{
			return UserLicenseCheck.GetAssignedServerLicenses();
		}
		
		///#################################################################
		/// #Method: HasPurchasedServerLicense
		/// #The API verion of the UserBase method.
		/// <summary>Bool response to available license names to this Audit server</summary>
		///
		/// <param name="licName">The license name(s) to check</param>
		/// <returns>True if license is on else false.</returns>
		///#################################################################
		public bool HasPurchasedServerLicense(string licName)
		{
			bool bRet = false;
			// Names are '|'-separated, and any one purchased name is enough.
			string[] sLicList = licName.Split('|');

			Hashtable licenses = this.GetPurchasedServerLicList();
			if (licenses != null)
			{
				foreach(string l in sLicList)
				{
					if (licenses.Contains(l))
					{
						bRet = true;
						break;
					}
				}
			}
			return bRet;
		}
		
		///#################################################################
		/// #Method: HasAssignedServerLicense
		/// #The API verion of the UserBase method.
		/// <summary>Bool response to assigned license names to this Audit server</summary>
		///
		/// <param name="licName">The license name(s) to check for assignment</param>
		/// <returns>True if license is assigned else false.</returns>
		///#################################################################
		public bool HasAssignedServerLicense(string licName)
		{
			bool bRet = false;
			// Names are '|'-separated, and any one assigned name is enough.
			string[] sLicList = licName.Split('|');

			string strCurHost = System.Net.Dns.GetHostName();
			if(m_HostName != null)
			{
				if(m_HostName.Length > 0)
				{
					strCurHost = m_HostName;
				}
			}
	
			Hashtable licenses = this.GetAssignedServerLicList();
			if (licenses != null)
			{
				foreach(string l in sLicList)
				{
					if (licenses.Contains(l))
					{
						bRet = true;
						break;
					}
				}
			}
			return bRet;
		}

		///#################################################################
		/// #Method: GetUserLicList
		/// #The API verion of the UserBase method.
		/// <summary>
		/// Return list of assigned license names to this User
		/// This list is an array list of strings
		/// </summary>
		///#################################################################
		public Hashtable GetUserLicList()
		{
			return UserLicenseCheck.GetUserLicense();
		}

		///#################################################################
		/// #Method: GetSelfLicense
		/// #The API verion of the UserBase method.
		/// <summary>Gets the LicenseCollection for this user and caches it for fast access.</summary>
		/// <param name="userKey">The UserKey of the user you want the licenses for</param>
		/// <returns>A Result with the outcome of the method.</returns>
		///#################################################################
		public Result GetSelfLicense(int userKey)
		{
			Result result = Result.Success;
			// An agency key of 0 is rejected before any license lookup.
			if(this.GetAgencyKey() == 0)
			{
				result = result.Add(new Result(2997001L, ResultSeverity.Error, "Check Agency ID."));
			}
			else
			{
				//allocate the license list and set the host name.
				_licList = new ArrayList();
				((LicenseCheck)UserLicenseCheck).HostName = 
					HostName;
				result = UserLicenseCheck.GetMyLicense(userKey, ref _licList);
			}

			if (result.HasFailed)
			{
				// On failure the list is dropped, so the next HasLicense call retries the lookup.
				_licList = null;
			}
			return result;
		}

		///#################################################################
		/// #Method: ClearUserLicenseCache
		/// #The API version of the UserBase method.
		/// <summary>Removes the LicenseCheck for this User</summary>
		/// <returns>A Result with the outcome of the method.</returns>
		///#################################################################
		public Result ClearUserLicenseCache()
		{
			// Dropping the list forces HasLicense to load it again.
			_licList = null;
			return ((LicenseCheck)UserLicenseCheck).RefreshCurrentServerLicense();
		}

		///#################################################################
		/// #Method: HasLicense
		/// #The API version of the UserBase method.
		/// <summary>Bool response to available license names for the current user of this Audit server</summary>
		/// <param name="licNames">The license name(s) for the current user to check against</param>
		/// <returns>True if license is available else false.</returns>
		///#################################################################
		public bool HasLicense(string licNames)
		{
			// A null or blank license name always grants access. Otherwise, any one of the
			// '|'-separated names is enough.
			if (String.IsNullOrEmpty((licNames??String.Empty).Trim()))
				return true;
			//init
			Result result = Result.Success;
			bool bRet					= false;
			string[] sLicList			= licNames.Split('|');
			string strCurHost			= System.Net.Dns.GetHostName();
			if ((m_HostName != null) && (m_HostName.Length > 0))
			{
				strCurHost = m_HostName;
			}

			//We need to have the list for the current user cached.
			//-----------------------
			if (_licList == null)
			{
				result = this.GetSelfLicense(UserKey);
			}

			//check the licences
			//---------------------
			if (result.IsSuccess && _licList != null)
			{
				foreach (string licIter in sLicList)
				{
					if (_licList.Contains(licIter))
					{
						bRet = true;
						break;
					}
				}
			}
			else
			{
				// Failing to load the user's licenses throws ResultException rather than returning
				// false.
				throw new ResultException(result);
			}

			//log the output.
			if (!bRet && ServerApplication.IsLogging(ResultSeverity.Warning))
			{
				StringBuilder message = new StringBuilder();
				message.AppendFormat("Server:User {0}:{1} does not have a license for ({2})", strCurHost, UserName, String.Join(", ", sLicList));
				if (_licList != null && _licList.Count > 0)
				{
					message.Append(" (");
					bool isSecond = false;
					foreach (string lic in _licList)
					{
						if (isSecond)
						{
							message.Append(", ");
						}
						else
						{
							isSecond = true;
						}
						message.Append(lic);
					}
					message.Append(")");
				}
				else
				{
					message.Append(" because the license list is empty");
				}

				result += new Result(2997002L, ResultSeverity.Warning, message.ToString());
			}

			//return
			return bRet;
		}

		//###################################################################
		//## StartBatchMode
		//## Public method to switch on batching 
		//## in the object from this server resource
		//#
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public Result StartBatchMode()
		{
			//foundation to build on.
			base.BatchFlags = (ComponentBatchFlags)int.MaxValue;  //All on

			//return
			return Result.Success;
		}

		//###################################################################
		//## EndBatchMode
		//## Public method to switch off batching 
		//## in the object from this server resource
		//#
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public Result EndBatchMode()
		{
			//cleanup
			base.BatchFlags = ComponentBatchFlags.None;  //All off

			//return
			return Result.Success;
		}

		//###################################################################
		//## SetBatchFlagOn
		//## Switch on a flag for the batch mode.
		//#
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public Result SetBatchFlagOn(ComponentBatchFlags flag)
		{
			//turn.
			base.BatchFlags = base.BatchFlags|flag;

			//return
			return Result.Success;
		}

		//###################################################################
		//## SetBatchFlagOff
		//## Switch off the flag for the batch mode.
		//#
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public Result SetBatchFlagOff(ComponentBatchFlags flag)
		{
			//switch off
			base.BatchFlags = base.BatchFlags&(~flag);

			//return
			return Result.Success;
		}


		/// <summary>
		/// This method is used to associate a userlog to a user.
		/// </summary>
		/// <param name="sessionID">string, session id to identify that a session has begun.</param>
		/// <param name="WindowsName">string, the windows name of the session.</param>
		/// <returns>Result</returns>
		public Result AddSystemUserLog(
			string sessionID, 
			string WindowsName)
		{
			CDBProvider provider; 
			DBParameterCollection parameters; 

			// invalidate the user's system user logs under other windows names
			provider = this.GetProvider();
			parameters = new DBParameterCollection();
			// Before the new row is added, other rows for this user name that carry a different
			// Windows name are marked invalid. Rows with the same Windows name stay valid.
			parameters.Add(new DBParameter("@USRNAME", this.UserName));
			parameters.Add(new DBParameter("@WINDOWSNAME", WindowsName));
			string RemoveSysUserLogSQL = String.Format(
				"UPDATE CORE.SYSUSERLOG SET VALIDSESSION='N' WHERE {0} AND {1}", 
				provider.Dialect.RenderUpperExpression("USRNAME", "@USRNAME"),
				provider.Dialect.RenderUpperExpression("WINDOWSNAME", ComparisonOperator.NE, "@WINDOWSNAME"));

			Result result = 
				DataServices.ExecSQLNonSelect(
					provider, RemoveSysUserLogSQL, parameters);
			
			if (result.IsSuccess)
			{
				ISystemUserLog newSysUserLog = ServerApplication.NewComponent<ISystemUserLog>(this);
				newSysUserLog.BatchFlags |= ComponentBatchFlags.CreateIfNewProviderGiven;
				newSysUserLog.BatchFlags |= ComponentBatchFlags.AllowNonTransActable;

				newSysUserLog.SessionID = sessionID;
				newSysUserLog.UserName = this.UserName;
				newSysUserLog.WindowsName = WindowsName;
				newSysUserLog.IsValidSession = true;

				result = newSysUserLog.Add();
			}

			return result;
		}

		/// <summary>
		/// This method is disassciate a userlog from a user.
		/// </summary>
		/// <param name="sessionID">string, session id to identify that a session has begun.</param>
		/// <param name="WindowsName">string, the windows name of the session.</param>
		/// <returns>Result</returns>
		public Result RemoveSystemUserLog(
			string sessionID, 
			string WindowsName)
		{
			Result result             = Result.Success;
			CDBProvider provider      = GetProvider();
			DBParameterCollection parameters = 
				new DBParameterCollection();
			parameters.Add(new DBParameter("@USRNAME", this.UserName));
			parameters.Add(new DBParameter("@SESSIONID", sessionID));

			string deleteSysUserLogSQL = string.Format(
				"DELETE FROM CORE.SYSUSERLOG WHERE {0} AND {1}",
				provider.Dialect.RenderUpperExpression("USRNAME", "@USRNAME"),
				provider.Dialect.RenderUpperExpression("SESSIONID", "@SESSIONID"));

			result = DataServices.ExecSQLNonSelect(provider, 
				deleteSysUserLogSQL, parameters);

			return result;
		}

		/// <summary>
		/// This method is used to check if an authenticated session is valid.
		/// </summary>
		/// <param name="sessionID">string, session id to identify that a session has begun.</param>
		/// <param name="WindowsName">string, the windows name of the session.</param>
		/// <param name="isValid">bool, return true if the session is still valid.</param>
		/// <returns>Result, nodatafound if no session was found.</returns>
		public Result IsSessionValidForUser(
			string sessionID,
			string WindowsName,
			out bool isValid)
        {
			Result result       = Result.Success;
			// A session with no matching row is reported as valid. Only a stored row can make it
			// invalid.
			isValid			    = true;
			ISystemUserLogCollection  userLogs = 
				ServerApplication.NewComponent<ISystemUserLogCollection>();
			userLogs.BatchFlags |= ComponentBatchFlags.CreateIfNewProviderGiven;
			userLogs.BatchFlags |= ComponentBatchFlags.AllowNonTransActable;
			userLogs.MaxRecords = 1;
			result						        = userLogs.Load<ISystemUserLog>(ul => ul.UserName == this.UserName && ul.SessionID == sessionID && ul.WindowsName == WindowsName);
			result.Assert();
		    if(result.IsSuccess && !result.IsNoDataFound)
			{
				ISystemUserLog ssLogRec = userLogs[0] as ISystemUserLog;
				isValid = ssLogRec.IsValidSession;
			}
			return result;
		}

		/// <summary>
		/// This method is used to return a windows name for a user of this user name.
		/// </summary>
		/// <param name="WindowsName">string, return a windows name for a valid user.</param>
		/// <returns>Result</returns>
		public Result GetWindowsNameForValidUser(
			out string WindowsName)
		{
			// Stays null when the user has no valid session row.
			WindowsName = null;
			Result result       = Result.Success;
			ISystemUserLogCollection  userLogs = ServerApplication.NewComponent<ISystemUserLogCollection>(this);
			userLogs.BatchFlags |= ComponentBatchFlags.CreateIfNewProviderGiven;
			userLogs.BatchFlags |= ComponentBatchFlags.AllowNonTransActable;
			userLogs.MaxRecords = 1;
			result                                        = userLogs.Load<ISystemUserLog>(ul => ul.UserName == this.UserName && ul.IsValidSession == true);
			if(result.IsSuccess && !result.IsNoDataFound)
			{
				ISystemUserLog ssLogRec = userLogs[0] as ISystemUserLog;
				WindowsName = ssLogRec.WindowsName;
			}
			return result;
		}

		/// <summary>
		/// Create an encrypted string from user name and authorization code.
		/// </summary>
		/// <param name="ticket"></param>
		/// <returns></returns>
		public Result GetTicket(out string ticket)
		{
			Result result = Result.Success;
			ticket         = "";

			Ticket newTicket      = new Ticket(ProviderName, UserName, AuthorizationCode);
			ticket                = newTicket.CreateEncryptedString();

			return result;
		}

		/// <summary>
		/// Every component of this user uses the user's default provider, whatever component is
		/// passed.
		/// </summary>
		public CDBProvider GetComponentProvider(IComponent c)
		{
			return UsersDefaultProvider;
		}

		public uint GetAgencyKey()
		{
			uint rtn = ServerApplication.AgencyID;
			// In effect, a provider agency key that is neither null nor 0 overrides
			// ServerApplication.AgencyID.
			if (UsersDefaultProvider.AgencyKey != null 
				&& (UsersDefaultProvider.AgencyKey != 0 
				|| UsersDefaultProvider.AgencyKey == null))
			{
				rtn = (uint)UsersDefaultProvider.AgencyKey;
			}
			return rtn;
		}

		public IAccessUser CloneUser()
		{
			IAccessUser clonedUser = null;
			Result res = null;
			res = ServerApplication.NewUserComponent(
				this.UsersDefaultProvider, ref clonedUser);
			if (res.IsSuccess && clonedUser != null)
			{
				ServerApplication.SwitchToProvider(
					(Component)clonedUser, 
					UsersDefaultProvider.DBProviderType);
				clonedUser.PrimaryKey = PrimaryKey;
				res = clonedUser.Load();
				if (res.IsNoDataFound)
				{
					// A user who cannot be reloaded by primary key is turned into a failure, so
					// the clone throws instead of returning an empty user.
					res = res +
						new Result(-1, ResultSeverity.Exception, 
						"Unable to find the user " + clonedUser.PrimaryKey);
				}
				// The preference suspension is carried over to the clone.
				clonedUser.SuspendPreferences = SuspendPreferences;
			}
			if (res.HasFailed)
			{
				throw new ResultException("Unable to clone the current user", res);
			}
			return clonedUser;
		}

		[Obsolete("This method has been deprecated, use the Add method")]
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public Result AddAccessUser()
		{
			return this.Add();
		}

		[Obsolete("This method has been deprecated, use the Update method")]
		[ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
		public Result UpdateAccessUser()
		{
			return this.Update();
		}

		private int[] _cachedRoleKeys;
        private object _cachedRoleKeysSyncLock = new object();

		public Result GetRoleKeys(out int[] roleKeys)
		{
			try
			{
				lock (_cachedRoleKeysSyncLock)
				{
					// Role keys are loaded once per instance and are not refreshed here.
					if (_cachedRoleKeys == null)
					{

						DBOperativeCollection filter = new DBOperativeCollection();
						filter.Add(new IDOperativeByCommonID("Core.AccessControl", "RoleUser.User", ComparisonOperator.EQ, this.UserKey));
						IRoleUserCollection roleusers = (IRoleUserCollection)ServerApplication.NewComponent("Welririx.Core.AccessControl.RoleUserCollection", this);
						Result   res = roleusers.Load(filter);
						if (res.HasFailed)
						{
							throw new ResultException(res);
						}
						List<int> keys = new List<int>();
						foreach (IRoleUser ru in roleusers)
						{
							keys.Add(ru.Role.RoleKey);
						}
						_cachedRoleKeys = keys.ToArray();
					}
					// A copy is returned so that callers cannot change the cached array.
					roleKeys = (int[])_cachedRoleKeys.Clone();
				}

				return Result.Success;
			}
			catch (ResultException ex)
			{
				// A failed load is not cached, and roleKeys is null.
				roleKeys = null;

				return ex.Result;
			}
		}

		public override Result Add()
		{
			Result result = Result.Success;
			// Each operation runs in its own named transaction. It is rolled back on a failed
			// result or on an exception, and an exception becomes an exception-severity result
			// instead of propagating.
			result = BeginTransaction("A_1018_1177");
			if (result.IsSuccess)
			{
				try
				{
					result = base.AddInternal();
					if (result.IsSuccess)
					{
						result = CommitTransaction("A_1018_1177");
					}
					else
					{
						result += RollBackTransaction("A_1018_1177");
					}
				}
				catch (Exception ex)
				{
					result += this.RollBackTransaction("A_1018_1177");
					result += new Result(2031L, ResultSeverity.Exception, ex);
				}
			}
			return result;
		}

		public override Result Update()
		{
			Result result = Result.Success;
			result = BeginTransaction("U_1018_1177");
			if (result.IsSuccess)
			{
				try
				{
					result = UpdateInternal();
					if (result.IsSuccess)
					{
						result = CommitTransaction("U_1018_1177");
					}
					else
					{
						result += RollBackTransaction("U_1018_1177");
					}
				}
				catch (Exception ex)
				{
					result += this.RollBackTransaction("U_1018_1177");
					result += new Result(2032L, ResultSeverity.Exception, ex);
				}
			}
			return result;
		}

		public override Result Delete()
		{
			Result result = Result.Success;
			result = BeginTransaction("D_1018_1177");
			if (result.IsSuccess)
			{
				try
				{
					result = DeleteInternal();
					if (result.IsSuccess)
					{
						result = CommitTransaction("D_1018_1177");
					}
					else
					{
						result += RollBackTransaction("D_1018_1177");
					}
				}
				catch (Exception ex)
				{
					result += this.RollBackTransaction("D_1018_1177");
					result += new Result(2033L, ResultSeverity.Exception, ex);
				}
			}
			return result;
		}

		private static string EscapeAccessPathPart(string unescaped)
		{
			// Backslashes are escaped before slashes so the backslash that starts "\slash" is not
			// itself turned into "\backslash". For example, "a/b" becomes "a\slashb" and "a\b"
			// becomes "a\backslashb".
			return unescaped
				.Replace(@"\", @"\backslash")
				.Replace("/", @"\slash");
		}
		/// <summary>
		/// Unescaping must replace "\slash" before "\backslash". A name that literally contains
		/// "\slash" escapes to "\backslashslash". That string holds no "\slash", so it survives the
		/// first replace and comes back as "\slash". In the reverse order it would come back as
		/// "/".
		/// </summary>
		private static string UnescapeAccessPathPart(string escaped)
		{
			return escaped
				.Replace(@"\slash", @"/")
				.Replace(@"\backslash", "\\");
		}
		private static string[] UnescapeAccessPath(string escapedPath)
		{
			// The path is split on '/' before unescaping, so an escaped "\slash" inside a name
			// never splits it. For example, "A\slashB/C" yields ["A/B", "C"].
			string[] rawParts = escapedPath.Split('/');

			for (int i = rawParts.Length - 1; i >= 0; i--)
			{
				rawParts[i] = UnescapeAccessPathPart(rawParts[i]);
			}

			return rawParts;
		}
		private static string EscapeAccessPath(string[] unescapedPath)
		{
			// Escapes the caller's array in place. Both callers pass a freshly copied array.
			for (int i = unescapedPath.Length - 1; i >= 0; i--)
			{
				unescapedPath[i] = EscapeAccessPathPart(unescapedPath[i]);
			}

			return string.Join("/", unescapedPath);
		}
	}
}
