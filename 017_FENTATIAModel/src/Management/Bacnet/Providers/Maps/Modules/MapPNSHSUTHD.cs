/*
 * Maps a module to six BACnet objects, indices 0 to 5, after the base module setup. Temperature,
 * humidity and bus voltage are analog inputs at 0 to 2, then presence and configuration are binary
 * inputs and the quality index is an analog input at 3 to 5.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules
{
    namespace Smart
    {
        internal class MapPNSHSUTHD : GenericsModuleMap<PNSHSUTHD>
        {

            public MapPNSHSUTHD(PNSHSUTHD module) : base(module)
            {
            }

            public override void SetupMap()
            {
                base.SetupMap();
                SetupMapRev();
            }

            /// <summary>
            /// Unlike the car park maps, the diagnostics follow the three measurements directly at
            /// 3, with no empty slot.
            /// </summary>
            void SetupMapRev()
            {
                AddObject(GetObject(0, Module.SignalInput1Temp, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                AddObject(GetObject(1, Module.SignalInput2Hum, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                AddObject(GetObject(2, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                AddObject(GetObject(3, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                AddObject(GetObject(4, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
                // The quality index is analog and ends the list at index 5.
                AddObject(GetObject(5, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            }



        }
    }
}
