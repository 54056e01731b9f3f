/*
 * Fills the Modbus slave map for a PNBDASSTRI1 module by running the base setup and then adding
 * SignalOutput1 as one holding-register item at index 0, read with ReadHoldingRegister.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{
	class MapPNBDASSTRI1 : GenericsModuleMap<PNBDASSTRI1>
	{
		public MapPNBDASSTRI1(PNBDASSTRI1 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
			// The Packed and non-Packed branches are identical, so the choice of mode has no
			// effect on where SignalOutput1 is placed.
			if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
			{
				AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
			else
			{
				AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, Common.ModBus.ModbusFunctionCode.ReadHoldingRegister));
			}
		}
	}
}
