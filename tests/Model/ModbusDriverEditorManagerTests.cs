/*
 * Tests the Modbus driver editor manager against its own copy of the editor database. It creates,
 * reads, copies, rolls back and deletes drivers, and copies a configuration or a group with its
 * subgroups. The constructor copies the database from the test binaries folder into a new temp
 * folder and points the manager there. Dispose undoes the engine setup, restores the default
 * variable-name lookup, clears the SQLite pools and deletes the folder. Every test therefore
 * starts from the database as it is found in the binaries folder, whatever earlier tests wrote.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using FENTATIA.DataAccess.DriverEditorEngine.Engine;
using FENTATIA.Model.Management.ModbusDriverEditor;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using Xunit;

namespace FENTATIA.Tests.Model
{
    // The Modbus driver editor keeps its drivers in the editor database through its manager:
    // create, list, load, copy, roll back and delete a driver, and copy its elements.
    [Collection("DataAccess")]
    public class ModbusDriverEditorManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own temp folder and
        /// database copy.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "DriverEditorManagerTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The manager is a shared singleton; the constructor points it at this instance's database
        /// before each test.
        /// </summary>
        private readonly ModbusDriverEditorManager _manager = ModbusDriverEditorManager.Instance;

        public ModbusDriverEditorManagerTests()
        {
            Directory.CreateDirectory(_dir);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "EWDriverEditorDb", "EWdrveditor.db"), Path.Combine(_dir, "EWdrveditor.db"));
            // The setup call runs after the copy, so the manager opens a database file that
            // already exists.
            _manager.ProcessSetupDbPath(_dir);
            // The engine alone, without the object type catalogue's default variable names that
            // ModbusDrivers hands it (the catalogue is not loaded here); Dispose hands them back.
            DriverModelManager.Instance.SetDefaultVarNameDictionary(null);
        }

        public void Dispose()
        {
            DriverModelManager.Instance.UnSetup();
            DriverModelManager.Instance.SetDefaultVarNameDictionary(ObjectTypeManager.Instance.GetDefaultVarName);
            // Pooled SQLite connections can keep the database file open, which would block
            // deleting the folder, so the pools are cleared first.
            SQLiteConnection.ClearAllPools();
            // An IOException from the delete is swallowed, so a file still held open does not fail
            // the test.
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ADriverIsCreatedLoadedCopiedAndDeleted()
        {
            var created = _manager.ProcessCreateNewDriverItem(DriverPatternType.MonoPhaseEnergyMeter, "Meter 1", SystemApplicationType.Import).DriverData;
            Assert.NotNull(created);
            Assert.Equal("Meter 1", _manager.ProcessGetDriverItem(created.IdDriver).DriverData.Name);

            // Driver ids are made from the time in tenths of a second and a random nibble, so the
            // copy is made in a later tenth, as a user's would be.
            System.Threading.Thread.Sleep(150);
            // A copy returns its new elements; the root node of the single new element is the
            // copied driver, which needs an id different from the original.
            var copy = _manager.ProcessCopyDriverItem(created.IdDriver, "Meter 1 Copy");
            Assert.True(copy.Success);
            var copied = copy.NewElements.Single().GetAncestorRootNode();
            Assert.NotEqual(created.IdDriver, copied.IdDriver);
            Assert.Equal("Meter 1 Copy", _manager.ProcessGetDriverItem(copied.IdDriver).DriverData.Name);

            // Deleting the copy must leave the original driver loadable.
            Assert.True(_manager.ProcessDeleteDriverItem(copied.IdDriver).Success);
            Assert.Null(_manager.ProcessGetDriverItem(copied.IdDriver).DriverData);
            Assert.NotNull(_manager.ProcessGetDriverItem(created.IdDriver).DriverData);
        }

        [Fact]
        public void RollbackDropsWhatWasNotSaved()
        {
            var driver = _manager.ProcessCreateNewDriverItem(DriverPatternType.MonoPhaseEnergyMeter, "Meter 1", SystemApplicationType.Import).DriverData;
            // The rename exists only in memory; rollback reloads the driver as saved, with its
            // original name.
            driver.Name = "Renamed";

            Assert.Equal("Meter 1", _manager.ProcessRollbackDriverItem(driver.IdDriver).DriverData.Name);
        }

        [Fact]
        public void CopiesOfAConfigurationAreNumberedAndSavedWithTheDriver()
        {
            var driver = _manager.ProcessCreateNewDriverItem(DriverPatternType.MonoPhaseEnergyMeter, "Meter 1", SystemApplicationType.Import).DriverData;

            // Copying the first configuration twice under the base name "Device" appends "Device
            // 1" and "Device 2" after the original. For that reason the names are read after
            // skipping index 0.
            var copy = _manager.ProcessCopyDriverElement(driver.ConfigurationList[0], "Device", 2);

            Assert.True(copy.Success);
            var reloaded = _manager.ProcessGetDriverItem(driver.IdDriver).DriverData;
            Assert.Equal(new[] { "Device 1", "Device 2" }, reloaded.ConfigurationList.Skip(1).Select(c => c.Name));
            // The second copy has as many groups as the original, so a configuration copy carries
            // its groups.
            Assert.Equal(reloaded.ConfigurationList[0].GroupList.Count, reloaded.ConfigurationList[2].GroupList.Count);
        }

        [Fact]
        public void ACopiedGroupAndEachOfItsSubgroupsTakeAnIdOfTheirOwn()
        {
            var driver = _manager.ProcessCreateNewDriverItem(DriverPatternType.MonoPhaseEnergyMeter, "Meter 1", SystemApplicationType.Import).DriverData;
            var group = driver.ConfigurationList[0].GroupList[0];
            _manager.ProcessCreateDriverElement(group, new DriverGroup { Name = "Sub 1" });
            _manager.ProcessCreateDriverElement(group, new DriverGroup { Name = "Sub 2" });

            var copy = (DriverGroup)_manager.ProcessCopyDriverElement(group, "Copy").NewElements.Single();

            // The copy and its two subgroups give three distinct ids only if none of them shares
            // an id with another.
            Assert.Equal(3, copy.SubGroupsList.Select(s => s.IdDriverGroup).Append(copy.IdDriverGroup).Distinct().Count());
            // The subgroups' variables are stored under their own group's id.
            Assert.All(copy.SubGroupsList, s => Assert.All(s.VarList, v => Assert.Equal(s.IdDriverGroup, v.IdDriverGroup)));
            // Reloading from the database shows that the copied group was saved with both its
            // subgroups.
            Assert.Equal(2, _manager.ProcessGetDriverItem(driver.IdDriver).DriverData.ConfigurationList[0].GroupList.Single(g => g.Name == "Copy").SubGroupsList.Count);
        }
    }
}
