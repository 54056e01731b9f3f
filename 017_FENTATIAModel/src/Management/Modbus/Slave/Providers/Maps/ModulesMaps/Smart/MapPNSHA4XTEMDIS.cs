
/*
 * Lays out the Modbus slave input registers for a PNSHA4XTEMDIS module, with a 12-word template
 * length set in the constructor. SetupMap runs the base setup, then adds two temperature signals
 * and three diagnostic signals at fixed offsets. The layout does not depend on the addressing
 * mode.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
	class MapPNSHA4XTEMDIS : GenericsModuleMap<PNSHA4XTEMDIS>
	{
		public MapPNSHA4XTEMDIS(PNSHA4XTEMDIS module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			MapTemplateWordLenght = 12;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Each temperature signal takes two words, so they occupy offsets 0–1 and 2–3 and the
			// diagnostics begin at 4.
			AddInputRegisterItem(GetItem(0, Module.SignalInput1TRoom, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

			AddInputRegisterItem(GetItem(2, Module.SignalInput1TSystem, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

			AddInputRegisterItem(GetItem(4, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(5, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
		}

	}
}
