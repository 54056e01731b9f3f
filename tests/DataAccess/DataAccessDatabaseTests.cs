/*
 * Runs the tool, installation, element and driver-editor databases against a fresh temporary
 * directory that is both the working directory and DataAccessContext.DataBaseFilePath, so every
 * test starts without database files. Repositories are used in pairs: save a model, load into a
 * new instance and compare. Dispose restores the working directory and removes the directory,
 * ignoring IO errors so that a file still held open does not fail the test.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using FENTATIA.DataAccess;
using FENTATIA.DataAccess.DriverEditorEngine.Data;
using FENTATIA.DataAccess.Migrations;
using FENTATIA.DataAccess.Models.DbElement;
using FENTATIA.DataAccess.Models.DbSettings;
using FENTATIA.DataAccess.Models.DbTool;
using FENTATIA.ObjectModel.Element;
using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace FENTATIA.Tests.DataAccess {
  // The tool database lives under the working directory, which these tests change: run them alone.
  [CollectionDefinition("DataAccess", DisableParallelization = true)]
  public class DataAccessCollection { }

  /// <summary>
  /// Belongs to the DataAccess collection, whose definition turns off parallel runs, because these
  /// tests change the process working directory.
  /// </summary>
  [Collection("DataAccess")]
  public class DataAccessDatabaseTests : IDisposable {
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "DataAccessTests" + Guid.NewGuid().ToString("N"));
    private readonly string _cwd = Environment.CurrentDirectory;

    public DataAccessDatabaseTests() {
      Directory.CreateDirectory(_dir);
      Environment.CurrentDirectory = _dir;
      // The tool database is found under the working directory and the installation database under
      // DataBaseFilePath; both point at _dir so the assertions can look for the files there.
      DataAccessContext.DataBaseFilePath = _dir;
    }

    public void Dispose() {
      // Pooled connections of either SQLite provider keep file handles open; without clearing them
      // the directory delete would fail.
      SQLiteConnection.ClearAllPools();
      Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
      Environment.CurrentDirectory = _cwd;
      try { Directory.Delete(_dir, true); } catch (IOException) { }
    }

    [Fact]
    public void ToolSettingWrittenThroughTheRepositoryReadsBack() {
      var saved = new ToolSettingsModel();
      saved.Tool.Elements.OfType<DataTool>().Single().Language = "de";
      new DbToolRepository().SaveElementObjects(saved);

      Assert.True(File.Exists(Path.Combine(_dir, "tmpdb", "IxritorSxWeb", "SettingsDb.sqlite")));
      var loaded = new ToolSettingsModel();
      new DbToolRepository().LoadElementObjects(loaded);
      Assert.Equal("de", loaded.Tool.Elements.OfType<DataTool>().Single().Language);
    }

    [Fact]
    public void InstallationDatabaseStoresAndLoadsSettingsRowsWithTheirJson() {
      var saved = new ProjectSettingsModel();
      saved.Project[1].Elements.OfType<DataBacnet>().Single().DeviceName = "Gateway 2";
      new DbSettingsRepository().SaveElementObjects(saved);

      Assert.True(File.Exists(Path.Combine(_dir, "InstallationDb.sqlite")));
      using (var ctx = new DataAccessContext()) {
        // Project[1] is stored with ProjectNum 2, so rows number projects from one, and the stored
        // JSON carries a $type field.
        var row = ctx.SettingsData.Single(r => r.ProjectNum == 2 && r.DataType == (int)DataEnum.DataType.Bacnet);
        Assert.Contains("\"$type\"", row.DataJson);
      }
      var loaded = new ProjectSettingsModel();
      Assert.True(new DbSettingsRepository().LoadElementObjects(loaded));
      Assert.Equal("Gateway 2", loaded.Project[1].Elements.OfType<DataBacnet>().Single().DeviceName);
      // Project[0] keeps its default name, showing that each row is applied to its own project
      // only.
      Assert.NotEqual("Gateway 2", loaded.Project[0].Elements.OfType<DataBacnet>().Single().DeviceName);
    }

    [Fact]
    public void SettingsRowThatNoLongerReadsStopsTheLoad() {
      new DbSettingsRepository().SaveElementObjects(new ProjectSettingsModel());
      using (var ctx = new DataAccessContext()) {
        // One unreadable row is enough to make the whole load return false instead of skipping it.
        ctx.SettingsData.First(r => r.ProjectNum == 1).DataJson = "{ not json";
        ctx.SaveChanges();
      }

      Assert.False(new DbSettingsRepository().LoadElementObjects(new ProjectSettingsModel()));
    }

    [Fact]
    public void InitBringsAnEmptyDatabaseToTheLatestVersion() {
      DataAccessLayer.Instance.Init(_dir);
      MigrationManager.Instance.UpdateDatabaseToLatestVersion(_dir);

      // The schema is created as the model stands (EnsureCreated) and stamped with schema version 3.
      using var ctx = new DataAccessContext();
      Assert.Empty(ctx.SettingsData);
      var conn = ctx.Database.GetDbConnection();
      conn.Open();
      using var cmd = conn.CreateCommand();
      cmd.CommandText = "PRAGMA user_version";
      Assert.Equal(3L, Convert.ToInt64(cmd.ExecuteScalar()));
    }

    [Fact]
    public void ProjectElementsSaveAndLoadThroughTheElementRepository() {
      DataAccessLayer.Instance.ProjectNumber = 1;
      var saved = new ElementModel();
      saved.InfoList.Add(new ElementInfo { Id = 7, ObjectType = ElementEnum.ObjEnum.MODULE, Tool = new ElementDataTool { PartNumber = "PN1", ParentModId = 3 } });
      saved.InfoList.Add(new ElementInfo { Id = 8, ObjectType = ElementEnum.ObjEnum.SIGNAL, Tool = new ElementDataTool { ObjKey = "Out1", ParentModId = 7 } });
      new DbElementRepository().SaveElementObjects(saved);

      var loaded = new ElementModel();
      new DbElementRepository().LoadElementObjects(loaded);
      Assert.Equal(new[] { (7, ElementEnum.ObjEnum.MODULE, "PN1", 3), (8, ElementEnum.ObjEnum.SIGNAL, null, 7) },
        loaded.InfoList.Select(i => (i.Id, i.ObjectType, i.Tool.PartNumber, i.Tool.ParentModId)));
    }

    [Fact]
    public void DriverEditorDatabaseShipsBesideTheProgramAndOpens() {
      // Opens the editor database from the program's output folder; Setup on a directory without
      // it throws FileNotFoundException, as checked at the end.
      var access = DbDriverEditorAccess.Instance.Setup(Path.Combine(AppContext.BaseDirectory, "EWDriverEditorDb")).Open();
      try {
        var conn = access.GetDbConnection();
        conn.CommandText = "SELECT count(*) FROM " + DbTablesName.EwDriverList;
        using var reader = conn.CommandExecuteReader();
        Assert.True(reader.Read());
        // The shipped database holds an empty driver list, which the editor tests keep so by
        // working on a copy.
        Assert.Equal(0L, reader.GetInt64(0));
      } finally {
        access.Close();
      }
      Assert.Throws<FileNotFoundException>(() => DbDriverEditorAccess.Instance.Setup(_dir));
    }
  }
}
