/*
 * The test inserts one energy meter into the started installation, compiles the slave map with a
 * reset token, and reads back the registers assigned to three of its signals. Addresses are
 * compared relative to the meter's input 0, so the test does not depend on where the block starts.
 * The meter is deleted in finally.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The wireless 115 V energy meter in the controller's Modbus slave map: reactive power keeps
    /// its four words at 22 and the diagnostics follow it at 26, as on the 230 V meter.
    /// </summary>
    [Collection("EventService")]
    public class ModbusSlaveEnergyMeterMapTests
    {
        private static ISignal Signal(IModule module, SignalDirections direction, int index) =>
            module.ProvidedSignals[direction][index];

        [Fact]
        public void ReactivePowerKeepsItsWordsAndDiagnosticsFollowIt()
        {
            var installation = InstallationTests.StartedInstallation();
            var slave = ModbusSlaveManager.Instance;
            var meter = FactoryMain.GetModule(new InstanceParameter("SHJWEM16A115", string.Empty, installation.RootLocation));
            installation.Insert(meter);
            try
            {
                slave.ProcessToken(TokenFactory.ResetMapTemplates(null, 1));
                // start is the address of input 0, the base of the meter's block. Input 7 sits at
                // start + 22 and spans four words, covering 22 to 25, so the first diagnostic
                // lands at start + 26.
                int start = slave.GetRegisterByInstalledElementId(Signal(meter, SignalDirections.Input, 0).UId).Address;

                var reactive = slave.GetRegisterByInstalledElementId(Signal(meter, SignalDirections.Input, 7).UId);
                var presence = slave.GetRegisterByInstalledElementId(Signal(meter, SignalDirections.Diagnostic, 0).UId);
                Assert.NotNull(reactive);
                Assert.Equal((start + 22, 4), (reactive.Address, reactive.MappedContent.NumOfWords));
                Assert.Equal(start + 26, presence.Address);
            }
            finally
            {
                installation.Delete(meter);
            }
        }
    }
}
