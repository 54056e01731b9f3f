/*
 * Backs an editor for a counter-alarm function. It copies the model's count, time and inactivity
 * thresholds and two flags into bindable properties, sets labels, limits, step sizes and
 * visibility from the function's dynamic settings, and writes the values back. The overridden
 * hooks share the FxModel reference that OnLoad sets, and each of them does nothing while it is
 * null. OnReload loads current values and OnDefault loads defaults. OnRefresh then rounds whatever
 * the properties hold and may force flags to false, so its result depends on values already being
 * loaded. OnCheckData compares the properties with the model to detect unsaved edits, and OnSave
 * writes them through the base class's save helpers.
 */
using System;
using System.Windows;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;

namespace FENTATIA.UI.FunctionManagers.FxCounterAlarm.Editor
{
    public class EditorViewModel : UI.FunctionManagers.BaseEditor.EditorVm
    {
        /// <summary>
        /// Typed view of FxBase, assigned in OnLoad; null when the base function is not an
        /// FnCounterAlarm.
        /// </summary>
        private FnCounterAlarm _model;
        /// <summary>
        /// The *Txt fields hold display labels built in OnRefresh from localization keys, with
        /// units appended where the settings supply them.
        /// </summary>
        private string _countAlarmTxt;
        private double _countAlarm;
        private string _countWarningTxt;
        private double _countWarning;
        private string _timeAlarmTxt;
        private double _timeAlarm;
        private string _timeWarningTxt;
        private double _timeWarning;
        private string _inactivityTxt;
        private double _inactivityThres;
        private bool _stopWhenAlarm;
        private string _stopWhenAlarmTxt;
        private bool _startWhenAck;
        private string _startWhenAckTxt;
        /// <summary>
        /// Step size and bounds for the count and time inputs; OnRefresh copies them from the
        /// dynamic settings and the resolution switches.
        /// </summary>
        private double _countIncrement;
        private double _countMin;
        private double _countMax;
        private double _timeIncrement;
        private double _timeMin;
        private double _timeMax;
        /// <summary>
        /// Per-group visibility, chosen in OnRefresh from the settings' Mode.
        /// </summary>
        private Visibility _countVisibility;
        private Visibility _timeVisibility;
        private Visibility _stopVisibility;
        private Visibility _startVisibility;
        private Visibility _inactVisibility;

        /// <summary>
        /// Passes its arguments to EditorVm unchanged and adds a fixed false as the last argument;
        /// no state is set here.
        /// </summary>
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) :
            base(fun, fvm, type, functionManagerMode, false)
        {
        }

        /// <summary>
        /// Setting an equal value raises no PropertyChanged, so bindings are refreshed only on a
        /// real change.
        /// </summary>
        public FnCounterAlarm FxModel

        {
            get { return _model; }

            set
            {
                if (Equals(_model, value))
                {
                    return;
                }

                _model = value;
                OnPropertyChanged();
            }
        }


        #region Overrides of EditorVm

        protected override void OnLoad()
        {
            // The "as" cast yields null for any other function type, and that null turns every
            // other override into a no-op.
            FxModel = FxBase as FnCounterAlarm;
        }

        protected override void OnReload()
        {
            if (FxModel == null)
            {
                return;
            }

            // Copies the model's current values into the edit properties, which then differ from
            // the model only after user edits or OnRefresh adjustments.
            CountWarning = FxModel.CountWarning.Content.CurrentValue;
            CountAlarm = FxModel.CountAlarm.Content.CurrentValue;
            TimeWarning = FxModel.TimeWarning.Content.CurrentValue;
            TimeAlarm = FxModel.TimeAlarm.Content.CurrentValue;
            InactivityThres = FxModel.InactivityThres.Content.CurrentValue;
            StopWhenAlarm = FxModel.StopWhenAlarm.Content.CurrentValue;
            StartWhenAck = FxModel.StartWhenAck.Content.CurrentValue;
            // Printf's value goes to the shared Log object rather than to a property of this
            // class; OnCheckData and OnSave read it back from Log.LogEnable.
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
            {
                return;
            }

            // Same fields as OnReload, but taken from each setting's Default, so a later
            // OnCheckData reports a change wherever the default differs from the current value.
            CountWarning = FxModel.CountWarning.Content.Default;
            CountAlarm = FxModel.CountAlarm.Content.Default;
            TimeWarning = FxModel.TimeWarning.Content.Default;
            TimeAlarm = FxModel.TimeAlarm.Content.Default;
            InactivityThres = FxModel.InactivityThres.Content.Default;
            StopWhenAlarm = FxModel.StopWhenAlarm.Content.Default;
            StartWhenAck = FxModel.StartWhenAck.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        protected override void OnRefresh()
        {
            // The null-conditional covers a null FxModel, and the "as" cast covers settings of
            // another type; either case leaves every label, limit and visibility unchanged.
            var ds = FxModel?.GetDynamicSettings() as DynamicSettingsCounterAlarm;
            if (ds == null)
            {
                return;
            }

            // Count labels get the count unit appended, e.g. a label "Alarm" with unit "pcs"
            // becomes "Alarm (pcs)"; see GetString.
            CountWarningTxt = GetString(FxModel.CountWarning.LocalizationKey, ds.CountUnit);
            CountAlarmTxt = GetString(FxModel.CountAlarm.LocalizationKey, ds.CountUnit);
            TimeWarningTxt = GetString(FxModel.TimeWarning.LocalizationKey, ds.TimeLabel);
            TimeAlarmTxt = GetString(FxModel.TimeAlarm.LocalizationKey, ds.TimeLabel);
            InactivityTxt = GetString(FxModel.InactivityThres.LocalizationKey, ds.InactivityLabel);
            // The two flag labels are localized directly and never get a unit.
            StopWhenAlarmTxt = FxModel.StopWhenAlarm.LocalizationKey.Localize();
            StartWhenAckTxt = FxModel.StartWhenAck.LocalizationKey.Localize();
            CountMin = ds.LimitCountMin;
            CountMax = ds.LimitCountMax;
            TimeMin = ds.LimitTimeMin;
            TimeMax = ds.LimitTimeMax;

            // Mode 0 and any value not listed fall into default. Modes 1 to 4 also force
            // StopWhenAlarm off. Mode 5 is the only count-only mode that leaves StartWhenAck as
            // loaded. Mode 6 hides the count and inactivity inputs, and modes 7 and 8 show every
            // group.
            switch (ds.Mode)
            {
                default:
                    // Forcing a flag to false here happens after OnReload, so if the model stores
                    // true, OnCheckData will report a change until the value is saved.
                    StartWhenAck = false;
                    CountVisibility = Visibility.Visible;
                    TimeVisibility = Visibility.Hidden;
                    StopVisibility = Visibility.Visible;
                    StartVisibility = Visibility.Hidden;
                    InactVisibility = Visibility.Visible;
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                    StopWhenAlarm = false;
                    StartWhenAck = false;
                    CountVisibility = Visibility.Visible;
                    TimeVisibility = Visibility.Hidden;
                    StopVisibility = Visibility.Hidden;
                    StartVisibility = Visibility.Hidden;
                    InactVisibility = Visibility.Visible;
                    break;
                case 5:
                    CountVisibility = Visibility.Visible;
                    TimeVisibility = Visibility.Hidden;
                    StopVisibility = Visibility.Visible;
                    StartVisibility = Visibility.Visible;
                    InactVisibility = Visibility.Visible;
                    break;
                case 6:
                    // Visibility.Hidden keeps the control's layout space, unlike Collapsed, so the
                    // other inputs do not shift position between modes.
                    CountVisibility = Visibility.Hidden;
                    TimeVisibility = Visibility.Visible;
                    StopVisibility = Visibility.Visible;
                    StartVisibility = Visibility.Visible;
                    InactVisibility = Visibility.Hidden;
                    break;
                case 7:
                case 8:
                    CountVisibility = Visibility.Visible;
                    TimeVisibility = Visibility.Visible;
                    StopVisibility = Visibility.Visible;
                    StartVisibility = Visibility.Visible;
                    InactVisibility = Visibility.Visible;
                    break;
            }

            // Resolution sets the number of decimal places for the count values. Resolution 0 or
            // any unlisted value uses whole numbers. For example, with resolution 2, a CountAlarm
            // of 12.347 becomes 12.35 with a step of 0.01.
            switch (ds.Resolution)
            {
                default:
                    CountIncrement = 1;
                    // Math.Round without a MidpointRounding argument rounds halves to even, so 2.5
                    // becomes 2 and 3.5 becomes 4.
                    CountAlarm = Math.Round(CountAlarm);
                    CountWarning = Math.Round(CountWarning);
                    break;
                case 1:
                    CountIncrement = 0.1;
                    CountAlarm = Math.Round(CountAlarm, 1);
                    CountWarning = Math.Round(CountWarning, 1);
                    break;
                case 2:
                    CountIncrement = 0.01;
                    CountAlarm = Math.Round(CountAlarm, 2);
                    CountWarning = Math.Round(CountWarning, 2);
                    break;
                case 3:
                    CountIncrement = 0.001;
                    CountAlarm = Math.Round(CountAlarm, 3);
                    CountWarning = Math.Round(CountWarning, 3);
                    break;
            }

            // TimeResolution controls the two time thresholds and the inactivity threshold
            // together; for example, resolution 1 turns an InactivityThres of 4.26 into 4.3 with a
            // step of 0.1.
            switch (ds.TimeResolution)
            {
                default:
                    TimeIncrement = 1;
                    TimeAlarm = Math.Round(TimeAlarm);
                    TimeWarning = Math.Round(TimeWarning);
                    InactivityThres = Math.Round(InactivityThres);
                    break;
                case 1:
                    TimeIncrement = 0.1;
                    TimeAlarm = Math.Round(TimeAlarm, 1);
                    TimeWarning = Math.Round(TimeWarning, 1);
                    InactivityThres = Math.Round(InactivityThres, 1);
                    break;
                case 2:
                    TimeIncrement = 0.01;
                    TimeAlarm = Math.Round(TimeAlarm, 2);
                    TimeWarning = Math.Round(TimeWarning, 2);
                    InactivityThres = Math.Round(InactivityThres, 2);
                    break;
                case 3:
                    TimeIncrement = 0.001;
                    TimeAlarm = Math.Round(TimeAlarm, 3);
                    TimeWarning = Math.Round(TimeWarning, 3);
                    InactivityThres = Math.Round(InactivityThres, 3);
                    break;
            }
        }

        /// <summary>
        /// Returns true when any edit property differs from the model's current value. A null model
        /// counts as "no changes".
        /// </summary>
        protected override bool OnCheckData()
        {
            if (FxModel == null)
            {
                return false;
            }

            // Doubles are compared with an absolute tolerance of 0.00001, so a difference such as
            // 0.000001 left by floating-point arithmetic does not count as an edit. Booleans and
            // the log flag must match exactly.
            return Math.Abs(CountWarning - FxModel.CountWarning.Content.CurrentValue) > 0.00001 ||
                   Math.Abs(CountAlarm - FxModel.CountAlarm.Content.CurrentValue) > 0.00001 ||
                   Math.Abs(TimeWarning - FxModel.TimeWarning.Content.CurrentValue) > 0.00001 ||
                   Math.Abs(TimeAlarm - FxModel.TimeAlarm.Content.CurrentValue) > 0.00001 ||
                   Math.Abs(InactivityThres - FxModel.InactivityThres.Content.CurrentValue) > 0.00001 ||
                   StopWhenAlarm != FxModel.StopWhenAlarm.Content.CurrentValue ||
                   StartWhenAck != FxModel.StartWhenAck.Content.CurrentValue ||
                   Log.LogEnable != FxModel.Printf.Content.CurrentValue;
        }

        /// <summary>
        /// Writes every edited value back through the base helpers. Printf goes through SaveInt
        /// with the Log state, matching how OnReload read it.
        /// </summary>
        protected override void OnSave()
        {
            if (FxModel == null)
            {
                return;
            }

            SaveDouble(FxModel.CountWarning, CountWarning);
            SaveDouble(FxModel.CountAlarm, CountAlarm);
            SaveDouble(FxModel.TimeWarning, TimeWarning);
            SaveDouble(FxModel.TimeAlarm, TimeAlarm);
            SaveDouble(FxModel.InactivityThres, InactivityThres);
            SaveBool(FxModel.StopWhenAlarm, StopWhenAlarm);
            SaveBool(FxModel.StartWhenAck, StartWhenAck);
            SaveInt(FxModel.Printf, Log.LogEnable);
        }

        #endregion

        /// <summary>
        /// Builds "label (unit)". A null key gives an empty string, and a null or empty unit gives
        /// the localized label alone.
        /// </summary>
        private string GetString(ILocalizationKey key, string unit)
        {
            var s = string.Empty;
            if (key == null)
            {
                return s;
            }

            s = key.Localize();
            if (string.IsNullOrEmpty(unit))
            {
                return s;
            }

            s += " (" + unit + ")";
            return s;
        }

        #region Vars

        /// <summary>
        /// All properties in this region share the same pattern: the setter stores the value and
        /// raises PropertyChanged only when it differs from the stored one.
        /// </summary>
        public string CountAlarmTxt
        {
            set
            {
                if (_countAlarmTxt == value)
                {
                    return;
                }

                _countAlarmTxt = value;
                OnPropertyChanged();
            }
            get { return _countAlarmTxt; }
        }

        /// <summary>
        /// The doubles compare with exact ==, so a NaN value never equals itself and raises
        /// PropertyChanged on every assignment.
        /// </summary>
        public double CountAlarm
        {
            set
            {
                if (_countAlarm == value)
                {
                    return;
                }

                _countAlarm = value;
                OnPropertyChanged();
            }
            get { return _countAlarm; }
        }

        public string CountWarningTxt
        {
            set
            {
                if (_countWarningTxt == value)
                {
                    return;
                }

                _countWarningTxt = value;
                OnPropertyChanged();
            }
            get { return _countWarningTxt; }
        }

        public double CountWarning
        {
            set
            {
                if (_countWarning == value)
                {
                    return;
                }

                _countWarning = value;
                OnPropertyChanged();
            }
            get { return _countWarning; }
        }

        public string TimeAlarmTxt
        {
            set
            {
                if (_timeAlarmTxt == value)
                {
                    return;
                }

                _timeAlarmTxt = value;
                OnPropertyChanged();
            }
            get { return _timeAlarmTxt; }
        }

        public double TimeAlarm
        {
            set
            {
                if (_timeAlarm == value)
                {
                    return;
                }

                _timeAlarm = value;
                OnPropertyChanged();
            }
            get { return _timeAlarm; }
        }

        public string TimeWarningTxt
        {
            set
            {
                if (_timeWarningTxt == value)
                {
                    return;
                }

                _timeWarningTxt = value;
                OnPropertyChanged();
            }
            get { return _timeWarningTxt; }
        }

        public double TimeWarning
        {
            set
            {
                if (_timeWarning == value)
                {
                    return;
                }

                _timeWarning = value;
                OnPropertyChanged();
            }
            get { return _timeWarning; }
        }

        public string InactivityTxt
        {
            set
            {
                if (_inactivityTxt == value)
                {
                    return;
                }

                _inactivityTxt = value;
                OnPropertyChanged();
            }
            get { return _inactivityTxt; }
        }

        public double InactivityThres
        {
            set
            {
                if (_inactivityThres == value)
                {
                    return;
                }

                _inactivityThres = value;
                OnPropertyChanged();
            }
            get { return _inactivityThres; }
        }

        /// <summary>
        /// OnRefresh forces this flag to false in modes 1 to 4, which overrides any value loaded
        /// from the model.
        /// </summary>
        public bool StopWhenAlarm
        {
            set
            {
                if (_stopWhenAlarm == value)
                {
                    return;
                }

                _stopWhenAlarm = value;
                OnPropertyChanged();
            }
            get { return _stopWhenAlarm; }
        }

        public string StopWhenAlarmTxt
        {
            set
            {
                if (_stopWhenAlarmTxt == value)
                {
                    return;
                }

                _stopWhenAlarmTxt = value;
                OnPropertyChanged();
            }
            get { return _stopWhenAlarmTxt; }
        }

        /// <summary>
        /// OnRefresh forces this flag to false in every count-only mode except mode 5.
        /// </summary>
        public bool StartWhenAck
        {
            set
            {
                if (_startWhenAck == value)
                {
                    return;
                }

                _startWhenAck = value;
                OnPropertyChanged();
            }
            get { return _startWhenAck; }
        }

        public string StartWhenAckTxt
        {
            set
            {
                if (_startWhenAckTxt == value)
                {
                    return;
                }

                _startWhenAckTxt = value;
                OnPropertyChanged();
            }
            get { return _startWhenAckTxt; }
        }

        /// <summary>
        /// One of 1, 0.1, 0.01 or 0.001, matching the number of decimals that OnRefresh rounded the
        /// count values to.
        /// </summary>
        public double CountIncrement
        {
            set
            {
                if (_countIncrement == value)
                {
                    return;
                }

                _countIncrement = value;
                OnPropertyChanged();
            }

            get { return _countIncrement; }
        }

        /// <summary>
        /// CountMin and CountMax are copied unchanged from LimitCountMin and LimitCountMax; the
        /// values are not clamped to them in this class.
        /// </summary>
        public double CountMin
        {
            set
            {
                if (_countMin == value)
                {
                    return;
                }

                _countMin = value;
                OnPropertyChanged();
            }

            get { return _countMin; }
        }

        public double CountMax
        {
            set
            {
                if (_countMax == value)
                {
                    return;
                }

                _countMax = value;
                OnPropertyChanged();
            }

            get { return _countMax; }
        }

        /// <summary>
        /// Shared step for the time alarm, the time warning and the inactivity threshold, because
        /// all three are rounded by TimeResolution.
        /// </summary>
        public double TimeIncrement
        {
            set
            {
                if (_timeIncrement == value)
                {
                    return;
                }

                _timeIncrement = value;
                OnPropertyChanged();
            }

            get { return _timeIncrement; }
        }

        /// <summary>
        /// TimeMin and TimeMax are copied unchanged from LimitTimeMin and LimitTimeMax; this class
        /// applies no clamping.
        /// </summary>
        public double TimeMin
        {
            set
            {
                if (_timeMin == value)
                {
                    return;
                }

                _timeMin = value;
                OnPropertyChanged();
            }

            get { return _timeMin; }
        }

        public double TimeMax
        {
            set
            {
                if (_timeMax == value)
                {
                    return;
                }

                _timeMax = value;
                OnPropertyChanged();
            }

            get { return _timeMax; }
        }

        /// <summary>
        /// Hidden in mode 6 only; every other mode shows the count inputs.
        /// </summary>
        public Visibility CountVisibility
        {
            set
            {
                if (_countVisibility == value)
                {
                    return;
                }

                _countVisibility = value;
                OnPropertyChanged();
            }

            get { return _countVisibility; }
        }

        /// <summary>
        /// Visible only in modes 6, 7 and 8.
        /// </summary>
        public Visibility TimeVisibility
        {
            set
            {
                if (_timeVisibility == value)
                {
                    return;
                }

                _timeVisibility = value;
                OnPropertyChanged();
            }

            get { return _timeVisibility; }
        }

        /// <summary>
        /// Hidden only in modes 1 to 4, where StopWhenAlarm is also forced off.
        /// </summary>
        public Visibility StopVisibility
        {
            set
            {
                if (_stopVisibility == value)
                {
                    return;
                }

                _stopVisibility = value;
                OnPropertyChanged();
            }

            get { return _stopVisibility; }
        }

        /// <summary>
        /// Visible only in modes 5 to 8; every mode that hides it also sets StartWhenAck to false.
        /// </summary>
        public Visibility StartVisibility
        {
            set
            {
                if (_startVisibility == value)
                {
                    return;
                }

                _startVisibility = value;
                OnPropertyChanged();
            }

            get { return _startVisibility; }
        }

        /// <summary>
        /// Hidden in mode 6 only, matching the count inputs.
        /// </summary>
        public Visibility InactVisibility
        {
            set
            {
                if (_inactVisibility == value)
                {
                    return;
                }

                _inactVisibility = value;
                OnPropertyChanged();
            }

            get { return _inactVisibility; }
        }

        #endregion
    }
}
