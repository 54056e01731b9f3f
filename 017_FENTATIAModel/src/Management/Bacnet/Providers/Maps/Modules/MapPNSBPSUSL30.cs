/*
 * Maps a car park sensor module to fourteen BACnet objects, indices 0 to 13 with no gaps, after
 * the base module setup. The list is the same as in the PNSBPSUSL, PNSBPSUSL15 and PNSBPSUSL45
 * maps: two inputs at 0 and 1, followed by diagnostics from 2.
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
        internal class MapPNSBPSUSL30 : GenericsModuleMap<PNSBPSUSL30>
        {

            public MapPNSBPSUSL30(PNSBPSUSL30 module) : base(module)
            {
            }

            public override void SetupMap()
            {
                base.SetupMap();
                SetupMapRev();
            }

            void SetupMapRev()
            {
                //------------------------ INPUTS

                AddObject(GetObject(0, Module.SignalInputTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                // Bay status A is binary and fills index 1, which PNSBPSUSCNT skips.
                AddObject(GetObject(1, Module.SignalInputBayStatusA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                
                //------------------------ DIAGNOSTICS
                AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                // Presence and configuration are binary; the quality index at 4 is the analog one.
                AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                
                // From 5 to 11, every object is a binary flag for a voltage drop, fault or error.
                AddObject(GetObject(5, Module.SignalDiagnosticPowVoltageDrop, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(6, Module.SignalDiagnosticDVoltageDrop, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(7, Module.SignalDiagnosticBaseHolderFault, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(8, Module.SignalDiagnosticLocalButtonFault, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(9, Module.SignalDiagnosticCalibrationError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(10, Module.SignalDiagnosticSensorError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                // The cross-talk flag is the last binary object, so the voltages move to 12 and
                // 13.
                AddObject(GetObject(11, Module.SignalDiagnosticCrossTalk, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                
                // The measured voltages are analog inputs at the end; any new object would need
                // index 14 to keep the numbering gapless.
                AddObject(GetObject(12, Module.SignalDiagnosticPowVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                AddObject(GetObject(13, Module.SignalDiagnosticDVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            }

            


        }
    }
}
