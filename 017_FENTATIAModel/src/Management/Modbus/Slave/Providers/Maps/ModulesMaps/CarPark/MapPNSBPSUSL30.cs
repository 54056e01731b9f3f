/*
 * Builds the Modbus slave register map for a PNSBPSUSL30 module by pairing its signals with
 * input-register offsets. The constructor sets a 20-word map template, and SetupMap runs the base
 * setup before SetupMapRev adds fourteen input-register items at offsets 0 to 13. The LowByte mode
 * and every other mode produce the same layout.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;

namespace FENTATIA.Model.Management.Modbus.Slave.Providers.Maps.ModulesMaps.CarPark
{
    internal class MapPNSBPSUSL30:GenericsModuleMap<PNSBPSUSL30>
    {
        /// <summary>
        /// The addressing mode defaults to Packed when the caller gives none. The 20-word template
        /// is set after the base constructor runs. Only offsets 0 to 13 get items below, so offsets
        /// 14 to 19 stay unassigned in this map.
        /// </summary>
        public MapPNSBPSUSL30(PNSBPSUSL30 module, ModuleRegisterAddressingMode mode = ModuleRegisterAddressingMode.Packed) : base(module,mode)
        {
            //map size
            MapTemplateWordLenght = 20;
        }

        #region base interfaces


        /// <summary>
        /// The module-specific items are added only after base.SetupMap has returned.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        #endregion

        /// <summary>
        /// Chooses the item layout from ModuleAddressMode. Only LowByte has its own case, so Packed
        /// and any other mode fall to default.
        /// </summary>
        private void SetupMapRev()
        {
            switch (ModuleAddressMode)
            {
                case ModuleRegisterAddressingMode.LowByte:
                    {
                        // Offset 0 carries the temperature input and offset 1 the bay status.
                        // Offsets 2 to 13 carry diagnostic signals, one signal per offset.
                        AddInputRegisterItem(GetItem(00, Module.SignalInputTemperature));
                        AddInputRegisterItem(GetItem(01, Module.SignalInputBayStatusA));
                        AddInputRegisterItem(GetItem(02, Module.SignalDiagnostic1Presence));
                        AddInputRegisterItem(GetItem(03, Module.SignalDiagnostic2Configuration));
                        AddInputRegisterItem(GetItem(04, Module.SignalDiagnostic3QualityIndex));
                        AddInputRegisterItem(GetItem(05, Module.SignalDiagnosticPowVoltageDrop));
                        AddInputRegisterItem(GetItem(06, Module.SignalDiagnosticDVoltageDrop));
                        AddInputRegisterItem(GetItem(07, Module.SignalDiagnosticBaseHolderFault));
                        AddInputRegisterItem(GetItem(08, Module.SignalDiagnosticLocalButtonFault));
                        AddInputRegisterItem(GetItem(09, Module.SignalDiagnosticCalibrationError));
                        AddInputRegisterItem(GetItem(10, Module.SignalDiagnosticSensorError));
                        AddInputRegisterItem(GetItem(11, Module.SignalDiagnosticCrossTalk));
                        AddInputRegisterItem(GetItem(12, Module.SignalDiagnosticPowVoltage));
                        AddInputRegisterItem(GetItem(13, Module.SignalDiagnosticDVoltage));
                    }
                    break;
                // Packed, the constructor's default, lands here. Its offsets and signals match the
                // LowByte case one for one.
                default:
                    {
                        //[0]
                        AddInputRegisterItem(GetItem(00, Module.SignalInputTemperature));
                        AddInputRegisterItem(GetItem(01, Module.SignalInputBayStatusA));
                        AddInputRegisterItem(GetItem(02, Module.SignalDiagnostic1Presence));
                        AddInputRegisterItem(GetItem(03, Module.SignalDiagnostic2Configuration));
                        AddInputRegisterItem(GetItem(04, Module.SignalDiagnostic3QualityIndex));
                        AddInputRegisterItem(GetItem(05, Module.SignalDiagnosticPowVoltageDrop));
                        AddInputRegisterItem(GetItem(06, Module.SignalDiagnosticDVoltageDrop));
                        AddInputRegisterItem(GetItem(07, Module.SignalDiagnosticBaseHolderFault));
                        AddInputRegisterItem(GetItem(08, Module.SignalDiagnosticLocalButtonFault));
                        AddInputRegisterItem(GetItem(09, Module.SignalDiagnosticCalibrationError));
                        AddInputRegisterItem(GetItem(10, Module.SignalDiagnosticSensorError));
                        AddInputRegisterItem(GetItem(11, Module.SignalDiagnosticCrossTalk));
                        AddInputRegisterItem(GetItem(12, Module.SignalDiagnosticPowVoltage));
                        // Offset 13 is the last item added, which leaves six of the twenty
                        // template words without items.
                        AddInputRegisterItem(GetItem(13, Module.SignalDiagnosticDVoltage));
                    }
                    break;
            }
        }
    }
}
