/*
 * Maps the PNSHSUCOTHL module onto seven BACnet input objects. SetupMap runs the base setup, then
 * SetupMapRev adds Co2, Temp, SignalInput2Hum and VBus as analog inputs and the three diagnostics
 * after them. Indices run 0 to 6 in the order of the calls.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Generic module map specialised for PNSHSUCOTHL.
    /// </summary>
    internal class MapPNSHSUCOTHL : GenericsModuleMap<PNSHSUCOTHL>
    {
        #region Cotr

        public MapPNSHSUCOTHL(PNSHSUCOTHL module) : base(module)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// setup map base
        /// </summary>
        public override void SetupMap()
        {
            // The inherited setup completes before the local objects are appended.
            base.SetupMap();

            // setup local map
            SetupMapRev();
        }

        /// <summary>
        /// setup module map rev
        /// </summary>
        private void SetupMapRev()
        {
            // The four measured signals take indices 0 to 3, all as analog inputs.
            AddObject(GetObject(0, Module.SignalInput1Co2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInput2Temp, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // Humidity comes from SignalInput2Hum at index 2.
            AddObject(GetObject(2, Module.SignalInput2Hum, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The diagnostics close the map at 4 to 6, with the quality index as the last object.
            AddObject(GetObject(4, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion
    }
}
