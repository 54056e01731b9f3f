/*
 * Builds the register map of the PNSHA4XLS4P90L module: eight inputs, a VBus input and three
 * diagnostics become input registers, and one output becomes a holding register. The first eight
 * inputs are taken by position from the module's Input signal list rather than by named property.
 * SetupMap runs the base setup, then SetupMapRev. The two addressing modes share the input layout
 * up to offset 9 and differ only in where the output and the diagnostics go.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;

using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Smart
{
	/// <summary>
	/// Register map for PNSHA4XLS4P90L. Input 4 takes two words, so the inputs after it start at
	/// offset 6 and offset 5 stays covered by it.
	/// </summary>
	class MapPNSHA4XLS4P90L : GenericsModuleMap<PNSHA4XLS4P90L>
	{
		public MapPNSHA4XLS4P90L(PNSHA4XLS4P90L module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode) 
		{
			// Twenty-four words are reserved per module; neither layout goes past offset 13.
			MapTemplateWordLenght = 24;
		}

		public override void SetupMap()
		{
			base.SetupMap();
			SetupMapRev();
		}

		private void SetupMapRev()
		{
			// Each of the first eight Input entries must exist and be a ModuleSignal. An index
			// past the end of the list throws, and a failed as-cast passes null, on which GetItem
			// reads moduleSignal.UId.
			AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(2, Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(3, Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			AddInputRegisterItem(GetItem(4, Module.ProvidedSignals[SignalDirections.Input][4] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 2));

			// Default mode keeps holding and input offsets apart: the output takes holding offset
			// 0, while the diagnostics follow VBus at input offsets 10–12.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Default) 
			{
				AddInputRegisterItem(GetItem(6, Module.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(7, Module.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(8, Module.ProvidedSignals[SignalDirections.Input][7] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				// VBus is taken by its property, after the eight positional inputs.
				AddInputRegisterItem(GetItem(9, Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				AddInputRegisterItem(GetItem(10, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));
			}
			else 
			{
				AddInputRegisterItem(GetItem(6, Module.ProvidedSignals[SignalDirections.Input][5] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(7, Module.ProvidedSignals[SignalDirections.Input][6] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(8, Module.ProvidedSignals[SignalDirections.Input][7] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(9, Module.SignalInputVBus, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));

				// Here the output sits at offset 10, between VBus and the diagnostics, which shift
				// to 11–13, so input and holding items share one offset sequence without overlap.
				AddHoldingRegisterItem(GetItem(10, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister));

				AddInputRegisterItem(GetItem(11, Module.SignalDiagnostic1Presence, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(12, Module.SignalDiagnostic2Configuration, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
				AddInputRegisterItem(GetItem(13, Module.SignalDiagnostic3QualityIndex, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister));
			}
		}

	}
}
