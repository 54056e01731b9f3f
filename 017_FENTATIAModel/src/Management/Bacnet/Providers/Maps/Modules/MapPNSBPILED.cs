/*
 * Maps a car park LED module to eleven BACnet objects, indices 0 to 10 with no gaps, added after
 * the base module setup. Index 0 is the temperature input, 1 to 9 are diagnostics and 10 is the
 * output signal.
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
        internal class MapPNSBPILED : GenericsModuleMap<PNSBPILED>
        {

            public MapPNSBPILED(PNSBPILED module) : base(module)
            {
            }

            public override void SetupMap()
            {
                base.SetupMap();
                SetupMapRev();
            }

            /// <summary>
            /// Indices are written as literals, each used once. Inserting an entry in the middle
            /// means renumbering every later line by hand.
            /// </summary>
            void SetupMapRev()
            {
                //------------------------ INPUTS

                AddObject(GetObject(0, Module.SignalInputTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                
                //------------------------ DIAGNOSTICS
                AddObject(GetObject(1, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(2, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                // Presence and configuration are binary, but the quality index at 3 is analog.
                AddObject(GetObject(3, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                
                // Voltage drop and fault flags are binary inputs at 4 to 7. The measured voltages
                // follow as analog inputs at 8 and 9.
                AddObject(GetObject(4, Module.SignalDiagnosticPowVoltageDrop, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(5, Module.SignalDiagnosticDVoltageDrop, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(6, Module.SignalDiagnosticBaseHolderFault, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(7, Module.SignalDiagnosticLocalButtonFault, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                
                AddObject(GetObject(8, Module.SignalDiagnosticPowVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                AddObject(GetObject(9, Module.SignalDiagnosticDVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

                // The output signal is published with the binary input object type and closes the
                // list at index 10.
                AddObject(GetObject(10, Module.SignalOutput, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            }

            

        }
    }
}
