/*
 * Publishes a PNSHG503WLS6 module as a list of BACnet objects. GenericsModuleMap receives the
 * module through the constructor, and SetupMap adds the module's own objects after the base setup.
 * GetObject pairs each number with a module signal and a BACnet object type, and AddObject
 * registers the result. The six inputs use numbers 0 to 5 as binary inputs, and the temperature
 * signal uses 6 as an analog input. The six outputs use 7 to 12 as binary outputs.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHG503WLS6 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHG503WLS6>
    {
        public MapPNSHG503WLS6(Core.Modules.Dupline.Smart.PNSHG503WLS6 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup runs before SetupMapRev, so objects from GenericsModuleMap come
            // before these ones.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The numbers are literals. Because this module has six inputs and six outputs, every
            // number after the inputs is two higher than in the four-channel maps, for example the
            // first output is 7 here and 5 there.
            AddObject(GetObject(0,Module.SignalInput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1,Module.SignalInput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2,Module.SignalInput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3,Module.SignalInput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4,Module.SignalInput5,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5,Module.SignalInput6,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The temperature sits between the inputs and the outputs, which pushes the first
            // output to number 7.
            AddObject(GetObject(6,Module.SignalTemperature,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            
            // The outputs are binary outputs, unlike the input and diagnostic signals, which are
            // mapped as inputs.
            AddObject(GetObject(7,Module.SignalOutput1,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(8,Module.SignalOutput2,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(9,Module.SignalOutput3,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(10,Module.SignalOutput4,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(11,Module.SignalOutput5,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(12,Module.SignalOutput6,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));

            // Diagnostics take the numbers after the last output: 13, 14 and 15.
            AddObject(GetObject(13,Module.SignalDiagnostic1Presence,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The configuration diagnostic is binary, like presence.
            AddObject(GetObject(14,Module.SignalDiagnostic2Configuration,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only diagnostic mapped as an analog input.
            AddObject(GetObject(15,Module.SignalDiagnostic3QualityIndex,BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
