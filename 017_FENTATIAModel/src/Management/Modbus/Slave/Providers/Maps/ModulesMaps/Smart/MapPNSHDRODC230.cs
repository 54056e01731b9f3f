
/*
 * Lays out the Modbus slave input registers for a PNSHDRODC230 module. After the base setup it
 * exposes only the module's three diagnostic signals, at offsets 0 to 2. The constructor sets a
 * 4-word template length. The addressing mode is passed to the base but does not change this
 * layout.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
	class MapPNSHDRODC230 : GenericsModuleMap<PNSHDRODC230>
	{
		public MapPNSHDRODC230(PNSHDRODC230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
			AddInputRegisterItem(GetItem(0, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(1, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(2, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
		}

	}
}
