/*
 * Edits the timing settings of a motor function: five time values, each with its own minimum,
 * maximum and label, held on the view model for a bound view. OnLoad casts the shared base
 * function to FnMotor and copies the fixed limits and labels from its MotorSettings. OnReload and
 * OnDefault then fill the editable values from the stored current values or from the defaults.
 * OnCheckData compares the edited values with the stored ones within a 0.001 tolerance. OnSave
 * writes them back only when that check finds a change, and sends the motor parameter to the
 * controller when the editor is live.
 */
namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorMotor
{
    using System;
    using System.Windows;
    using BaseEditor;
    using Model.Core.Functions.v2;

    public class EditorMotorViewModel : EditorVm
    {
        #region Properties

        /// <summary>
        /// Set only by OnLoad, and null when FxBase is not an FnMotor; every other method then does
        /// nothing or reports no change.
        /// </summary>
        private FnMotor fxModel;

        public FnMotor FxModel
        {
            get => this.fxModel;
            set
            {
                // Each setter in this class returns before raising PropertyChanged when the new
                // value equals the stored one, so bound views are notified only of real changes.
                // Doubles are compared exactly here, unlike the 0.001 tolerance used by
                // OnCheckData.
                if (object.Equals(this.fxModel, value))
                {
                    return;
                }
                this.fxModel = value;
                this.OnPropertyChanged(nameof(FxModel));
            }
        }
        /// <summary>
        /// Edited Time0To100 value: filled by OnReload or OnDefault, compared in OnCheckData and
        /// written to MotorSettings.Time0To100.Value in OnSave.
        /// </summary>
        private double time0To100;

        public double Time0To100
        {
            get => this.time0To100;
            set
            {
                if (this.time0To100 == value)
                {
                    return;
                }
                this.time0To100 = value;
                this.OnPropertyChanged(nameof(Time0To100));
            }
        }

        /// <summary>
        /// Copied once from MotorSettings.Time0To100 in OnLoad; this class never clamps Time0To100
        /// to these limits.
        /// </summary>
        private double time0To100Min;

        public double Time0To100Min
        {
            get => this.time0To100Min;
            set
            {
                if (this.time0To100Min == value)
                {
                    return;
                }
                this.time0To100Min = value;
                this.OnPropertyChanged(nameof(Time0To100Min));
            }
        }

        private double time0To100Max;

        public double Time0To100Max
        {
            get => this.time0To100Max;
            set
            {
                if (this.time0To100Max == value)
                {
                    return;
                }
                this.time0To100Max = value;
                this.OnPropertyChanged(nameof(Time0To100Max));
            }
        }

        /// <summary>
        /// Label with unit from GetLabelWithUnit, set in OnLoad; string setters compare ordinally,
        /// so a label that differs only in case still raises a change.
        /// </summary>
        private string time0To100Txt;

        public string Time0To100Txt
        {
            get => this.time0To100Txt;
            set
            {
                if (string.Equals(this.time0To100Txt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.time0To100Txt = value;
                this.OnPropertyChanged(nameof(Time0To100Txt));
            }
        }
        /// <summary>
        /// Time100To0, MaxFreeTime, TimeReverse and TimeTilt each repeat the Time0To100 pattern: an
        /// edited value plus Min, Max and Txt loaded once in OnLoad.
        /// </summary>
        private double time100To0;

        public double Time100To0
        {
            get => this.time100To0;
            set
            {
                if (this.time100To0 == value)
                {
                    return;
                }
                this.time100To0 = value;
                this.OnPropertyChanged(nameof(Time100To0));
            }
        }

        private double time100To0Min;

        public double Time100To0Min
        {
            get => this.time100To0Min;
            set
            {
                if (this.time100To0Min == value)
                {
                    return;
                }
                this.time100To0Min = value;
                this.OnPropertyChanged(nameof(Time100To0Min));
            }
        }

        private double time100To0Max;

        public double Time100To0Max
        {
            get => this.time100To0Max;
            set
            {
                if (this.time100To0Max == value)
                {
                    return;
                }
                this.time100To0Max = value;
                this.OnPropertyChanged(nameof(Time100To0Max));
            }
        }

        private string time100To0Txt;

        public string Time100To0Txt
        {
            get => this.time100To0Txt;
            set
            {
                if (string.Equals(this.time100To0Txt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.time100To0Txt = value;
                this.OnPropertyChanged(nameof(Time100To0Txt));
            }
        }

        private double maxFreeTime;

        public double MaxFreeTime
        {
            get => this.maxFreeTime;
            set
            {
                if (this.maxFreeTime == value)
                {
                    return;
                }
                this.maxFreeTime = value;
                this.OnPropertyChanged(nameof(MaxFreeTime));
            }
        }

        private double maxFreeTimeMin;

        public double MaxFreeTimeMin
        {
            get => this.maxFreeTimeMin;
            set
            {
                if (this.maxFreeTimeMin == value)
                {
                    return;
                }
                this.maxFreeTimeMin = value;
                this.OnPropertyChanged(nameof(MaxFreeTimeMin));
            }
        }

        private double maxFreeTimeMax;

        public double MaxFreeTimeMax
        {
            get => this.maxFreeTimeMax;
            set
            {
                if (this.maxFreeTimeMax == value)
                {
                    return;
                }
                this.maxFreeTimeMax = value;
                this.OnPropertyChanged(nameof(MaxFreeTimeMax));
            }
        }

        private string maxFreeTimeTxt;

        public string MaxFreeTimeTxt
        {
            get => this.maxFreeTimeTxt;
            set
            {
                if (string.Equals(this.maxFreeTimeTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.maxFreeTimeTxt = value;
                this.OnPropertyChanged(nameof(MaxFreeTimeTxt));
            }
        }

        private double timeReverse;

        public double TimeReverse
        {
            get => this.timeReverse;
            set
            {
                if (this.timeReverse == value)
                {
                    return;
                }
                this.timeReverse = value;
                this.OnPropertyChanged(nameof(TimeReverse));
            }
        }

        private double timeReverseMin;

        public double TimeReverseMin
        {
            get => this.timeReverseMin;
            set
            {
                if (this.timeReverseMin == value)
                {
                    return;
                }
                this.timeReverseMin = value;
                this.OnPropertyChanged(nameof(TimeReverseMin));
            }
        }

        private double timeReverseMax;

        public double TimeReverseMax
        {
            get => this.timeReverseMax;
            set
            {
                if (this.timeReverseMax == value)
                {
                    return;
                }
                this.timeReverseMax = value;
                this.OnPropertyChanged(nameof(TimeReverseMax));
            }
        }

        private string timeReverseTxt;

        public string TimeReverseTxt
        {
            get => this.timeReverseTxt;
            set
            {
                if (string.Equals(this.timeReverseTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.timeReverseTxt = value;
                this.OnPropertyChanged(nameof(TimeReverseTxt));
            }
        }

        /// <summary>
        /// TimeTilt is the only value whose saved result depends on TiltVisibility; see OnSave.
        /// </summary>
        private double timeTilt;

        public double TimeTilt
        {
            get => this.timeTilt;
            set
            {
                if (this.timeTilt == value)
                {
                    return;
                }
                this.timeTilt = value;
                this.OnPropertyChanged(nameof(TimeTilt));
            }
        }

        private double timeTiltMin;

        public double TimeTiltMin
        {
            get => this.timeTiltMin;
            set
            {
                if (this.timeTiltMin == value)
                {
                    return;
                }
                this.timeTiltMin = value;
                this.OnPropertyChanged(nameof(TimeTiltMin));
            }
        }

        private double timeTiltMax;

        public double TimeTiltMax
        {
            get => this.timeTiltMax;
            set
            {
                if (this.timeTiltMax == value)
                {
                    return;
                }
                this.timeTiltMax = value;
                this.OnPropertyChanged(nameof(TimeTiltMax));
            }
        }

        private string timeTiltTxt;

        public string TimeTiltTxt
        {
            get => this.timeTiltTxt;
            set
            {
                if (string.Equals(this.timeTiltTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.timeTiltTxt = value;
                this.OnPropertyChanged(nameof(TimeTiltTxt));
            }
        }

        /// <summary>
        /// Set to 0.1 by the constructor and not changed anywhere else in this class.
        /// </summary>
        private double increment;

        public double Increment
        {
            get => this.increment;
            set
            {
                if (this.increment == value)
                {
                    return;
                }
                this.increment = value;
                this.OnPropertyChanged(nameof(Increment));
            }
        }

        /// <summary>
        /// The zero value of Visibility is Visible, and no code in this class assigns this field,
        /// so it stays Visible unless it is set from outside.
        /// </summary>
        private Visibility tiltVisibility;

        public Visibility TiltVisibility
        {
            get => this.tiltVisibility;
            set
            {
                if (this.tiltVisibility == value)
                {
                    return;
                }
                this.tiltVisibility = value;
                this.OnPropertyChanged(nameof(TiltVisibility));
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Passes its arguments unchanged to EditorVm with false as an added fifth argument, then
        /// sets Increment.
        /// </summary>
        public EditorMotorViewModel(Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode, false)
        {
            this.Increment = 0.1;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads only the fixed data, limits and labels, not the editable values, which OnReload or
        /// OnDefault supply. If OnLoad has not run, FxModel is still null and those methods return
        /// without doing anything.
        /// </summary>
        protected override void OnLoad()
        {
            // The as cast yields null for any other function type instead of throwing; the null
            // checks here and in every later method guard against that.
            this.FxModel = this.FxBase as FnMotor;

            if (this.FxModel == null) return;

            // Each setting contributes Min, Max and a unit label in the same order. Adding a motor
            // setting needs a line here plus matching lines in OnReload, OnDefault, OnCheckData
            // and OnSave.
            this.Time0To100Min = this.FxModel.MotorSettings.Time0To100.Min;
            this.Time0To100Max = this.FxModel.MotorSettings.Time0To100.Max;
            this.Time0To100Txt = this.FxModel.MotorSettings.Time0To100.GetLabelWithUnit();
            this.Time100To0Min = this.FxModel.MotorSettings.Time100To0.Min;
            this.Time100To0Max = this.FxModel.MotorSettings.Time100To0.Max;
            this.Time100To0Txt = this.FxModel.MotorSettings.Time100To0.GetLabelWithUnit();
            this.MaxFreeTimeMin = this.FxModel.MotorSettings.MaxFreeTime.Min;
            this.MaxFreeTimeMax = this.FxModel.MotorSettings.MaxFreeTime.Max;
            this.MaxFreeTimeTxt = this.FxModel.MotorSettings.MaxFreeTime.GetLabelWithUnit();
            this.TimeReverseMin = this.FxModel.MotorSettings.TimeReverse.Min;
            this.TimeReverseMax = this.FxModel.MotorSettings.TimeReverse.Max;
            this.TimeReverseTxt = this.FxModel.MotorSettings.TimeReverse.GetLabelWithUnit();
            this.TimeTiltMin = this.FxModel.MotorSettings.TimeTilt.Min;
            this.TimeTiltMax = this.FxModel.MotorSettings.TimeTilt.Max;
            this.TimeTiltTxt = this.FxModel.MotorSettings.TimeTilt.GetLabelWithUnit();
        }

        /// <summary>
        /// Resets the edited values to each setting's stored CurrentValue, discarding any unsaved
        /// edits.
        /// </summary>
        protected override void OnReload()
        {
            if (this.FxModel == null) return;

            this.Time0To100 = this.FxModel.MotorSettings.Time0To100.CurrentValue;
            this.Time100To0 = this.FxModel.MotorSettings.Time100To0.CurrentValue;
            this.MaxFreeTime = this.FxModel.MotorSettings.MaxFreeTime.CurrentValue;
            this.TimeReverse = this.FxModel.MotorSettings.TimeReverse.CurrentValue;
            this.TimeTilt = this.FxModel.MotorSettings.TimeTilt.CurrentValue;
        }

        /// <summary>
        /// Puts each setting's Default into the edited values without touching the model. The
        /// change reaches MotorSettings only when OnSave runs and OnCheckData sees a difference
        /// from CurrentValue.
        /// </summary>
        protected override void OnDefault()
        {
            if (this.FxModel == null) return;

            this.Time0To100 = this.FxModel.MotorSettings.Time0To100.Default;
            this.Time100To0 = this.FxModel.MotorSettings.Time100To0.Default;
            this.MaxFreeTime = this.FxModel.MotorSettings.MaxFreeTime.Default;
            this.TimeReverse = this.FxModel.MotorSettings.TimeReverse.Default;
            this.TimeTilt = this.FxModel.MotorSettings.TimeTilt.Default;
        }

        /// <summary>
        /// Reports whether any edited value differs from its stored CurrentValue by at least 0.001.
        /// For example, 2.5 against a stored 2.5004 gives 0.0004 and is not a change, while 2.5
        /// against 2.502 gives 0.002 and counts. The non-short-circuit |= evaluates all five
        /// comparisons.
        /// </summary>
        protected override bool OnCheckData()
        {
            if (this.FxModel == null) return false;

            var modified = false;
            modified |= Math.Abs(this.Time0To100 - this.FxModel.MotorSettings.Time0To100.CurrentValue) >= 0.001;
            modified |= Math.Abs(this.Time100To0 - this.FxModel.MotorSettings.Time100To0.CurrentValue) >= 0.001;
            modified |= Math.Abs(this.MaxFreeTime - this.FxModel.MotorSettings.MaxFreeTime.CurrentValue) >= 0.001;
            modified |= Math.Abs(this.TimeReverse - this.FxModel.MotorSettings.TimeReverse.CurrentValue) >= 0.001;
            modified |= Math.Abs(this.TimeTilt - this.FxModel.MotorSettings.TimeTilt.CurrentValue) >= 0.001;

            return modified;
        }

        /// <summary>
        /// Saving an unmodified editor neither touches the model nor contacts the controller,
        /// because the writes are gated by OnCheckData.
        /// </summary>
        protected override void OnSave()
        {
            if (this.FxModel == null) return;

            if (OnCheckData())
            {
                this.FxModel.MotorSettings.Time0To100.Value = this.Time0To100;
                this.FxModel.MotorSettings.Time100To0.Value = this.Time100To0;
                this.FxModel.MotorSettings.MaxFreeTime.Value = this.MaxFreeTime;
                this.FxModel.MotorSettings.TimeReverse.Value = this.TimeReverse;
                // When TiltVisibility is Visible the edited TimeTilt is written; Hidden or
                // Collapsed stores 0 instead, so the edited tilt time is dropped.
                this.FxModel.MotorSettings.TimeTilt.Value = this.TiltVisibility == Visibility.Visible ? this.TimeTilt : 0;
                // The controller is contacted only in live mode, by passing
                // MotorSettings.ParameterId.Value to OptManager; otherwise the change stays in the
                // model.
                if (this.IsLive)
                {
                    OptManager.SendParameterDataToController(this.FxModel.MotorSettings.ParameterId.Value);
                }
            }

        }

        #endregion
    }
}
