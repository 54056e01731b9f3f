/*
 * Builds the BACnet object list for a PNSBB4I2O230T6TB module. After the base setup, it adds four
 * binary inputs at indices 0 to 3 and two binary outputs at 4 and 5. The three standard
 * diagnostics close the list at 6 to 8. The signal order and object types are the same as in the
 * other four-input, two-output smart maps.
 */
#region Using directives

using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

#endregion

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSBB4I2O230T6TB : GenericsModuleMap<PNSBB4I2O230T6TB>
    {
        public MapPNSBB4I2O230T6TB(PNSBB4I2O230T6TB module) : base(module)
        {
        }

        #region Inherited methods

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        #endregion

        #region Map methods

        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The two outputs are typed as binary outputs; all other objects here are inputs.
            AddObject(GetObject(4, Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(5, Module.SignalOutput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // Diagnostics start at 6, after the six I/O signals.
            AddObject(GetObject(6, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only analog object in this map.
            AddObject(GetObject(8, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion
    }
}
