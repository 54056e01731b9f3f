/*
 * Builds the Modbus register map of a generic module from its provided signals, sizing each
 * signal's register block by its kind. SetupMap runs the base setup first, then SetupMapRev walks
 * the signals grouped by direction: inputs become input registers and outputs become holding
 * registers. The addressing mode decides whether holding registers continue after the inputs or
 * start at 0, and the sum of both counters becomes the template length.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;



namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.LoRa
{
    internal class MapModuleLoRa : GenericsModuleMap<FENTATIA.Model.Core.Module>
    {
        /// <summary>
        /// Packed is the default mode, so outputs follow the inputs unless Sequential is passed.
        /// </summary>
        public MapModuleLoRa(FENTATIA.Model.Core.Module module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {

        }

        public override void SetupMap()
        {
            base.SetupMap();
            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Two running word counters; outside Sequential mode only inputOffset advances and
            // ouptputOffset stays 0.
            var inputOffset = 0;
            var ouptputOffset = 0;

            foreach (var sItem in this.Module.ProvidedSignals)
            {
                switch (sItem.Key)
                {
                    // input
                    case SignalDirections.Input:

                        foreach (var s in sItem.Value)
                        {

                            // Width in 16-bit registers is 4 for kilo-unit energy or power,
                            // counters and multi-state signals, 1 for digital and 2 otherwise; the
                            // 4-word tests run first, so a signal matching both gets 4.
                            var regs = 2;
                            if (s.IsEnergyOrPowerInKiloMeasureUnit() || s.IsCounter() || s.IsMultiState())
                            {
                                regs = 4;
                            }
                            else if (s.IsDigital())
                            {
                                regs = 1;
                            }

                            this.AddInputRegisterItem(this.GetItem(inputOffset, s as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, regs));
                            inputOffset += regs;
                        }


                        break;
                    case SignalDirections.Output:
                       
                        foreach (var s in sItem.Value)
                        {
                            var regs = 2;
                            if (s.IsEnergyOrPowerInKiloMeasureUnit() || s.IsCounter() || s.IsMultiState())
                            {
                                regs = 4;
                            }
                            else if (s.IsDigital())
                            {
                                regs = 1;
                            }

                            // In Sequential mode holding registers get their own offsets from 0;
                            // otherwise they share inputOffset, so placement follows the order in
                            // which ProvidedSignals yields its direction groups.
                            if (ModuleAddressMode == ModuleRegisterAddressingMode.Sequential)
                            {
                                this.AddHoldingRegisterItem(this.GetItem(ouptputOffset, s as ModuleSignal, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, regs));
                                ouptputOffset += regs;

                            }
                            else
                            {
                                this.AddHoldingRegisterItem(this.GetItem(inputOffset, s as ModuleSignal, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, regs));
                                inputOffset += regs;
                            }


                        }
                        break;
                }
            }

            // Example: two analog inputs and one digital output put inputs at 0 and 2 and the
            // output at 4 when packed or 0 when sequential; the length is 5 either way.
            this.MapTemplateWordLenght = inputOffset + ouptputOffset;
        }
    }
}
