/*
 * Lays out the signals of one PNSHPINCNTS04 module as Modbus input registers. The constructor sets
 * a 20-word template length. SetupMap runs the base setup and then adds eight input register items
 * read with ReadInputRegister, placed one after another.
 */
using FENTATIA.Model.Management.Common.ModBus;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
    class MapPNSHPINCNTS04 : GenericsModuleMap<PNSHPINCNTS04>
    {
        public MapPNSHPINCNTS04(PNSHPINCNTS04 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 20;
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        void SetupMapRev()
        {
            // Each offset equals the previous offset plus the previous item's length (the last
            // argument). The four input signals take 2 registers each, so they sit at offsets 0,
            // 2, 4 and 6, and SignalInputVBus falls at 8.
            AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(2, Module.SignalInput2, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(4, Module.SignalInput3, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(6, Module.SignalInput4, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));
            AddInputRegisterItem(GetItem(8, Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));

            // The three diagnostics take one register each at offsets 9, 10 and 11. Changing any
            // length above shifts every later offset, so they must be updated together.
            AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
            AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
        }
    }
}
