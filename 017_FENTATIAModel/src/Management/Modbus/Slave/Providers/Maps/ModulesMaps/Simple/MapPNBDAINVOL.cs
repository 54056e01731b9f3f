/*
 * Fills the Modbus slave map for a PNBDAINVOL module: the base setup runs first, and then
 * SignalInput1 is added as one input-register item at index 0, read with the ReadInputRegister
 * function code.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
	class MapPNBDAINVOL : GenericsModuleMap<PNBDAINVOL>
	{
		public MapPNBDAINVOL(PNBDAINVOL module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			// Four words is the template length shared by the single-signal maps. It is assigned
			// after the base constructor has run.
			MapTemplateWordLenght = 4;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Both branches make the same call, so the addressing mode does not change this map.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
			{
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
			}
			else
			{
				AddInputRegisterItem(GetItem(0, Module.SignalInput1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
			}
		}
	}
}
