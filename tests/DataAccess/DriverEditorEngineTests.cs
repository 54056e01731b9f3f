/*
 * Exercises DriverModelManager on a private copy of the shipped editor database. It covers
 * creating drivers from patterns, adding and deleting elements, building, exporting to an XML file
 * and importing back, plain or encrypted, and saving to and loading from the database. The manager
 * is a singleton: the constructor calls Setup on the copy, and Dispose calls UnSetup and clears
 * the SQLite pools before deleting the directory. VarNames flattens and sorts every variable name
 * of a driver, so two drivers compare regardless of group order.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using FENTATIA.DataAccess.DriverEditorEngine.Engine;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using Xunit;

namespace FENTATIA.Tests.DataAccess {
  [Collection("DataAccess")]
  public class DriverEditorEngineTests : IDisposable {
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "DriverEditorTests" + Guid.NewGuid().ToString("N"));

    public DriverEditorEngineTests() {
      // A copy of the database shipped beside the program, so that the shipped one stays empty.
      Directory.CreateDirectory(_dir);
      File.Copy(Path.Combine(AppContext.BaseDirectory, "EWDriverEditorDb", "EWdrveditor.db"), Path.Combine(_dir, "EWdrveditor.db"));
      DriverModelManager.Instance.Setup(_dir);
    }

    public void Dispose() {
      DriverModelManager.Instance.UnSetup();
      SQLiteConnection.ClearAllPools();
      try { Directory.Delete(_dir, true); } catch (IOException) { }
    }

    private static string[] VarNames(DriverItem driver) =>
      driver.ConfigurationList.SelectMany(c => c.GroupList).SelectMany(g => g.VarList).Select(v => v.Name).OrderBy(n => n).ToArray();

    [Fact]
    public void ExportedDriverImportsIntoTheTreeAndGoesThroughTheEditorDatabase() {
      var manager = DriverModelManager.Instance;
      var driver = manager.CreateNewDriver(DriverPatternType.MonoPhaseEnergyMeter, "Meter 1");
      // The new group comes back with a single variable, whose write function is set next.
      var output = (DriverGroup)manager.CreateNewDriverElement(driver.ConfigurationList[0], new DriverGroup { Name = "Out", GroupType = GroupType.ANALOGUE_OUT });
      output.WriteFrameRefreshTimer = 5;
      output.VarList.Single().FuncW = MODBUS_WRITE_FN.PRESET_SINGLE_REGISTER;
      Assert.True(manager.Build(driver));
      var file = Path.Combine(_dir, manager.GetDriverFileName(driver));
      // SaveDriverToFile returns the path it wrote, expected to be the one passed in.
      Assert.Equal(file, manager.SaveDriverToFile(driver, file));

      var imported = manager.LoadDriverFromFile(file);

      Assert.NotNull(imported);
      var groups = imported.ConfigurationList.Single().GroupList;
      // After import the pattern's group reads back as CFGMONODIFF with phase 1 and the added
      // group keeps its write refresh timer of 5, while the frames keep the same variable lists as
      // built.
      Assert.Equal(new[] { (GroupType.CFGMONODIFF, InstrumType.IT_ENERGYM, 1, 0), (GroupType.ANALOGUE_OUT, InstrumType.IT_ANALOGUE_OUT, 0, 5) },
        groups.Select(g => (g.GroupType, g.InstrumType, g.PhaseId, g.WriteFrameRefreshTimer)));
      Assert.NotEmpty(groups[0].VarList);
      Assert.Equal(VarNames(driver), VarNames(imported));
      Assert.Equal(driver.ConfigurationList[0].GroupList.SelectMany(g => g.FrameList).Select(f => f.VarsStr), groups.SelectMany(g => g.FrameList).Select(f => f.VarsStr));
      Assert.Equal((MODBUS_READ_FN.READ_HOLDING_REGISTERS, MODBUS_WRITE_FN.PRESET_SINGLE_REGISTER), (groups[1].VarList[0].FuncR, groups[1].VarList[0].FuncW));

      Assert.True(manager.SaveDriverToDb(imported));
      // The imported driver is stored and fetched again by DriverHash, keeping its name, type
      // label and variables.
      var loaded = manager.LoadDriverFromDb(imported.DriverHash);
      Assert.Equal(("Meter 1", IdTypeLabelEnum.EnergyMeter), (loaded.Name, loaded.IdTypeLabel));
      Assert.Equal(VarNames(driver), VarNames(loaded));
    }

    [Fact]
    public void EncryptedDriverFileImportsLikeThePlainOneAndAnEditedOneIsRefused() {
      var manager = DriverModelManager.Instance;
      var driver = manager.CreateNewDriver(DriverPatternType.DC_Meter, "DC 1");
      Assert.True(manager.Build(driver));
      var file = manager.SaveDriverToFile(driver, Path.Combine(_dir, "plain.xml"));

      var encrypted = Path.Combine(_dir, "encrypted.xml");
      // Encrypts the plain XML text into a new file; the name no longer appears in it, yet the
      // importer reads it back as the same driver.
      Assert.True(new DriverEncryptor().EncryptFile(encrypted, File.ReadAllText(file)));
      Assert.DoesNotContain("DC 1", File.ReadAllText(encrypted));
      var decrypted = new DriverXmlImporter().ImportDriver(encrypted);
      Assert.Equal("DC 1", decrypted.Name);
      Assert.Equal(VarNames(driver), VarNames(decrypted));

      // Changing the name inside the exported file makes the importer return null and post
      // InvalidFile.
      File.WriteAllText(file, File.ReadAllText(file).Replace("DC 1", "DC 2"));
      Assert.Null(new DriverXmlImporter().ImportDriver(file));
      Assert.Equal(DriverNotifyEnum.InvalidFile, DriverNotificator.Instance.GetNotification().Code);
    }

    [Fact]
    public void EachNewDriverPatternGivesItsGroupAndDefaultVariables() {
      var manager = DriverModelManager.Instance;
      var three = manager.CreateNewDriver(DriverPatternType.ThreePhaseEnergyMeter, "3P").ConfigurationList.Single().GroupList.Single();
      var dc = manager.CreateNewDriver(DriverPatternType.DC_Meter, "DC").ConfigurationList.Single().GroupList.Single();
      var generic = manager.CreateNewDriver(DriverPatternType.Generic, "G").ConfigurationList.Single().GroupList.Single();

      Assert.Equal((GroupType.TRIPHASE, InstrumType.IT_ENERGYM, false), (three.GroupType, three.InstrumType, three.IsMonoPhase));
      Assert.Equal((GroupType.DC, InstrumType.IT_ENERGYM_DC), (dc.GroupType, dc.InstrumType));
      Assert.Contains(dc.VarList, v => v.Unit == "Ah");
      Assert.DoesNotContain(three.VarList, v => v.Unit == "Ah");
      var genvar = Assert.Single(generic.VarList);
      Assert.Equal(("genvar1", VariableFamilyEnum.Generic), (genvar.Name, genvar.VarFamily));
      // The Totalizer pattern creates a driver with no configuration at all.
      Assert.Empty(manager.CreateNewDriver(DriverPatternType.Totalizer, "T").ConfigurationList);
    }

    [Fact]
    public void DeletingASubGroupDetachesItFromItsParentGroup() {
      var manager = DriverModelManager.Instance;
      var group = manager.CreateNewDriver(DriverPatternType.Generic, "G").ConfigurationList.Single().GroupList.Single();
      var sub = (DriverGroup)manager.CreateNewDriverElement(group, new DriverGroup { Name = "Sub", GroupType = GroupType.ANALOGUE_OUT });

      // Deleting marks the sub-group Deleted and also removes it from its parent's SubGroupsList.
      manager.DeleteElement(sub);

      Assert.Empty(group.SubGroupsList);
      Assert.True(sub.Deleted);
    }

    [Fact]
    public void ConfigurationAddedAfterADeletionTakesAnIdNotInUse() {
      var manager = DriverModelManager.Instance;
      var driver = manager.CreateNewDriver(DriverPatternType.Generic, "G");
      var second = (DriverConfiguration)manager.CreateNewDriverElement(driver, new DriverConfiguration { Name = "C2" });
      // Whatever id the deleted configuration had, the one created next must not reuse the id
      // still held by the second.
      manager.DeleteElement(driver.ConfigurationList[0]);

      var third = (DriverConfiguration)manager.CreateNewDriverElement(driver, new DriverConfiguration { Name = "C3" });

      Assert.NotEqual(second.IdDrvConfig, third.IdDrvConfig);
    }
  }
}
