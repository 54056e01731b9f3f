/*
 * Builds a Modbus register map for any module by walking its provided signals grouped by
 * direction, instead of using a fixed per-module layout. Each signal gets a length from its kind,
 * and the offsets advance by that length so the items sit back to back. Input signals become input
 * items, and output signals become holding items. The template length is computed after the items
 * are placed, so it is only meaningful once SetupMap has run.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    class MapPNDriverDct : GenericsModuleMap<Core.Module>
    {
        public MapPNDriverDct(Core.Module module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // inputOffset also carries the outputs in non-packed mode; holdingOffset grows only in
            // packed mode.
            int inputOffset = 0;
            int holdingOffset = 0;


            // In non-packed mode the offsets follow the order in which ProvidedSignals yields its
            // directions. Directions other than Input and Output are skipped.
            foreach (KeyValuePair<SignalDirections, IList<ISignal>> pair in Module.ProvidedSignals) {
                switch (pair.Key)
                {
                    case SignalDirections.Input:
                        foreach (ISignal signal in pair.Value) {
                            // Length rule: 4 for kilo-unit energy or power, counters and
                            // multi-state signals, 1 for other digital signals, and 2 otherwise.
                            // Example: digital, counter and analogue inputs land at offsets 0, 1
                            // and 5, leaving inputOffset at 7.
                            int bitLenght = 2;

                            if (signal.IsEnergyOrPowerInKiloMeasureUnit() || signal.IsCounter() || signal.IsMultiState())
                            {
                                bitLenght = 4;
                            }
                            else
                            {
                                if (signal.IsDigital())
                                {
                                    bitLenght = 1;
                                }
                            }

                            AddInputRegisterItem(GetItem(inputOffset, (object)signal as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, bitLenght));
                            inputOffset += bitLenght;
                        }
                        break;

                    case SignalDirections.Output:
                        foreach (ISignal signal in pair.Value) {
                            // Outputs use the same length rule as inputs, so a counter output
                            // takes 4 and a plain digital output takes 1.
                            int bitLenght = 2;

                            if (signal.IsEnergyOrPowerInKiloMeasureUnit() || signal.IsCounter() || signal.IsMultiState())
                            {
                                bitLenght = 4;
                            }
                            else
                            {
                                if (signal.IsDigital())
                                {
                                    bitLenght = 1;
                                }
                            }

                            // Packed outputs start their own run at 0; otherwise they continue
                            // after the inputs on inputOffset.
                            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
                            {
                                AddHoldingRegisterItem(GetItem(holdingOffset, (object)signal as ModuleSignal, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, bitLenght));
                                holdingOffset += bitLenght;
                            }
                            else
                            {
                                AddHoldingRegisterItem(GetItem(inputOffset, (object)signal as ModuleSignal, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, bitLenght));
                                inputOffset += bitLenght;
                            }
                        }
                        break;
                }
            }
                        
            // Exactly one of the two counters holds the outputs, so the sum is the total length in
            // either mode. With the example inputs and one analogue output the sum is 9.
            MapTemplateWordLenght = inputOffset + holdingOffset;
        }
    }
}
