/*
 * Tests the Modbus slave map compiled from the installation's modules. The tests check where each
 * signal's register lands relative to its module's first input, and how addresses move when a
 * module is removed. Modules are inserted, a reset or compile token goes to the slave manager
 * singleton, and each register is looked up by signal id. Every address is compared with the first
 * input's address. The inserted modules are deleted in finally, so the shared installation drops
 * them even when an assertion fails.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Management.Modbus.Slave.Tokens.Responses;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The controller's Modbus slave map compiled from the installation: each module gets a block
    /// of addresses as long as its map (unpacked: inputs, outputs, then diagnostics), its signals at their offsets in it, and a removed module's
    /// block is taken by the next one.
    /// </summary>
    [Collection("EventService")]
    public class ModbusSlaveMapTests
    {
        /// <summary>
        /// Picks a module's signal by direction and by position in that direction's list.
        /// </summary>
        private static ISignal Signal(IModule module, SignalDirections direction, int index) =>
            module.ProvidedSignals[direction][index];

        [Fact]
        public void ModulesGetConsecutiveBlocksAndARemovedModulesBlockIsReused()
        {
            var installation = InstallationTests.StartedInstallation();
            var slave = ModbusSlaveManager.Instance;
            var first = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", string.Empty, installation.RootLocation));
            var second = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", string.Empty, installation.RootLocation));
            installation.Insert(first);
            installation.Insert(second);
            try
            {
                // The reset token returns a compile response, whose input register list is counted
                // below.
                var compiled = (CompileModbusSlaveResponse)slave.ProcessToken(TokenFactory.ResetMapTemplates(null, 1));
                // Addresses are measured from the first module's first input, so the test does not
                // depend on where the map begins.
                int start = slave.GetRegisterByInstalledElementId(Signal(first, SignalDirections.Input, 0).UId).Address;

                var input = slave.GetRegisterByInstalledElementId(Signal(first, SignalDirections.Input, 3).UId);
                var led = slave.GetRegisterByInstalledElementId(Signal(first, SignalDirections.Output, 0).UId);
                var quality = slave.GetRegisterByInstalledElementId(Signal(first, SignalDirections.Diagnostic, 2).UId);
                // For B4X_LS4_U, the four inputs take one word each at start to start+3. The first
                // output is a holding register at start+4, and the third diagnostic is at
                // start+10. The second module begins at start+12, so each block is 12 addresses
                // long.
                Assert.Equal((start + 3, ModbusRegisters.Input, 1), (input.Address, input.Register, input.MappedContent.NumOfWords));
                Assert.Equal((start + 4, ModbusRegisters.Holding), (led.Address, led.Register));
                Assert.Equal(start + 10, quality.Address);
                Assert.Equal(start + 12, slave.GetRegisterByInstalledElementId(Signal(second, SignalDirections.Input, 0).UId).Address);
                // The two blocks cover start to start+23 and together hold 14 input-register
                // entries, 7 for each module.
                Assert.Equal(7 * 2, compiled.InputRegister.Count(r => r.Address >= start && r.Address < start + 24));

                installation.Delete(first);
                // After the first module is deleted, a recompile must remove its registers and
                // move the second module's block to the freed start address.
                slave.ProcessToken(TokenFactory.CompileMapTemplates(null, 1));

                Assert.Null(slave.GetRegisterByInstalledElementId(Signal(first, SignalDirections.Input, 0).UId));
                Assert.Equal(start, slave.GetRegisterByInstalledElementId(Signal(second, SignalDirections.Input, 0).UId).Address);
            }
            finally
            {
                // This is the cleanup path when an assertion fails; on success the first module
                // has already been deleted once above.
                installation.Delete(first);
                installation.Delete(second);
            }
        }

        [Fact]
        public void HumidityModuleOutputFollowsItsFourInputWordsWhenUnpacked()
        {
            var installation = InstallationTests.StartedInstallation();
            var slave = ModbusSlaveManager.Instance;
            var module = FactoryMain.GetModule(new InstanceParameter("BFW_HUM", string.Empty, installation.RootLocation));
            installation.Insert(module);
            try
            {
                slave.ProcessToken(TokenFactory.ResetMapTemplates(null, 1));
                int start = slave.GetRegisterByInstalledElementId(Signal(module, SignalDirections.Input, 0).UId).Address;

                // The second input is at start+2, so the first input takes two words.
                Assert.Equal(start + 2, slave.GetRegisterByInstalledElementId(Signal(module, SignalDirections.Input, 1).UId).Address);
                // The output at start+4 comes right after the four input words at start to
                // start+3.
                Assert.Equal(start + 4, slave.GetRegisterByInstalledElementId(Signal(module, SignalDirections.Output, 0).UId).Address);
            }
            finally
            {
                installation.Delete(module);
            }
        }
    }
}
