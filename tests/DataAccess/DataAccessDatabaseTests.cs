using System;
using System.IO;
using System.Linq;
using FENTATIA.DataAccess;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.Models.DbSettings;
using FENTATIA.DataAccess.Models.DbTool;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Xunit;

namespace FENTATIA.Tests.DataAccess {
  // The tool database lives under the working directory, which these tests change: run them alone.
  [CollectionDefinition("DataAccess", DisableParallelization = true)]
  public class DataAccessCollection { }

  [Collection("DataAccess")]
  public class DataAccessDatabaseTests : IDisposable {
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "DataAccessTests" + Guid.NewGuid().ToString("N"));
    private readonly string _cwd = Environment.CurrentDirectory;

    public DataAccessDatabaseTests() {
      Directory.CreateDirectory(_dir);
      Environment.CurrentDirectory = _dir;
    }

    public void Dispose() {
      Environment.CurrentDirectory = _cwd;
      try { Directory.Delete(_dir, true); } catch (IOException) { }
    }

    [Fact]
    public void ToolSettingsDatabaseIsCreatedUnderTmpdbAndKeepsARow() {
      using (var ctx = new DataAccessContextTool()) {
        ctx.MigrateAndSetAutodetectChanges(false, true);
        ctx.ToolData.Add(new DbTool { Key = 1, ProjectNum = 0, DataType = 13, DataJson = "{\"pro\":1}" });
        ctx.SaveChanges();
      }

      Assert.True(File.Exists(Path.Combine(_dir, "tmpdb", "IxritorSxWeb", "SettingsDb.sqlite")));
      using (var ctx = new DataAccessContextTool()) {
        var row = ctx.ToolData.Single();
        Assert.Equal((13, "{\"pro\":1}"), (row.DataType, row.DataJson));
      }
    }

    [Fact]
    public void InstallationDatabaseStoresAndLoadsADbSettingsRow() {
      DataAccessContext.DataBaseFilePath = _dir;
      using (var ctx = new DataAccessContext()) {
        ctx.MigrateAndSetAutodetectChanges(false, true);
        ctx.SettingsData.Add(new DbSettings { Key = 1, ProjectNum = 2, DataType = 4, DataJson = "{\"$type\":\"x\"}" });
        ctx.SaveChanges();
      }

      Assert.True(File.Exists(Path.Combine(_dir, "InstallationDb.sqlite")));
      using (var ctx = new DataAccessContext()) {
        var row = ctx.SettingsData.Single();
        Assert.Equal((2, 4, "{\"$type\":\"x\"}"), (row.ProjectNum, row.DataType, row.DataJson));
      }
    }

    [Fact]
    public void MigrationsNameTheEntityTypesOfTheModel() {
      DataAccessContext.DataBaseFilePath = _dir;
      using var ctx = new DataAccessContext();
      var migrations = ctx.GetService<IMigrationsAssembly>();

      Assert.Contains(migrations.Migrations.Keys, id => id.EndsWith("_InitialDbSettings"));
      Assert.All(migrations.ModelSnapshot.Model.GetEntityTypes(), e => Assert.NotNull(ctx.Model.FindEntityType(e.Name)));
    }

    [Fact]
    public void DriverEditorDatabaseShipsBesideTheProgramAndOpens() {
      string db = Path.Combine(AppContext.BaseDirectory, "EWDriverEditorDb", "EWdrveditor.db");
      Assert.True(File.Exists(db));

      var conn = new DbConnection();
      conn.Connect($"Data Source={db};Version=3;");
      conn.Open();
      try {
        conn.CommandText = "SELECT count(*) FROM " + DbTablesName.EwDriverList;
        using var reader = conn.CommandExecuteReader();
        Assert.True(reader.Read());
        Assert.Equal(0L, reader.GetInt64(0));
      } finally {
        conn.Close();
      }
    }
  }
}
