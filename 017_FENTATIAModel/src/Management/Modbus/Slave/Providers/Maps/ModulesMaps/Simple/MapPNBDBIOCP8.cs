/*
 * Fills the Modbus slave map for a PNBDBIOCP8 module with four inputs and four outputs. After the
 * base setup, SignalInput1 to SignalInput4 become input-register items and SignalOutput1 to
 * SignalOutput4 become holding-register items. The two addressing modes differ only in the index
 * given to the outputs: Packed restarts them at 0, while the other mode continues after the inputs
 * at 4.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
	class MapPNBDBIOCP8 : GenericsModuleMap<PNBDBIOCP8>
	{
		public MapPNBDBIOCP8(PNBDBIOCP8 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			// Ten words, the same template length as the four-input maps. It is set once the base
			// constructor has run.
			MapTemplateWordLenght = 10;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// In Packed mode the input items and the holding items each start counting at index 0,
			// so SignalInput1 and SignalOutput1 both get index 0, each in its own register kind.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
			{
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
				AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
				AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
				AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
			else
			{
				// This branch uses one shared index range, with inputs at 0 to 3 and outputs at 4
				// to 7; SignalOutput3 therefore gets index 6 here instead of the 2 it gets in
				// Packed mode.
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddHoldingRegisterItem(GetItem(4, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
				AddHoldingRegisterItem(GetItem(5, Module.SignalOutput2, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
				AddHoldingRegisterItem(GetItem(6, Module.SignalOutput3, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
				AddHoldingRegisterItem(GetItem(7, Module.SignalOutput4, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
		}
	}
}
