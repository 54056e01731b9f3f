/*
 * Lays out the Modbus slave registers for a PNSHA4XP90L module. The constructor fixes the template
 * length at 16 words. SetupMap runs the base setup first, then registers each module signal at a
 * fixed offset as an input or holding register item. The addressing mode passed at construction,
 * Packed by default, chooses between two layouts. Items are added in offset order, and a signal
 * given length 2 takes two consecutive offsets.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;

using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
	class MapPNSHA4XP90L : GenericsModuleMap<PNSHA4XP90L>
	{
		public MapPNSHA4XP90L(PNSHA4XP90L module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
		{
			MapTemplateWordLenght = 16;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Default mode numbers holding registers separately, so the single output sits at
			// holding offset 0 and the input offsets run unbroken from 0 to 8. The else branch,
			// taken for Packed, puts the output at offset 6 between the inputs and moves the
			// diagnostics to 7 through 9.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Default)
			{
				// The first four input signals are read by index from the module's input signal
				// list, so that list needs at least four entries. An element that is not a
				// ModuleSignal becomes null through the as cast.
				AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				// Length 2 makes this signal span offsets 2 and 3, which is why the next item
				// starts at 4.
				AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

				AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				AddInputRegisterItem(GetItem(6, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
			}
			else
			{
				AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

				// In both layouts this fourth indexed signal and the bus signal at 5 take the same
				// offsets, so only the items after 5 differ between modes.
				AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				AddInputRegisterItem(GetItem(5, Module.SignalInput3VBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				AddHoldingRegisterItem(GetItem(6, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));

				AddInputRegisterItem(GetItem(7, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(8, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(9, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			}
		}

	}
}
