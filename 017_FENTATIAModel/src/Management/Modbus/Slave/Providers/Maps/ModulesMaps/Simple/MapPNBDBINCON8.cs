/*
 * Fills the Modbus slave map for a PNBDBINCON8 module, which has eight inputs: the base map is set
 * up first, then SignalInput1 through SignalInput8 become input-register items at indices 0
 * through 7, each read with ReadInputRegister. No holding items are added.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
	class MapPNBDBINCON8 : GenericsModuleMap<PNBDBINCON8>
	{
		public MapPNBDBINCON8(PNBDBINCON8 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			// Eighteen words, larger than the ten used by the four-input maps. It is assigned
			// after the base constructor returns.
			MapTemplateWordLenght = 18;
		}

		/// <summary>
		/// This overrides the base setup but calls it first, so the base items come before the
		/// eight input items.
		/// </summary>
		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// The Packed and non-Packed branches list the same eight calls with the same indices,
			// so the addressing mode changes nothing in this map.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
			{
				// Index i carries SignalInput(i+1); for example, index 7 takes SignalInput8, the
				// last of the eight.
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(4, Module.SignalInput5, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(5, Module.SignalInput6, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(6, Module.SignalInput7, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(7, Module.SignalInput8, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
			}
			else
			{
				// This is the same sequence as the Packed branch, and editing one list without the
				// other would make the two modes differ.
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.SignalInput2, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.SignalInput3, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(3, Module.SignalInput4, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(4, Module.SignalInput5, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(5, Module.SignalInput6, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(6, Module.SignalInput7, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(7, Module.SignalInput8, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
			}
		}
	}
}
