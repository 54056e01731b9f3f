/*
 * Fills the Modbus slave map for a PNBDDINCON4 module: after the base setup, SignalInput1 to
 * SignalInput4 become input-register items and SignalOutput1 becomes one holding-register item.
 * The addressing mode only moves that output's index.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
	class MapPNBDDINCON4 : GenericsModuleMap<PNBDDINCON4>
	{
		public MapPNBDDINCON4(PNBDDINCON4 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			// Ten words, as in the other four-input maps.
			MapTemplateWordLenght = 10;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			// This runs after base.SetupMap, so these five items follow the base ones.
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Packed numbers the single holding item from 0, separately from the inputs at 0 to 3.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
			{
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
			else
			{
				// The inputs keep indices 0 to 3, and the output takes 4, the next index after the
				// last input, rather than 0.
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
		}
	}
}
