/*
 * Maps a keypad-style module to BACnet binary objects: bell and lock inputs as binary inputs 0 and
 * 1, and two LED outputs and a buzzer output as binary outputs 0, 1 and 2. SetupMap runs the base
 * setup before adding them.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    internal class MapPNBACCKEYPADDC : GenericsModuleMap<PNBACCKEYPADDC>
    {
        public MapPNBACCKEYPADDC(PNBACCKEYPADDC module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// See the product documentation for index description values
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1Bell, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2Lock, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Output numbering restarts at 0 for the binary output type, so the first LED shares
            // index 0 with the bell input but not its object type.
            AddObject(GetObject(0, Module.SignalOutput1Led, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(1, Module.SignalOutput2Led, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(2, Module.SignalOutput3Buzzer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
