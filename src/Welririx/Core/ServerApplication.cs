using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core
{
	/// <summary>The system configuration the settings file gives.</summary>
	public class SystemConfiguration
	{
		public int PasswordMinimumLength { get; set; }
		public bool PasswordRequireMixedCase { get; set; }
		public bool PasswordRequireNumericCharacter { get; set; }
		public bool PasswordRequireSpecialCharacter { get; set; }
		/// <summary>How many of the last passwords may not come again; -1 for all of them.</summary>
		public int PasswordUniqueHistoryLength { get; set; }
		/// <summary>Days a password lasts; 0 for no expiry.</summary>
		public int PasswordDaysUntilExpiration { get; set; }
		/// <summary>Failed sign-ins before the account locks; 0 for no lockout.</summary>
		public int LoginAttemptsBeforeLockout { get; set; }
		/// <summary>The access version loaded; "" for no version filter.</summary>
		public string LowAccessVersion { get; set; }
		public string HighAccessVersion { get; set; }
	}

	/// <summary>The contents of the settings file.</summary>
	public class ServerSettings
	{
		public string ConnectionString { get; set; }
		public uint AgencyID { get; set; }
		public string TicketKey { get; set; }
		public string LogSeverity { get; set; }
		public SystemConfiguration SysConfig { get; set; }
	}

	/// <summary>
	/// The server the module runs in: it reads the settings file (Security.settings.json beside the assembly; the
	/// environment variable SECURITY_CONNECTION_STRING overrides its connection string), opens the default provider,
	/// and makes components by moniker or by interface.
	/// </summary>
	public static class ServerApplication
	{
		public const string SettingsFileName = "Security.settings.json";
		public const string ConnectionStringVariable = "SECURITY_CONNECTION_STRING";

		private static readonly object _sync = new object();
		private static ServerSettings _settings;
		private static CDBProvider _defaultProvider;

		/// <summary>Starts the server from the settings file beside the assembly.</summary>
		public static void Start()
		{
			Start(Path.Combine(AppContext.BaseDirectory, SettingsFileName));
		}

		public static void Start(string settingsPath)
		{
			lock (_sync)
			{
				// Fields missing from the file keep their defaults (0, false or null), so a file
				// without SysConfig leaves SysConfig null.
				ServerSettings settings = JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(settingsPath));
				string connectionString = System.Environment.GetEnvironmentVariable(ConnectionStringVariable);
				// Only a non-empty variable overrides the file; an empty one is ignored.
				if (!String.IsNullOrEmpty(connectionString))
				{
					settings.ConnectionString = connectionString;
				}
				if (_defaultProvider != null)
				{
					// A second Start replaces the provider, disposing the old one first.
					_defaultProvider.Dispose();
				}
				_defaultProvider = new CDBProvider("Default", settings.ConnectionString);
				// Set last: Settings tests _settings outside the lock, so once it is non-null the
				// provider is already in place.
				_settings = settings;
			}
		}

		private static ServerSettings Settings
		{
			get
			{
				if (_settings == null)
				{
					lock (_sync)
					{
						if (_settings == null)
						{
							// Start takes _sync again; the lock is re-entrant, so this does not
							// deadlock.
							Start();
						}
					}
				}
				return _settings;
			}
		}

		public static SystemConfiguration SysConfig
		{
			get { return Settings.SysConfig; }
		}

		public static uint AgencyID
		{
			get { return Settings.AgencyID; }
		}

		/// <summary>The secret the login tickets are encrypted with.</summary>
		public static string TicketKey
		{
			get { return Settings.TicketKey; }
		}

		public static CDBProvider DefaultProvider
		{
			get
			{
				_ = Settings; // reading the settings starts the server application once
				return _defaultProvider;
			}
		}

		public static DateTime GetDateNow()
		{
			return DateTime.Now;
		}

		/// <summary>Whether results of that severity are logged (the settings' LogSeverity and worse).</summary>
		public static bool IsLogging(ResultSeverity severity)
		{
			ResultSeverity least;
			// A missing or unknown LogSeverity logs nothing. The comparison follows the enum's
			// numeric order, so ResultSeverity must run from least to worst.
			return Enum.TryParse(Settings.LogSeverity, out least) && severity >= least;
		}

		/// <summary>The moniker of the class behind an interface: IAccessGroup gives Welririx.Core.AccessControl.AccessGroup.</summary>
		public static string MonikerOf(Type type)
		{
			// Only an interface loses a leading I; a class keeps its whole name, and the class
			// must live in the interface's namespace.
			string name = type.IsInterface && type.Name.StartsWith("I") ? type.Name.Substring(1) : type.Name;
			return type.Namespace + "." + name;
		}

		public static object NewComponent(string moniker)
		{
			return NewComponent(moniker, null, null);
		}

		public static object NewComponent(string moniker, IAccessUser user)
		{
			return NewComponent(moniker, null, user);
		}

		/// <summary>
		/// A new component of the class the moniker names in any loaded assembly, so that the product's other modules hand
		/// in theirs (null when none); it works on the user's provider, else the parent's, else the default one.
		/// </summary>
		public static object NewComponent(string moniker, IComponent parent, IAccessUser user)
		{
			// This assembly is searched first, then every loaded one in turn; the first match
			// wins, and an assembly not yet loaded is never found.
			Type type = typeof(ServerApplication).Assembly.GetType(moniker)
				?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(moniker)).FirstOrDefault(t => t != null);
			if (type == null || type.IsAbstract)
			{
				return null;
			}
			object instance = Activator.CreateInstance(type);
			Component component = instance as Component;
			if (component != null)
			{
				CDBProvider provider = user != null ? user.UsersDefaultProvider
					: parent is Component ? ((Component)parent).GetProvider() : DefaultProvider;
				component.Attach(parent, user, provider);
			}
			return instance;
		}

		public static T NewComponent<T>()
		{
			// A class found that does not implement T makes this cast throw; an unknown moniker
			// gives null.
			return (T)NewComponent(MonikerOf(typeof(T)), null, null);
		}

		public static T NewComponent<T>(IAccessUser user)
		{
			return (T)NewComponent(MonikerOf(typeof(T)), null, user);
		}

		/// <summary>A new user component working on the provider given.</summary>
		public static Result NewUserComponent(CDBProvider provider, ref IAccessUser user)
		{
			user = NewComponent<IAccessUser>();
			if (user == null)
			{
				return new Result(2005, ResultSeverity.Error, "No user component is known.");
			}
			((Component)user).SwitchProvider(provider);
			return Result.Success;
		}

		/// <summary>Moves a component to the server's provider of that type, when it is on another.</summary>
		public static void SwitchToProvider(Component component, string providerType)
		{
			// When the default provider is of another type, the component stays where it is and
			// nothing reports it.
			if (component.GetProvider().DBProviderType != providerType && DefaultProvider.DBProviderType == providerType)
			{
				component.SwitchProvider(DefaultProvider);
			}
		}

		public static SchemaLoader GetSchemaLoader(CDBProvider provider)
		{
			return new SchemaLoader(provider);
		}
	}
}
