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
				Run(server, "DROP DATABASE IF EXISTS security_test WITH (FORCE)");
				Run(server, "CREATE DATABASE security_test");
			}
			builder.Database = "security_test";
			using (NpgsqlConnection database = new NpgsqlConnection(builder.ConnectionString))
			{
				database.Open();
				Run(database, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
			}
			Environment.SetEnvironmentVariable(ServerApplication.ConnectionStringVariable, builder.ConnectionString);
			ServerApplication.Start(settingsPath);
		}

		private static void Run(NpgsqlConnection connection, string sql)
		{
			using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
			{
				command.ExecuteNonQuery();
			}
		}
	}

	[CollectionDefinition("Database")]
	public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
	{
	}
}
