/*
 * Builds the BACnet object list for one PNSHE5XP90L module. SetupMap runs the generic setup of
 * GenericsModuleMap and then SetupMapRev, which adds nine objects in the order written. For each
 * object, GetObject takes a number, a module signal and a BACnet object type, and its result goes
 * straight to AddObject. The first four signals are read by position from the module's input
 * signal list. The rest come from named signal properties.
 */
namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    using System.Linq;

    using FENTATIA.Model.Common;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Modules.Dupline.Smart;
    using FENTATIA.Model.Management.Common.Bacnet;
    using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
    using FENTATIA.Model.Management.Bacnet.Providers.Maps;
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;

    #region MapPNSHE5XP90L
    /// <summary>
    /// Provides a mapping between BACnet and Dupline for a PNSHE5XP90L module from a node.
    /// </summary>
    class MapPNSHE5XP90L : GenericsModuleMap<PNSHE5XP90L>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="MapPNSHE5XP90L"/> class from a <see cref="PNSHE5XP90L"/> module.
        /// </summary>
        /// <param name="module">The module to represent for BACnet came from the <see cref="Node"/> class.</param>
        public MapPNSHE5XP90L(PNSHE5XP90L module) : base(module)
        { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Sets up the map.
        /// </summary>
        public override void SetupMap()
        {
            // The generic setup runs first, so whatever it prepares on the map is in place before
            // the module-specific objects below are added.
            base.SetupMap();

            this.SetupMapRev();
        }

        /// <summary>
        /// Maps five signals to binary inputs, three to analog inputs and one to a binary output.
        /// </summary>
        private void SetupMapRev()
        {
            // The as cast yields null instead of throwing when the list entry is not a
            // ModuleSignal, and GetObject receives that null.
            this.AddObject(this.GetObject(0, this.Module.ProvidedSignals[SignalDirections.Input][0] as ModuleSignal, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(1, this.Module.ProvidedSignals[SignalDirections.Input][1] as ModuleSignal, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(2, this.Module.ProvidedSignals[SignalDirections.Input][2] as ModuleSignal, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The fourth input signal, at list position 3, is given number 4, so no object in this
            // map takes number 3.
            this.AddObject(this.GetObject(4, this.Module.ProvidedSignals[SignalDirections.Input][3] as ModuleSignal, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(5, this.Module.SignalInput3VBus, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            this.AddObject(this.GetObject(6, this.Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(this.GetObject(7, this.Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(8, this.Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The three diagnostic signals close the list as numbers 7 to 9, and only the quality
            // index among them is analog.
            this.AddObject(this.GetObject(9, this.Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion Methods
    }
    #endregion MapPNSHE5XP90L
}
