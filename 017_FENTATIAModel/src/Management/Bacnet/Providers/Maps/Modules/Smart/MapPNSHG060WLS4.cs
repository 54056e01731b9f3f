/*
 * Builds the BACnet object list for one PNSHG060WLS4 module. SetupMap lets GenericsModuleMap do
 * its setup first, then SetupMapRev adds twelve objects numbered 0 to 11. Each object comes from
 * GetObject, given a number, a named signal of the module and a BACnet object type, and AddObject
 * takes the result. The order is four binary inputs, the SignalTemperature analog input, four
 * binary outputs and three diagnostics.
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

    #region MapPNSHG060WLS4
    /// <summary>
    /// Provides a mapping between BACnet and Dupline for a PNSHG060WLS4 module from a node.
    /// </summary>
    class MapPNSHG060WLS4 : GenericsModuleMap<PNSHG060WLS4>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="MapPNSHG060WLS4"/> class from a <see cref="PNSHG060WLS4"/> module.
        /// </summary>
        /// <param name="module">The module to represent for BACnet came from the <see cref="Node"/> class.</param>
        public MapPNSHG060WLS4(PNSHG060WLS4 module) : base(module)
        { }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Sets up the map.
        /// </summary>
        public override void SetupMap()
        {
            // The generic setup runs before SetupMapRev, so the base map is ready when the module
            // objects are added.
            base.SetupMap();

            this.SetupMapRev();
        }

        /// <summary>
        /// Six signals map to binary inputs, two to analog inputs and four to binary outputs.
        /// </summary>
        private void SetupMapRev()
        {
            this.AddObject(this.GetObject(0, this.Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(1, this.Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(2, this.Module.SignalInput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(3, this.Module.SignalInput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Number 4 goes to the temperature signal, so the outputs below start at 5 rather than
            // 4.
            this.AddObject(this.GetObject(4, this.Module.SignalTemperature, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            this.AddObject(this.GetObject(5, this.Module.SignalOutput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(this.GetObject(6, this.Module.SignalOutput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(this.GetObject(7, this.Module.SignalOutput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(this.GetObject(8, this.Module.SignalOutput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            this.AddObject(this.GetObject(9, this.Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            this.AddObject(this.GetObject(10, this.Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index closes the list at number 11 as the second analog input, after the
            // binary presence and configuration diagnostics.
            this.AddObject(this.GetObject(11, this.Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion Methods
    }
    #endregion MapPNSHG060WLS4
}
