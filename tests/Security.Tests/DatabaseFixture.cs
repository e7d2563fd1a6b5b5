using System;
using System.IO;
using System.Text.Json;
using Npgsql;
using Welririx.Core;
using Xunit;

namespace Security.Tests
{
	/// <summary>
	/// Makes a fresh database, security_test, from db/schema.sql on the server the settings name, and starts the server
	/// application on it. PostgreSQL must be running (see README).
	/// </summary>
	public class DatabaseFixture
	{
		public DatabaseFixture()
		{
			string settingsPath = Path.Combine(AppContext.BaseDirectory, ServerApplication.SettingsFileName);
			ServerSettings settings = JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(settingsPath));
			NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(
				Environment.GetEnvironmentVariable(ServerApplication.ConnectionStringVariable) ?? settings.ConnectionString);
			using (NpgsqlConnection server = new NpgsqlConnection(builder.ConnectionString))
			{
				server.Open();
				// The name goes into the SQL unquoted, so SECURITY_TEST_DATABASE must be a plain
				// identifier. FORCE drops the database even while other sessions are connected.
				Run(server, "DROP DATABASE IF EXISTS " + Name + " WITH (FORCE)");
				Run(server, "CREATE DATABASE " + Name);
			}
			builder.Database = Name;
			using (NpgsqlConnection database = new NpgsqlConnection(builder.ConnectionString))
			{
				database.Open();
				Run(database, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
			}
			// Must come before Start, which reads this variable over the file and so opens the
			// test database.
			Environment.SetEnvironmentVariable(ServerApplication.ConnectionStringVariable, builder.ConnectionString);
			ServerApplication.Start(settingsPath);
		}

		/// <summary>The test database: security_test, or the name SECURITY_TEST_DATABASE gives.</summary>
		private static string Name
		{
			get { return Environment.GetEnvironmentVariable("SECURITY_TEST_DATABASE") ?? "security_test"; }
		}

		private static void Run(NpgsqlConnection connection, string sql)
		{
			using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
			{
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// xUnit builds one DatabaseFixture for every class in this collection and does not run those
	/// classes in parallel.
	/// </summary>
	[CollectionDefinition("Database")]
	public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
	{
	}
}
