/*
 * Publishes a PNSHE5XLS4TH module as thirteen BACnet objects numbered 0–13, with number 5 unused.
 * Unlike the positional lookups elsewhere, every signal here comes from a named module property,
 * so no list indexing or cast is involved. After the base setup, inputs 1–4 become binary inputs
 * 0–3. Humidity is analog input 4 and temperature analog input 6. Outputs 1–4 become binary
 * outputs 7–10, and the three diagnostics take 11–13.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// Bacnet provider module map for the PNSHE5XLS4TH module.
    /// </summary>
    internal class MapPNSHE5XLS4TH : GenericsModuleMap<PNSHE5XLS4TH>
    {
        /// <summary>
        /// The module goes to the generic base, which exposes it as Module for the table below. No
        /// other state is kept.
        /// </summary>
        public MapPNSHE5XLS4TH(PNSHE5XLS4TH module) : base(module)
        {
        }

        /// <summary>
        /// Runs the base setup and then this module's table, always in that order.
        /// </summary>
        public override void SetupMap()
        {
            // Lets the base finish its part before any object of this module is added.
            base.SetupMap();

            // Adds the revision "R" objects. The number given to GetObject is explicit, so
            // inserting an object does not shift the others; only the skipped number 5 is free
            // below 11.
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map - for the MAP file revision "R".
        /// </summary>
        private void SetupMapRev()
        {
            // BinaryInput @ DI1
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ DI2
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ DI3
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ DI4
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ AI1 Humidity
            AddObject(GetObject(4, Module.SignalInput5Humidity, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // AnalogInput @ AI2 Tempearture
            AddObject(GetObject(6, Module.SignalInput6Temperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // BinaryOutput @ DO1
            AddObject(GetObject(7, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // BinaryOutput @ DO2
            AddObject(GetObject(8, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // BinaryOutput @ DO3
            AddObject(GetObject(9, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // BinaryOutput @ DO4
            AddObject(GetObject(10, Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // BinaryInput @ Diagnostic1.Pres
            AddObject(GetObject(11, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // BinaryInput @ Diagnostic2.Conf
            AddObject(GetObject(12, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // AnalogInput @ Diagnostic3.QualityIndex
            AddObject(GetObject(13, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
