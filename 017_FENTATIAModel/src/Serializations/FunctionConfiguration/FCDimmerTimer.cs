/*
 * Groups an energy-save delay, a no-luxmeter output string and a list of lux-interval entries into
 * one dimmer timer configuration. The list is filled through Add.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCDimmerTimer : FCSerializableBase
    {

        /// <summary>
        /// Starting with an empty list lets Add be called straight after construction.
        /// </summary>
        public FCDimmerTimer()
        {
            this.LuxIntervals = new List<FCSerializableBase>();
        }

        [SerializationTag(FunctionConfigurationTags.energy_save_delay)]
        public int? EnergySaveDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.no_luxmeter_to_output)]
        public String NoLuxmeterOutput { get; set; }

        [SerializationTag(FunctionConfigurationTags.lux_intervals)]
        public List<FCSerializableBase> LuxIntervals { get; set; }

        public void Add(FCLuxIntervalToOutput interval)
        {
            LuxIntervals.Add(interval);
        }
    }
}
