/*
 * Holds the settings of one temperature interval: range bounds, output, comparator, thresholds,
 * delays, hysteresis and identity, each as a tagged and mostly nullable property. Its property set
 * and types match FCAnalogInterval, with the class tagged temperature_interval and the nested list
 * under temperature_intervals. Child intervals are collected in TempIntervals through Add, so
 * intervals can nest.
 */
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.temperature_interval)]
    internal class FCTempInterval : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.array_index)]
        public int? ArrayIndex { get; set; }

        [SerializationTag(FunctionConfigurationTags.begin_value)]
        public int? BeginValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.end_value)]
        public int? EndValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.output_value)]
        public int? OutputValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.through_value)]
        public int? ThroughValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.comparator_type)]
        public FunctionConfigurationTagsContent? ComparatorType { get; set; }

        [SerializationTag(FunctionConfigurationTags.threshold)]
        public double? Threshold { get; set; }

        [SerializationTag(FunctionConfigurationTags.delay_on)]
        public int? OnDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.delay_off)]
        public int? OffDelay { get; set; }

        /// <summary>
        /// The high and low thresholds and the hysteresis value are doubles, unlike the integer
        /// bounds, so they can hold fractional values.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.threshold_high)]
        public double? ThresholdHigh { get; set; }

        [SerializationTag(FunctionConfigurationTags.threshold_low)]
        public double? ThresholdLow { get; set; }

        [SerializationTag(FunctionConfigurationTags.is_default_activity)]
        public bool? IsDefaultActivity { get; set; }

        [SerializationTag(FunctionConfigurationTags.hysteresis_value)]
        public double? HysteresisValue { get; set; }

        [SerializationTag(FunctionConfigurationTags.hysteresis_percentage)]
        public int? HysteresisPercentage { get; set; }

        [SerializationTag(FunctionConfigurationTags.interval_id)]
        public int? IntervalId { get; set; }

        [SerializationTag(FunctionConfigurationTags.force_events)]
        public bool? ForceEvents { get; set; }

        [SerializationTag(FunctionConfigurationTags.system_name)]
        public String SystemName { get; set; }

        /// <summary>
        /// Elements are typed as the base class, though Add only feeds FCTempInterval instances
        /// into it.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.temperature_intervals)]
        public List<FCSerializableBase> TempIntervals { get; set; }

        /// <summary>
        /// Appends to the existing TempIntervals list. Nothing in this class creates that list, so
        /// it must be set before Add is called.
        /// </summary>
        public void Add(FCTempInterval interval)
        {
            TempIntervals.Add(interval);
        }
    }
}
