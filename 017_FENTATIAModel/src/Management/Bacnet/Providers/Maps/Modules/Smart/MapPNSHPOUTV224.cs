/*
 * Registers the PNSHPOUTV224 module's signals as BACnet objects. SetupMap runs the inherited setup
 * first and then SetupMapRev, which appends five objects: two analog outputs for the module's
 * output signals and three diagnostic inputs.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Binds the generic module map to PNSHPOUTV224, so Module exposes that module's named signal
    /// properties.
    /// </summary>
    internal class MapPNSHPOUTV224 : GenericsModuleMap<PNSHPOUTV224>
    {
        #region Cotr

        public MapPNSHPOUTV224(PNSHPOUTV224 module) : base(module)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// setup map base
        /// </summary>
        public override void SetupMap()
        {
            // The inherited setup runs first, so the objects added below come after anything the
            // base registers.
            base.SetupMap();
            
            // setup local map
            SetupMapRev();
        }

        /// <summary>
        /// setup module map rev
        /// </summary>
        private void SetupMapRev()
        {
            // The first argument counts 0 to 4 in call order with no gaps; a new entry would
            // continue at 5.
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT));
            AddObject(GetObject(1, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT));
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only diagnostic exposed as an analog input; presence and
            // configuration are binary inputs.
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion
    }
}
