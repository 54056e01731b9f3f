/*
 * Holds the starting values for a new signal's settings, with one property per setting and no
 * behaviour of its own. The constructor gives every property a value, so a fresh instance can be
 * used without further setup. Text settings start as empty strings rather than null, numeric
 * ranges start at 0 to 1, and logging starts disabled. The two label dictionaries are the only
 * members left null, so code reading them must check for null first.
 */
using System.Collections.Generic;
using static FENTATIA.Common.LogSignal;
using static FENTATIA.Common.Resolution;
using static FENTATIA.Common.WhenInvalidAction;
using static FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;

namespace FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty
{
    public class DefaultSettings
    {
        public DefaultSettings()
        {
            Identity = string.Empty;
            Modality = string.Empty;
            Icon = string.Empty;
            SignalVarName = string.Empty;
            SignalVarType = string.Empty;
            SignalVarIndex = string.Empty;
            Ordinal = 0;
            // Every other number in this constructor is 0 or 1 except this one, Priority and
            // LogAvgTime; these values are kept as given here.
            SigClass = 2;
            DefaultName = string.Empty;
            Description = string.Empty;
            TypeFlag = SignalTypeEnum.GeneralMask;
            LabelUnit = string.Empty;
            WhenInvalid = WhenInvalidActions.DoNotModify;
            Resolution = ResolutionEnum.Auto;
            // The default value range is 0 to 1 with the default at its lower end (0) and no
            // offset, which fits a two-state signal until a caller sets a real range.
            ValueMin = 0;
            ValueMax = 1;
            ValueDefault = 0;
            ValueOffset = 0;
            ValueCheck = 1;
            WorkMode = 0;
            Priority = 7;
            LogSetting = LogSignalSettings.Disable;
            LogAvgTime = 7;
            logEventDelta = 1;
            LogRelationship = string.Empty;
            // Left null, not empty: a signal with no state or bit names has no dictionary at all.
            StateLabels = null;
            BitLabels = null;
        }

        public string Identity { get; set; }
        public string Modality { get; set; }
        public string Icon { get; set; }
        public string SignalVarName { get; set; }
        public string SignalVarType { get; set; }
        public string SignalVarIndex { get; set; }
        public int Ordinal { get; set; }
        public int SigClass { get; set; }
        public string DefaultName { get; set; }
        public string Description { get; set; }
        public SignalTypeEnum TypeFlag { get; set; }
        public string LabelUnit { get; set; }
        public WhenInvalidActions WhenInvalid { get; set; }
        public ResolutionEnum Resolution { get; set; }
        public double ValueMin { get; set; }
        public double ValueMax { get; set; }
        public double ValueDefault { get; set; }
        public double ValueOffset { get; set; }
        public double ValueCheck { get; set; }
        public int WorkMode { get; set; }
        public int Priority { get; set; }
        public LogSignalSettings LogSetting { get; set; }
        public int LogAvgTime { get; set; }

        /// <summary>
        /// The name starts with a lower-case letter, unlike its neighbours; any code that refers to
        /// it by name must use this exact spelling.
        /// </summary>
        public double logEventDelta { get; set; }

        public string LogRelationship { get; set; }
        /// <summary>
        /// These two are public fields, not properties like every other member of the class.
        /// </summary>
        public IDictionary<int, string> StateLabels;
        public IDictionary<int, string> BitLabels;
    }
}
