/*
 * Fills the Modbus slave map for a PNBDBINCON4 module. After the base setup, its four signals
 * SignalInput1 to SignalInput4 become input-register items at indices 0 to 3, each read with
 * ReadInputRegister. No holding items are added, and the template length is ten words instead of
 * the four used by single-signal maps.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
	class MapPNBDBINCON4 : GenericsModuleMap<PNBDBINCON4>
	{
		public MapPNBDBINCON4(PNBDBINCON4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			MapTemplateWordLenght = 10;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			// This runs after base.SetupMap, so the four input items are added after whatever the
			// base map has already added.
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Each index is the input number minus one, for example SignalInput3 at index 2. Both
			// branches are identical, so the addressing mode changes nothing here.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
			{
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
			}
			else
			{
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
			}
		}
	}
}
