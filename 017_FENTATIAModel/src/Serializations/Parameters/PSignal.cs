/*
 * Builds the serialisable parameter record for one signal. The ISignal constructor fills the
 * tagged properties with a fixed system name, the signal UId as identifier, one state memory path
 * under key 0, a measure unit and, for analogue signals with AnalogInfo, a min/max range. The
 * SerializationTag attributes on the class and its properties name the elements that are written.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Serializations.Parameters
{
    [SerializationTagAttribute(ParameterTags.signal)]
    internal class PSignal : PSerializableBase
    {
#region [Variables]
        /// <summary>
        /// Memory path template with a UId as the first argument and the state name as the second,
        /// so UId 7 gives "signal[7].signal_state".
        /// </summary>
        private const string _stateFormat = "signal[{0}].{1}";
        private const string _signalState = "signal_state";

#endregion

#region [Properties]
        [SerializationTagAttribute(ParameterTags.system_name)]
        public string SystemName { get; set; }
        [SerializationTagAttribute(ParameterTags.user_name)]
        public string UserName { get; set; }
        [SerializationTagAttribute(ParameterTags.object_id)]
        public string ParameterId { get; set; }
        [SerializationTagAttribute(ParameterTags.memory_paths)]
        public Dictionary<int, PSerializableBase> MemoryPaths { get; set; }
        [SerializationTagAttribute(ParameterTags.measure_unit)]
        public string MeasureUnit { get; set; }
        [SerializationTagAttribute(ParameterTags.min_value)]
        public string MinValue { get; set; }
        [SerializationTagAttribute(ParameterTags.max_value)]
        public string MaxValue { get; set; }
        [SerializationTagAttribute(ParameterTags.editor_type)]
        public  FENTATIA.Model.Common.ParameterEditorTypes EditorType { get; set; }
        /// <summary>
        /// Returns the result of Installation.GetInstance on every read; nothing is cached here.
        /// </summary>
        private FENTATIA.Model.Installation.Installation Installation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }

        private static FENTATIA.Model.Management.Bacnet.BacnetManager BacnetManager => FENTATIA.Model.Management.Bacnet.BacnetManager.Instance;
#endregion
        /// <summary>
        /// Starts with an empty MemoryPaths so the ISignal constructor, which chains here, can add
        /// key 0 directly.
        /// </summary>
        public PSignal()
        {
            MemoryPaths = new Dictionary<int, PSerializableBase>();
        }

        public PSignal(FENTATIA.Model.Interfaces.ISignal signal)
            : this()
        {
            FENTATIA.Model.Interfaces.ISignal s = signal;
            string partNumber = s.Provider.PartNumberDisplay;
            SystemName = _signalState;
            UserName = String.Empty;
            ParameterId = s.UId.ToString();
            // Diagnostic signals whose provider part number display starts with "FN" build their
            // state path from the provider's UId instead of their own.
            if (s.Direction == Model.Common.SignalDirections.Diagnostic && partNumber.StartsWith("FN"))
            {
                MemoryPaths.Add(0, new PMemoryPath(String.Format(_stateFormat, s.Provider.UId, _signalState)));
            }
            else
            {
                MemoryPaths.Add(0, new PMemoryPath(String.Format(_stateFormat, s.UId, _signalState)));
            }
            // Unit
            FENTATIA.Common.MeasureUnits measureUnit = s.MeasureUnit;
            // For these three work modes the signal's own unit is replaced by the raw unit of an
            // analogue option, when one exists.
            if (s.CurrentWorkMode == Model.Common.SignalModalities.In_Real_Analogue_Volt_010 ||
                s.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Analogue_0_10 ||
                s.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Analogue_Dupline)
            {
                // Every modality in AvailableOptions is scanned, not only the current one. Each
                // OptionAnalogueSignal overwrites the previous one, so the last one found wins.
                foreach (KeyValuePair<Model.Common.SignalModalities, IList<Model.Options.Option>> t in s.AvailableOptions)
                {
                    foreach (Model.Options.Option option in t.Value)
                    {
                        if (option is Model.Options.OptionAnalogueSignal)
                        {
                            measureUnit = (option as Model.Options.OptionAnalogueSignal).MeasureUnitRaw;
                        }
                    }
                }
            }
            MeasureUnit = this.GetMeasureUnit(measureUnit);
            // MinValue and MaxValue stay null for signals that are not analogue or that have no
            // AnalogInfo.
            if (signal.IsAnalogue() && signal.AnalogInfo != null)
            {
                // Min value
                if (signal.CurrentWorkMode == Model.Common.SignalModalities.Out_Real_Analogue_0_10)
                {
                    // For 0-10 analogue outputs the user-set bounds are written; every other
                    // analogue mode uses Min_Value and Max_Value.
                    MinValue = signal.AnalogInfo.Min_value_by_User.ToStringInvariant();
                    MaxValue = signal.AnalogInfo.Max_value_by_User.ToStringInvariant();
                }
                else
                {
                    MinValue = signal.AnalogInfo.Min_Value.ToStringInvariant();
                    MaxValue = signal.AnalogInfo.Max_Value.ToStringInvariant();
                }
            }
        }
    }
}    
