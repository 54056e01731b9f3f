/*
 * Builds the Modbus register map for a module from its own signals instead of from fixed
 * addresses. SetupMap runs the base setup first, then walks Module.ProvidedSignals grouped by
 * direction. Each signal that has a register-address option for the current work mode gets the
 * next free address, and the address then advances by that option's NumOfWords. Input signals
 * become input-register items and output signals become holding-register items. The summed word
 * count is stored as MapTemplateWordLenght.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps
{
    internal class MapPNVModuleModbus01 : GenericsModuleMap<Module>
    {
        public MapPNVModuleModbus01(Module module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode) { }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {

            // These are running address counters in words. addressIn serves the inputs, and the
            // outputs too when the mode is not packed. addressOut is used only for outputs in
            // packed mode.
            var addressIn=0;
            var addressOut=0;

            foreach (var group in Module.ProvidedSignals)
            {
                if (@group.Key == SignalDirections.Input)
                {
                    foreach (var signal in group.Value)
                    {
                        // SingleOrDefault yields null when the signal has no option of this
                        // family, so the signal is skipped and takes no address. More than one
                        // such option makes it throw InvalidOperationException.
                        var modbusregisteraddressinfo = signal.OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ModbusRegisterAddressInfo) as OptionModbusRegisterAddressInfoSignal;

                        if (modbusregisteraddressinfo != null)
                        {
                            AddInputRegisterItem(GetItem(addressIn, signal as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, modbusregisteraddressinfo.NumOfWords));
                            addressIn = modbusregisteraddressinfo.NumOfWords + addressIn;
                        }
                    }
                }
                else if (@group.Key == SignalDirections.Output)
                {
                    foreach (var signal in group.Value)
                    {
                        var modbusregisteraddressinfo = signal.OptionsForCurrentWorkMode.SingleOrDefault(o => o.OptionFamily == OptionFamilies.Signal_ModbusRegisterAddressInfo) as OptionModbusRegisterAddressInfoSignal;

                        if (modbusregisteraddressinfo != null)
                        {
                            // In packed mode, outputs count from holding address 0, independent of
                            // the inputs. For example, inputs of 2 and 1 words sit at 0 and 2, and
                            // a 1-word output sits at 0.
                            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
                            {
                                AddHoldingRegisterItem(GetItem(addressOut, signal as ModuleSignal, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, modbusregisteraddressinfo.NumOfWords));
                                addressOut = modbusregisteraddressinfo.NumOfWords + addressOut;
                            }
                            else
                            {
                                // When the mode is not packed, outputs continue the input
                                // sequence. Here, the 1-word output lands at 3 if the input group
                                // was enumerated first, so the result depends on group order.
                                AddHoldingRegisterItem(GetItem(addressIn, signal as ModuleSignal, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, modbusregisteraddressinfo.NumOfWords));
                                addressIn = modbusregisteraddressinfo.NumOfWords + addressIn;
                            }
                        }
                    }

                }


            }

            // Both counters hold word totals, so their sum is the map length in either mode. In
            // the example above the sum is 4 both ways.
            MapTemplateWordLenght = addressIn + addressOut;

        }
    }
}
