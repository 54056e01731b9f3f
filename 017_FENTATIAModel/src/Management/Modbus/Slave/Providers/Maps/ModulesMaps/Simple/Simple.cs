/*
 * Builds Modbus slave register maps for a set of Dupline module types, with one map class per
 * module type, each derived from GenericsModuleMap and using the module as its type argument.
 * Every class sets a fixed template word length in its constructor. Each SetupMap override runs
 * the base setup first and then adds its own items through a private SetupMapRev. The relay-style
 * maps register only holding-register items, bound to SignalOutput1 through SignalOutput8 or
 * SignalOutput4. The sensor-style maps add one or two input-register items taken from the module's
 * output signal list, then one holding-register item bound to SignalOutput1, and the addressing
 * mode picks that holding item's index.
 */
using FENTATIA.Model.Management.Common.ModBus;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.Simple
{ 
    /// <summary>
    /// Map for a module with eight output signals, each published as one holding-register item at
    /// indexes 0 through 7.
    /// </summary>
    internal class MapPNBH4RE16A8230 : GenericsModuleMap<PNBH4RE16A8230>
    {
        /// <summary>
        /// The addressing mode defaults to Packed when the caller omits it, and both arguments go
        /// straight to the base constructor.
        /// </summary>
        public MapPNBH4RE16A8230(PNBH4RE16A8230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The template word length is a constant for each map class: 18 here, 10 for the
            // four-output map, and 4, 6 or 8 for the sensor maps below. It is assigned in the
            // constructor, so it is already set when SetupMap runs on the instance.
            MapTemplateWordLenght = 18;
        }

        /// <summary>
        /// Order matters here: whatever base.SetupMap does happens before any of this module's
        /// items are added.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            // SetupMapRev is private, so calling SetupMap is the only way these items get added.
            SetupMapRev();
        }

        /// <summary>
        /// Both branches of the mode check add the same eight items with the same indexes, so for
        /// this module the addressing mode does not change the resulting map.
        /// </summary>
        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Index n carries SignalOutput n+1; for example, SignalOutput5 goes to index 4.
                // Each item names the Holding table with the read-holding function code and the
                // same trailing argument 1.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput5, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput6, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput7, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput8, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // The non-Packed branch uses the same indexes, signals and register table as the
                // Packed branch above.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(4, Module.SignalOutput5, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(5, Module.SignalOutput6, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(6, Module.SignalOutput7, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(7, Module.SignalOutput8, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

    /// <summary>
    /// Four-output version of the map above: SignalOutput1 through SignalOutput4 become holding
    /// items at indexes 0 to 3, with a template word length of 10.
    /// </summary>
    internal class MapPNBH4RE16A4230 : GenericsModuleMap<PNBH4RE16A4230>
    {
        public MapPNBH4RE16A4230(PNBH4RE16A4230 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 10;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // As in the eight-output map, the Packed and non-Packed branches are identical, so the
            // mode does not change this layout.
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput2, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput3, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
                AddHoldingRegisterItem(GetItem(3, Module.SignalOutput4, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

    /// <summary>
    /// Sensor-style map with one input-register item for the module's first output signal and one
    /// holding-register item for SignalOutput1.
    /// </summary>
    internal class MapPNBSQPIR360 : GenericsModuleMap<PNBSQPIR360>
    {
        public MapPNBSQPIR360(PNBSQPIR360 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // The value 4 matches the other single-input sensor maps in this namespace.
            MapTemplateWordLenght = 4;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        /// <summary>
        /// The two branches differ only in the holding item's index. Packed mode puts it at 0, next
        /// to the input item's 0 in the separate input table; the other mode moves it to 1, just
        /// after the single input item. Example: Packed gives input 0 and holding 0, and the other
        /// mode gives input 0 and holding 1.
        /// </summary>
        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // This signal comes from position 0 of the module's Output list rather than from a
                // named property, so that position must exist. The cast uses as, so an element
                // that is not a ModuleSignal reaches GetItem as null.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // This holding item gets the same index 0 as the input item above; the two go
                // through different add methods and name different register tables, Input and
                // Holding.
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // In non-Packed mode the holding index is 1, directly after the one input item.
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Same layout and template length as MapPNBSQPIR360: an input item from the first Output
	/// signal at 0, and a holding item for SignalOutput1 at 0 in Packed mode or 1 otherwise.
	/// </summary>
	internal class MapPNBSPPIR90A : GenericsModuleMap<PNBSPPIR90A>
    {
        public MapPNBSPPIR90A(PNBSPPIR90A module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Packed pair: both items use index 0, each in its own register table.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Same layout as MapPNBSPPIR90A, bound to the PNBSPPIR90 module type.
	/// </summary>
	internal class MapPNBSPPIR90 : GenericsModuleMap<PNBSPPIR90>
    {
        public MapPNBSPPIR90(PNBSPPIR90 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Same Packed pair as the other single-input maps: input 0 for the first Output
                // signal and holding 0 for SignalOutput1.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Two-input sensor map: Output signals 0 and 1 become input items at indexes 0 and 1, followed
	/// by a holding item for SignalOutput1.
	/// </summary>
	internal class MapPNBELPIR90 : GenericsModuleMap<PNBELPIR90>
    {
        public MapPNBELPIR90(PNBELPIR90 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            // Set to 8 for this map, while MapPNBSDPIR90A and MapPNBSDPIR90 below add the same
            // three items but use 6.
            MapTemplateWordLenght = 8;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        /// <summary>
        /// In Packed mode the holding item sits at 0. In the other mode it moves to 2, the first
        /// index after the two input items at 0 and 1.
        /// </summary>
        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // The module's Output list must hold at least two entries; the second one becomes
                // input index 1.
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Index 2 follows the two input items, so non-Packed mode gives the sequence input
                // 0, input 1, holding 2.
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Same item layout as MapPNBELPIR90, but with a template word length of 6.
	/// </summary>
	internal class MapPNBSDPIR90A : GenericsModuleMap<PNBSDPIR90A>
    {
        public MapPNBSDPIR90A(PNBSDPIR90A module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 6;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                // Non-Packed mode gives input 0, input 1 and then holding 2, while the Packed
                // branch above starts the holding index again at 0.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Same as MapPNBSDPIR90A, for the PNBSDPIR90 module type.
	/// </summary>
	internal class MapPNBSDPIR90 : GenericsModuleMap<PNBSDPIR90>
    {
        public MapPNBSDPIR90(PNBSDPIR90 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
        {
            MapTemplateWordLenght = 6;
        }

        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // Both Output signals must be present, as in the other two-input maps.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddInputRegisterItem(GetItem(1, Module.ProvidedSignals[SignalDirections.Output][1] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(2, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Single-input sensor map with the same layout as MapPNBSQPIR360.
	/// </summary>
	internal class MapPNBSBPIR90 : GenericsModuleMap<PNBSBPIR90>
    {
        public MapPNBSBPIR90(PNBSBPIR90 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Single-input sensor map whose holding index is 0 in Packed mode and 1 otherwise.
	/// </summary>
	internal class MapPNBOWPIR90A : GenericsModuleMap<PNBOWPIR90A>
    {
        public MapPNBOWPIR90A(PNBOWPIR90A module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Same layout as MapPNBOWPIR90A, for the PNBOWPIR90 module type.
	/// </summary>
	internal class MapPNBOWPIR90 : GenericsModuleMap<PNBOWPIR90>
    {
        public MapPNBOWPIR90(PNBOWPIR90 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                // In Packed mode both items use index 0, each in its own register table.
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}

	/// <summary>
	/// Last of the single-input sensor maps: an input item from Output signal 0 at index 0, and a
	/// holding item for SignalOutput1 at index 0 or 1 depending on the mode.
	/// </summary>
	internal class MapPNBFWPIR90 : GenericsModuleMap<PNBFWPIR90>
    {
        public MapPNBFWPIR90(PNBFWPIR90 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module, mode)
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
            if (ModuleAddressMode == ModuleRegisterAddressingMode.Packed)
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                AddHoldingRegisterItem(GetItem(0, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
            else
            {
                AddInputRegisterItem(GetItem(0, Module.ProvidedSignals[SignalDirections.Output][0] as ModuleSignal, ModbusRegisters.Input, ModbusFunctionCode.ReadInputRegister, 1));
                // Index 1 places the holding item right after the single input item when the mode
                // is not Packed.
                AddHoldingRegisterItem(GetItem(1, Module.SignalOutput1, ModbusRegisters.Holding, ModbusFunctionCode.ReadHoldingRegister, 1));
            }
        }
	}
}
