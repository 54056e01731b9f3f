/*
 * Publishes the PNSHSUCOT module's signals as six BACnet objects. After the inherited SetupMap
 * runs, SetupMapRev adds three analog inputs for the Co2, Temp and VBus signals, then the three
 * diagnostics. Every object is an input type, so this map defines no outputs.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Generic module map typed to PNSHSUCOT so its named signal properties can be used.
    /// </summary>
    internal class MapPNSHSUCOT : GenericsModuleMap<PNSHSUCOT>
    {
        #region Cotr

        public MapPNSHSUCOT(PNSHSUCOT module) : base(module)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// setup map base
        /// </summary>
        public override void SetupMap()
        {
            // Inherited setup goes first, and the local list is appended afterwards.
            base.SetupMap();

            // setup local map
            SetupMapRev();
        }

        /// <summary>
        /// setup module map rev
        /// </summary>
        private void SetupMapRev()
        {
            // Indices 0 to 5 are literal and follow call order, so inserting a line means
            // renumbering the later ones to keep them consecutive.
            AddObject(GetObject(0, Module.SignalInput1Co2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInput2Temp, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // Presence and configuration are binary inputs at 3 and 4; the quality index at 5 is
            // analog.
            AddObject(GetObject(3, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion
    }
}
