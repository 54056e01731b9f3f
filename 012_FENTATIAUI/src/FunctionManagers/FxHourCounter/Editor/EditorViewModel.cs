/*
 * Holds bindable copies of an hour-counter function's warning limit, alarm limit and log flag,
 * kept separate from the function model while the user edits them. The base editor's hooks fill
 * these copies from the model's current or default values. They also take the allowed range, unit
 * label and step size from the function's dynamic settings. They compare the copies with the model
 * to detect edits and write the copies back on save. OnLoad must first find an FnHourCounter in
 * FxBase, because each other hook returns without effect while FxModel is null.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.FxHourCounter.Pages.LinkOutputs;

namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Editor
{
    public class EditorViewModel : EditorVm
    {
        #region constructors


        /// <summary>
        /// Passes the function and manager on to the base editor with a fixed trailing false; every
        /// other argument comes from the caller, and fvm defaults to null.
        /// </summary>
        public EditorViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode, false) { }
        #endregion



        #region propiedades

        private FnHourCounter mou_FxModel;
        /// <summary>
        /// The edited function typed as an hour counter; it is null when FxBase is another function
        /// type, which turns the other hooks into no-ops.
        /// </summary>
        public FnHourCounter FxModel
        {
            get { return mou_FxModel; }
            set
            {
                if (Equals(mou_FxModel, value)) return;
                mou_FxModel = value;
                OnPropertyChanged("FxModel");
            }
        }
        #endregion

        #region metodos


        protected override void OnLoad()
        {
            // An 'as' cast, so a function of another type leaves FxModel null instead of throwing.
            FxModel = FxBase as FnHourCounter;
        }

        protected override void OnReload()
        {
            if (FxModel == null)
                return;

            // Overwrites the editable limits with each parameter's CurrentValue, so unsaved edits
            // to them are discarded.
            WarningLimit = FxModel.WarningLimit.Content.CurrentValue;
            AlarmLimit = FxModel.AlarmLimit.Content.CurrentValue;
            Log.SetEnable(FxModel.Printf.Content.CurrentValue);
        }

        protected override void OnDefault()
        {
            if (FxModel == null)
                return;

            // Like OnReload but with each parameter's Default; the model itself is not changed
            // until OnSave.
            WarningLimit = FxModel.WarningLimit.Content.Default;
            AlarmLimit = FxModel.AlarmLimit.Content.Default;
            Log.SetEnable(FxModel.Printf.Content.Default);
        }

        /// <summary>
        /// Returns early unless the dynamic settings are hour-counter settings; a null FxModel is
        /// covered too, because the null-conditional call then yields null and the type test fails.
        /// </summary>
        protected override void OnRefresh()
        {
            // Get basic parameters from function settings
            if (!(FxModel?.GetDynamicSettings() is Model.Core.Functions.v2.DynamicSettings.DynamicSettingsHourCounter settings)) return;


            // The unit code selects the label below, and the resolution code selects the step size
            // and rounding.
            _timeUnit = settings.TimeUnit;
            _resolution = settings.Resolution;

            // Warning and alarm share one range, both taken from the same LimitMin and LimitMax;
            // the limits themselves are not clamped to it here.
            WarningLimitMin = settings.LimitMin;
            WarningLimitMax = settings.LimitMax;
            AlarmLimitMin = settings.LimitMin;
            AlarmLimitMax = settings.LimitMax;

            // set unit label
            TimeLabel = HourCounterEnum.GetLabelUnit(_timeUnit);

            // set convertion and settings values

            switch (_resolution)
            {
                // Any resolution other than 1, 2 or 3, including 0, means whole units: step 1 and
                // limits rounded with Math.Round's default half-to-even, so 7.6 becomes 8 and 2.5
                // becomes 2.
                default:
                    Increment = 1;
                    WarningLimit = Math.Round(WarningLimit);
                    AlarmLimit = Math.Round(AlarmLimit);
                    break;
                // Resolution n gives a step of 10^-n and rounds both limits to n decimals; for
                // example, resolution 2 turns 12.3456 into 12.35 with step 0.01.
                case 1:
                    Increment = 0.1;
                    WarningLimit = Math.Round(WarningLimit, 1);
                    AlarmLimit = Math.Round(AlarmLimit, 1);
                    break;
                case 2:
                    Increment = 0.01;
                    WarningLimit = Math.Round(WarningLimit, 2);
                    AlarmLimit = Math.Round(AlarmLimit, 2);
                    break;
                case 3:
                    Increment = 0.001;
                    WarningLimit = Math.Round(WarningLimit, 3);
                    AlarmLimit = Math.Round(AlarmLimit, 3);
                    break;
            }
        }

        /// <summary>
        /// Reports true when any editable value differs from the model's Value. A limit counts as
        /// changed only beyond 0.00001, so 10.000004 against 10 is unchanged, while LogsEnable must
        /// match exactly. The single | evaluates all three comparisons, giving the same result as
        /// ||.
        /// </summary>
        protected override bool OnCheckData()
        {
            // With no hour-counter model there is nothing to compare, so nothing counts as
            // modified.
            if (FxModel == null) return false;
            return
                Math.Abs(WarningLimit - FxModel.WarningLimit.Content.Value) > 0.00001
                | Math.Abs(AlarmLimit - FxModel.AlarmLimit.Content.Value) > 0.00001
                | LogsEnable != FxModel.Printf.Content.Value;
        }

        /// <summary>
        /// Writes the three copies into their model parameters through the base SaveDouble and
        /// SaveInt helpers; without a model nothing is saved.
        /// </summary>
        protected override void OnSave()
        {
            if (FxModel == null) return;

            SaveDouble(FxModel.WarningLimit, WarningLimit);
            SaveDouble(FxModel.AlarmLimit, AlarmLimit);
            SaveInt(FxModel.Printf, LogsEnable);
        }
        #endregion

        #region propiedades personalizadas

        private int mov_LogsEnable;
        /// <summary>
        /// Log flag held as an int; it is saved to Printf and compared with Printf's Value in
        /// OnCheckData.
        /// </summary>
        public int LogsEnable
        {
            get { return mov_LogsEnable; }
            set
            {
                if (mov_LogsEnable == value) return;
                mov_LogsEnable = value;
                OnPropertyChanged("LogsEnable");
            }
        }

        private double mow_WarningLimit;
        /// <summary>
        /// Editable warning limit. When OnRefresh rounds it by more than 0.00001, OnCheckData then
        /// reports a change against the model.
        /// </summary>
        public double WarningLimit
        {
            get { return mow_WarningLimit; }
            set
            {
                if (mow_WarningLimit == value) return;
                mow_WarningLimit = value;
                OnPropertyChanged("WarningLimit");
            }
        }
        private double mox_WarningLimitMin;
        /// <summary>
        /// Lower bound for the warning limit input, set in OnRefresh from the settings' LimitMin;
        /// the Max counterpart comes from LimitMax.
        /// </summary>
        public double WarningLimitMin
        {
            get { return mox_WarningLimitMin; }
            set
            {
                if (mox_WarningLimitMin == value) return;
                mox_WarningLimitMin = value;
                OnPropertyChanged("WarningLimitMin");
            }
        }
        private double moy_WarningLimitMax;
        public double WarningLimitMax
        {
            get { return moy_WarningLimitMax; }
            set
            {
                if (moy_WarningLimitMax == value) return;
                moy_WarningLimitMax = value;
                OnPropertyChanged("WarningLimitMax");
            }
        }

        private double moz_AlarmLimit;
        public double AlarmLimit
        {
            get { return moz_AlarmLimit; }
            set
            {
                if (moz_AlarmLimit == value) return;
                moz_AlarmLimit = value;
                OnPropertyChanged("AlarmLimit");
            }
        }
        private double mpa_AlarmLimitMin;
        public double AlarmLimitMin
        {
            get { return mpa_AlarmLimitMin; }
            set
            {
                if (mpa_AlarmLimitMin == value) return;
                mpa_AlarmLimitMin = value;
                OnPropertyChanged("AlarmLimitMin");
            }
        }
        private double mpb_AlarmLimitMax;
        public double AlarmLimitMax
        {
            get { return mpb_AlarmLimitMax; }
            set
            {
                if (mpb_AlarmLimitMax == value) return;
                mpb_AlarmLimitMax = value;
                OnPropertyChanged("AlarmLimitMax");
            }
        }

        private string mpc_TimeLabel;
        /// <summary>
        /// Unit text from HourCounterEnum.GetLabelUnit; the setter compares ordinally, so only an
        /// exact text change raises PropertyChanged.
        /// </summary>
        public string TimeLabel
        {
            get { return mpc_TimeLabel; }
            set
            {
                if (string.Equals(mpc_TimeLabel, value, StringComparison.Ordinal)) return;
                mpc_TimeLabel = value;
                OnPropertyChanged("TimeLabel");
            }
        }

        private double mpd_Increment;
        /// <summary>
        /// Step size for the limit inputs: 1, 0.1, 0.01 or 0.001 depending on the resolution.
        /// </summary>
        public double Increment
        {
            get { return mpd_Increment; }
            set
            {
                if (mpd_Increment == value) return;
                mpd_Increment = value;
                OnPropertyChanged("Increment");
            }
        }

        /// <summary>
        /// Raw unit and resolution codes from the last OnRefresh; both stay 0 until then.
        /// </summary>
        private int _timeUnit;
        private int _resolution;


        #endregion
    }
}
