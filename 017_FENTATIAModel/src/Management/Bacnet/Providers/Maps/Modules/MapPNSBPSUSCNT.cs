/*
 * Maps a car park sensor module to twelve BACnet objects after the base module setup: temperature
 * at index 0 and diagnostics at 2 to 12. Index 1 is left empty, so presence through sensor error
 * use the same numbers, 2 to 10, as in the PNSBPSUSL maps, which put a bay status input at 1.
 */
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules
{
    namespace CarPark
    {
        internal class MapPNSBPSUSCNT : GenericsModuleMap<PNSBPSUSCNT>
        {

            public MapPNSBPSUSCNT(PNSBPSUSCNT module) : base(module)
            {
            }

            public override void SetupMap()
            {
                base.SetupMap();
                SetupMapRev();
            }

            /// <summary>
            /// Numbering skips index 1; the diagnostic block still starts at 2.
            /// </summary>
            void SetupMapRev()
            {
                //------------------------ INPUTS

                AddObject(GetObject(0, Module.SignalInputTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                
                //------------------------ DIAGNOSTICS
                AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                // The quality index at 4 is analog, while presence and configuration before it are
                // binary.
                AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                
                // Indices 5 to 10 are binary flags: two voltage drops, base holder and local
                // button faults, then calibration and sensor errors.
                AddObject(GetObject(5, Module.SignalDiagnosticPowVoltageDrop, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(6, Module.SignalDiagnosticDVoltageDrop, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(7, Module.SignalDiagnosticBaseHolderFault, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(8, Module.SignalDiagnosticLocalButtonFault, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(9, Module.SignalDiagnosticCalibrationError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(10, Module.SignalDiagnosticSensorError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                
                // With no cross-talk entry, the measured voltages take 11 and 12, one lower than
                // in the PNSBPSUSL maps.
                AddObject(GetObject(11, Module.SignalDiagnosticPowVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                AddObject(GetObject(12, Module.SignalDiagnosticDVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            }

            

        }
    }
}
