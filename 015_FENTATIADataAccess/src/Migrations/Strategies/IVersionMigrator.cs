using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using FENTATIA.DataAccess.Strategies;

namespace FENTATIA.DataAccess.Migrations.Strategies;

static class MigratorFactory
{
    public static IVersionMigrator GetMigrator()
    {
        return new VersionMigrator();
    }
}

class VersionMigrator : IVersionMigrator
{
    SQLiteConnection? _connection;

    public void Setup(string dbPath)
    {
        _connection = new SQLiteConnection(GetConnectionString(dbPath));
    }

    int GetVersion()
    {
        DbCommand cmd = _connection!.CreateCommand();
        cmd.CommandText = "PRAGMA user_version";
        return Convert.ToInt32(cmd.ExecuteScalar());
    }

    void SetVersion(int version)
    {
        DbCommand cmd = _connection!.CreateCommand();
        cmd.CommandText = $"PRAGMA user_version = {version}";
        cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Runs one statement; a failure only prints a console message, so the loop still runs the
    /// remaining statements and the version is still advanced.
    /// </summary>
    void ExecuteSingleQueryCallback(string q)
    {
        try
        {
            using SQLiteCommand cmd = _connection!.CreateCommand();
            cmd.CommandText = q;
            cmd.ExecuteNonQuery();
        }
        catch
        {
            Console.WriteLine("Errore nella query InstallationDb");
        }
    }

    public void Execute()
    {
        // Keys must run from 1 to Count without gaps. Example: user_version 0 and two entries run
        // Versions[1], set 1, run Versions[2], set 2, then stop. With the dictionary empty, cnt is
        // 0 and the loop body never runs.
        int cnt = Versions.Count;

        _connection!.Open();
        while (GetVersion() < cnt)
        {
            int currentVersion = GetVersion() + 1;

            Versions[currentVersion].ForEach(ExecuteSingleQueryCallback);
            SetVersion(currentVersion);
        }
        _connection!.Close();
    }

    /// <summary>
    /// Maps each schema version to the statements that bring the database up to it.
    /// </summary>
    Dictionary<int, List<string>> Versions = new Dictionary<int, List<string>>
    {
    };

    static string GetConnectionString(string dbPath)
    {
        string path = Path.Combine(dbPath, "InstallationDb.sqlite");
        // Foreign key enforcement is turned on for every connection made from this string.
        return $"data source={path};foreign keys=true";
    }
}
