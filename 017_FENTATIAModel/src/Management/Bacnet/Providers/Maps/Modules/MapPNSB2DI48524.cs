/*
 * Publishes four diagnostic signals of a car park module as BACnet objects after the base module
 * setup. Display connected, display correct and configuration OK are binary inputs, and the
 * quality index is an analog input.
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
        internal class MapPNSB2DI48524 : GenericsModuleMap<PNSB2DI48524>
        {
            public MapPNSB2DI48524(PNSB2DI48524 module) : base(module)
            {
            }

            public override void SetupMap()
            {
                base.SetupMap();
                SetupMapRev();
            }

            /// <summary>
            /// Numbering starts at 1, so this map adds no object at index 0.
            /// </summary>
            void SetupMapRev()
            {
                //------------------------ DIAGNOSTICS
                AddObject(GetObject(1, Module.SignalDiagnosticDisplayIsConnected, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(2, Module.SignalDiagnosticDisplayIsCorrect, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(3, Module.SignalDiagnosticConfigurationOk, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                // The quality index is the only analog object here and takes the last index, 4.
                AddObject(GetObject(4, Module.SignalDiagnosticQualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            }



        }
    }
}
