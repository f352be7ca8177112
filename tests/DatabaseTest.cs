using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

// The tests share GX_CONNECTION_DEFAULT: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets a new SQLite database made from src/schema.sql, and GX_CONNECTION_DEFAULT points at it.
public abstract class DatabaseTest : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own database file.
	/// </summary>
	private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

	protected DatabaseTest( )
	{
		// Set before any procedure is built, since LoadDataStores reads the variable at that
		// point.
		Environment.SetEnvironmentVariable("GX_CONNECTION_DEFAULT", "Data Source=" + path);
		Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
	}

	protected void Execute( string sql )
	{
		using ( SqliteConnection connection = new SqliteConnection("Data Source=" + path) )
		{
			connection.Open();
			using ( SqliteCommand command = connection.CreateCommand() )
			{
				command.CommandText = sql;
				command.ExecuteNonQuery();
			}
		}
	}

	public void Dispose( )
	{
		File.Delete(path);
	}
}
