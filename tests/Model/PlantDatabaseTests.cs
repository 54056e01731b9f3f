/*
 * Runs the Modbus driver compile, then opens the SQLite plant database in the driver's plant
 * folder and reads back the plant name and the parameter row count.
 */
using System.Data.SQLite;
using System.IO;
using FENTATIA.Model.ModbusDrivers;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The compile's Modbus step fills the plant database shipped beside the program.
    /// </summary>
    [Collection("DataAccess")]
    public class PlantDatabaseTests
    {
        [Fact]
        public void CompileWritesThePlantRowsIntoTheShippedDatabase()
        {
            ModbusDrivers.Instance.Compile();

            var path = Path.Combine(ModbusDrivers.Instance.EwPlantDbPath, "AllaNia.db");
            using var connection = new SQLiteConnection("Data Source=" + path);
            connection.Open();
            // The command holds two statements. The reader's first result set gives the plant
            // name, and NextResult moves to the parameter count.
            using var command = new SQLiteCommand("SELECT nome FROM EWplantinfo; SELECT COUNT(*) FROM EWparam_c;", connection);
            using var reader = command.ExecuteReader();
            Assert.True(reader.Read());
            Assert.Equal("UWP4", reader.GetString(0));
            Assert.True(reader.NextResult() && reader.Read());
            // Exactly one parameter row is expected, and COUNT(*) comes back as a 64-bit integer,
            // hence 1L.
            Assert.Equal(1L, reader.GetInt64(0));
        }
    }
}
