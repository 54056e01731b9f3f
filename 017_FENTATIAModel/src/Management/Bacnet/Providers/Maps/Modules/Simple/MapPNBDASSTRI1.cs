/*
 * Maps the module's only output signal to binary output 0; SetupMap calls the base setup first,
 * then SetupMapRev adds this one object.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    internal class MapPNBDASSTRI1 : GenericsModuleMap<PNBDASSTRI1>
    {
        public MapPNBDASSTRI1(PNBDASSTRI1 module) : base(module)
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
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
