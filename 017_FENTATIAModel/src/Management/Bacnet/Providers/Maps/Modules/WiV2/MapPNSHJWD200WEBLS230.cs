/*
 * Builds the BACnet object list for a PNSHJWD200WEBLS230 module by pairing each of its signals
 * with a number and a BACnet object type. The constructor hands the module to GenericsModuleMap.
 * SetupMap runs the base setup and then SetupMapRev, which adds eighteen objects in a fixed order.
 * Ten are binary inputs. Eight are analog inputs: the Wh, V, A, W and Wdmd signals, both quality
 * indexes and the overload diagnostic.
 */
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    internal class MapPNSHJWD200WEBLS230 : GenericsModuleMap<PNSHJWD200WEBLS230>
    {
        public MapPNSHJWD200WEBLS230(PNSHJWD200WEBLS230 module) : base(module) { }

        /// <summary>
        /// The base setup runs first, so anything it prepares is in place before SetupMapRev calls
        /// AddObject.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        /// <summary>
        /// Each line builds one object with GetObject from a number, a module signal and an object
        /// type, then registers it with AddObject, in the order written.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The numbers step by two from 2 to 10, so 3, 5, 7 and 9 are unused. From 10 on they
            // rise by one.
            AddObject(GetObject(2, Module.SignalInputWh, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInputV, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalInputA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(8, Module.SignalInputW, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(10, Module.SignalInputWdmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The diagnostics take every number from 11 to 21 with no gaps.
            AddObject(GetObject(11, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(12, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(13, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(14, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(15, Module.SignalDiagnostic5OverLoad, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(16, Module.SignalDiagnostic6OverVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(17, Module.SignalDiagnostic7OverTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(18, Module.SignalDiagnostic8HwError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(19, Module.SignalDiagnostic9OverPeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(20, Module.SignalDiagnostic10LoadNotPresent, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(21, Module.SignalDiagnostic11ShortCircuit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));

        }
    }
}
