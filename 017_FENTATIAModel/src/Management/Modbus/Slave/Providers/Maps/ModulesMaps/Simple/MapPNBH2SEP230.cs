/*
 * Fills the Modbus slave map for a PNBH2SEP230 module from two signals: SignalAlarm1 as an
 * input-register item and SignalOutput1 as a holding-register item, both added after the base map
 * setup.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
	class MapPNBH2SEP230 : GenericsModuleMap<PNBH2SEP230>
	{
		public MapPNBH2SEP230(PNBH2SEP230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			MapTemplateWordLenght = 4;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Packed gives both items index 0, one in each register kind. The other mode gives the
			// output index 1, so it follows the alarm at 0.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
			{
				AddInputRegisterItem(GetItem(0, Module.SignalAlarm1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
			else
			{
				AddInputRegisterItem(GetItem(0, Module.SignalAlarm1, ModbusRegisters.Input, Common.ModBus.ModbusFunctionCode.ReadInputRegister));
				AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
		}
	}
}
