/*
 * Tests the custom Modbus driver import, deleting a custom driver by instrument id, and the
 * instrument list reply. The constructor picks two file paths in the Drivers folder beside the
 * ModbusDrivers assembly, and the tests write copies of a shipped driver to them. Dispose deletes
 * both files. The class is in the DataAccess collection, so xUnit does not run it in parallel with
 * the other classes in that collection.
 */
using System;
using System.IO;
using System.Linq;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.ModbusDrivers;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// Custom Modbus drivers in the program's Drivers folder are checked against the driver schema
    /// shipped with the data access part before they are imported.
    /// </summary>
    [Collection("DataAccess")]
    public class DriverSchemaTests : IDisposable
    {
        /// <summary>
        /// Full paths in the Drivers folder; a file exists only after a test writes it.
        /// </summary>
        private readonly string _good;
        private readonly string _broken;

        public DriverSchemaTests()
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(ModbusDrivers).Assembly.Location), "Drivers");
            Directory.CreateDirectory(folder);
            // A new GUID in "N" form (32 hex digits, no dashes) makes both names unique, so they
            // cannot collide with other files already in the folder.
            string id = Guid.NewGuid().ToString("N");
            _good = Path.Combine(folder, "good" + id + ".xml");
            _broken = Path.Combine(folder, "broken" + id + ".xml");
        }

        public void Dispose()
        {
            // File.Delete does not throw for a missing file, so cleanup also works after a test
            // that wrote one file or none.
            File.Delete(_good);
            File.Delete(_broken);
        }

        [Fact]
        public void ShippedDriverPassesTheSchemaAndOneWithABadIdIsRefused()
        {
            string shipped = ModbusDrivers.XmlDefaultDriverContent("UWP.Model.ModbusDrivers.Drivers.E_TALTEVEL_CALMETO_WM20_TCP_Driver.xml");
            // This guards the Replace calls below: if the shipped id were not exactly 1, the
            // broken copy would be identical to the good one.
            Assert.Contains("<driver_id>1</driver_id>", shipped);
            File.WriteAllText(_good, shipped);
            // Only the driver_id text changes, so the id becoming non-numeric is the one thing
            // that can make this copy fail the schema.
            File.WriteAllText(_broken, shipped.Replace("<driver_id>1</driver_id>", "<driver_id>one</driver_id>"));
            // A MemoryTarget keeps each rendered message, and the layout reduces a message to its
            // text alone.
            var warnings = new MemoryTarget("driverWarnings") { Layout = "${message}" };
            var config = LogManager.Configuration ?? new LoggingConfiguration();
            config.AddRule(LogLevel.Warn, LogLevel.Fatal, warnings);
            // Assigning the configuration again makes NLog apply the newly added rule.
            LogManager.Configuration = config;
            try
            {
                ModbusDrivers.Instance.ImportDriverCustom();
            }
            finally
            {
                // Removing the target in finally stops later tests from logging into it, even if
                // the import throws.
                config.RemoveTarget(warnings.Name);
                LogManager.Configuration = config;
            }

            // Other driver files in the folder may also produce warnings, so only messages that
            // name one of these two files are kept.
            var refused = warnings.Logs.Where(l => l.Contains(Path.GetFileName(_good)) || l.Contains(Path.GetFileName(_broken))).ToList();
            Assert.StartsWith(_broken + ": ", Assert.Single(refused));
            Assert.Contains("driver_id", refused[0]);
        }

        [Fact]
        public void DeletingACustomDriverKeepsTheDriverWhoseIdOnlyStartsWithTheSameDigits()
        {
            string shipped = ModbusDrivers.XmlDefaultDriverContent("UWP.Model.ModbusDrivers.Drivers.E_TALTEVEL_CALMETO_WM20_TCP_Driver.xml");
            // The ids 4242 and 42420 share their leading digits, so a match on the id prefix would
            // delete both files.
            string deleted = _good, kept = _broken;
            File.WriteAllText(deleted, shipped.Replace("<driver_id>1</driver_id>", "<driver_id>4242</driver_id>"));
            File.WriteAllText(kept, shipped.Replace("<driver_id>1</driver_id>", "<driver_id>42420</driver_id>"));

            DriverDctManager.Instance.ProcessDeleteInstrument(4242);

            Assert.False(File.Exists(deleted));
            Assert.True(File.Exists(kept));
        }

        [Fact]
        public void TheInstrumentListIsAnsweredWithTheListReply()
        {
            // The reply to a list request is the list, even when no driver is loaded yet.
            Assert.Empty(new DriverDctManager().ProcessGetInstruments("WM20").Instruments);
        }
    }
}
