/*
 * Maps every input signal a LoRa module provides to an analog input object, numbered in the order
 * found, after the base module setup.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using System;
using System.Linq;
using FENTATIA.DataAccess;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules
{
    namespace LoRa
    {

        internal class MapModuleLoRa : GenericsModuleMap<Core.Module>
        {
            public MapModuleLoRa(Core.Module module) : base(module)
            {
            }

            public override void SetupMap()
            {
                base.SetupMap();
                SetupMapRev();
            }

            void SetupMapRev()
            {
                int count = 0;
                // Flattens the per-key signal lists, keeps only inputs and snapshots them with
                // ToList before any object is added. With no inputs, nothing is added.
                foreach (ISignal signal in Module.ProvidedSignals.Keys.SelectMany(key => Module.ProvidedSignals[key]).Where(k => k.Direction.Equals(SignalDirections.Input)).ToList())
                {
                    // count++ passes the current value before incrementing, so three inputs get 0,
                    // 1 and 2. A signal that is not a ModuleSignal arrives as null.
                    AddObject(GetObject(count++, signal as Core.ModuleSignal, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
                }
            }
        }
    }
}
