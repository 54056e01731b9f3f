/*
 * Edits the rain-control settings of a motor function: two integer delays with limits and labels,
 * two command actions each wrapped in an ActionPanelViewModel, and a start-up flag. OnLoad casts
 * FxBase to FnMotor, copies limits, unit labels and localized texts from RainControl, and builds
 * the two action panels from the stored commands. OnReload and OnDefault fill the plain values and
 * delegate to the panels' Refresh and Default. OnCheckData combines exact comparisons with each
 * panel's GetModified. OnSave writes everything back whenever FxModel is set, without first
 * calling OnCheckData, and sends the rain parameter when live.
 */
namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorRain
{
    using System;
    using BaseEditor;
    using Model.Core.Functions.v2;
    using PanelEditors.ActionPanels;

    public class EditorRainViewModel : EditorVm
    {
        #region Properties

        /// <summary>
        /// Set only by OnLoad, and null when FxBase is not an FnMotor; every later method then does
        /// nothing or reports no change.
        /// </summary>
        private FnMotor fxModel;

        public FnMotor FxModel
        {
            get => this.fxModel;
            set
            {
                // Each setter returns before raising PropertyChanged when the value is unchanged:
                // object.Equals for references, ordinal comparison for strings and == for numbers
                // and bools.
                if (object.Equals(this.fxModel, value))
                {
                    return;
                }
                this.fxModel = value;
                this.OnPropertyChanged(nameof(FxModel));
            }
        }

        /// <summary>
        /// The delays are ints, so OnCheckData compares them exactly rather than with a tolerance;
        /// this class never clamps them to DelayOnMin/DelayOnMax or DelayOffMin/DelayOffMax.
        /// </summary>
        private int delayOn;

        public int DelayOn
        {
            get => this.delayOn;
            set
            {
                if (this.delayOn == value)
                {
                    return;
                }
                this.delayOn = value;
                this.OnPropertyChanged(nameof(DelayOn));
            }
        }

        private int delayOnMin;

        public int DelayOnMin
        {
            get => this.delayOnMin;
            set
            {
                if (this.delayOnMin == value)
                {
                    return;
                }
                this.delayOnMin = value;
                this.OnPropertyChanged(nameof(DelayOnMin));
            }
        }

        private int delayOnMax;

        public int DelayOnMax
        {
            get => this.delayOnMax;
            set
            {
                if (this.delayOnMax == value)
                {
                    return;
                }
                this.delayOnMax = value;
                this.OnPropertyChanged(nameof(DelayOnMax));
            }
        }

        /// <summary>
        /// Label with unit from GetLabelWithUnit, set once in OnLoad.
        /// </summary>
        private string delayOnTxt;

        public string DelayOnTxt
        {
            get => this.delayOnTxt;
            set
            {
                if (string.Equals(this.delayOnTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.delayOnTxt = value;
                this.OnPropertyChanged(nameof(DelayOnTxt));
            }
        }

        private int delayOff;

        public int DelayOff
        {
            get => this.delayOff;
            set
            {
                if (this.delayOff == value)
                {
                    return;
                }
                this.delayOff = value;
                this.OnPropertyChanged(nameof(DelayOff));
            }
        }

        private int delayOffMin;

        public int DelayOffMin
        {
            get => this.delayOffMin;
            set
            {
                if (this.delayOffMin == value)
                {
                    return;
                }
                this.delayOffMin = value;
                this.OnPropertyChanged(nameof(DelayOffMin));
            }
        }

        private int delayOffMax;

        public int DelayOffMax
        {
            get => this.delayOffMax;
            set
            {
                if (this.delayOffMax == value)
                {
                    return;
                }
                this.delayOffMax = value;
                this.OnPropertyChanged(nameof(DelayOffMax));
            }
        }

        private string delayOffTxt;

        public string DelayOffTxt
        {
            get => this.delayOffTxt;
            set
            {
                if (string.Equals(this.delayOffTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.delayOffTxt = value;
                this.OnPropertyChanged(nameof(DelayOffTxt));
            }
        }

        private string actionOn;

        public string ActionOn
        {
            get => this.actionOn;
            set
            {
                if (string.Equals(this.actionOn, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.actionOn = value;
                this.OnPropertyChanged(nameof(ActionOn));
            }
        }

        private string actionOnTxt;

        public string ActionOnTxt
        {
            get => this.actionOnTxt;
            set
            {
                if (string.Equals(this.actionOnTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.actionOnTxt = value;
                this.OnPropertyChanged(nameof(ActionOnTxt));
            }
        }

        private string actionOff;

        public string ActionOff
        {
            get => this.actionOff;
            set
            {
                if (string.Equals(this.actionOff, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.actionOff = value;
                this.OnPropertyChanged(nameof(ActionOff));
            }
        }

        private string actionOffTxt;

        public string ActionOffTxt
        {
            get => this.actionOffTxt;
            set
            {
                if (string.Equals(this.actionOffTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.actionOffTxt = value;
                this.OnPropertyChanged(nameof(ActionOffTxt));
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
        /// Built in OnLoad from the stored RainControl commands. Every later method null-checks
        /// these panels before use, so the delays and start-up flag are still reloaded, compared
        /// and saved without them.
        /// </summary>
        private ActionPanelViewModel actionOnContent;

        public ActionPanelViewModel ActionOnContent
        {
            get => this.actionOnContent;
            set
            {
                if (object.Equals(this.actionOnContent, value))
                {
                    return;
                }
                this.actionOnContent = value;
                this.OnPropertyChanged(nameof(ActionOnContent));
            }
        }

        private ActionPanelViewModel actionOffContent;

        public ActionPanelViewModel ActionOffContent
        {
            get => this.actionOffContent;
            set
            {
                if (object.Equals(this.actionOffContent, value))
                {
                    return;
                }
                this.actionOffContent = value;
                this.OnPropertyChanged(nameof(ActionOffContent));
            }
        }

        /// <summary>
        /// Compared with != in OnCheckData and written straight to StartUp.Value in OnSave.
        /// </summary>
        private bool startUp;

        public bool StartUp
        {
            get => this.startUp;
            set
            {
                if (this.startUp == value)
                {
                    return;
                }
                this.startUp = value;
                this.OnPropertyChanged(nameof(StartUp));
            }
        }

        private string startUpTxt;

        public string StartUpTxt
        {
            get => this.startUpTxt;
            set
            {
                if (string.Equals(this.startUpTxt, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.startUpTxt = value;
                this.OnPropertyChanged(nameof(StartUpTxt));
            }
        }




        #endregion

        #region Constructors

        /// <summary>
        /// Passes its arguments unchanged to EditorVm with false as an added fifth argument, then
        /// sets Increment.
        /// </summary>
        public EditorRainViewModel(Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true)
            : base(fun, fvm, type, functionManagerMode, false)
        {
            this.Increment = 0.1;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads fixed data and builds the action panels, but not the editable values, which
        /// OnReload or OnDefault supply; until OnLoad runs, FxModel is null and those methods
        /// return.
        /// </summary>
        protected override void OnLoad()
        {
            this.FxModel = this.FxBase as FnMotor;

            if (this.FxModel == null) return;

            this.DelayOnMin = this.FxModel.RainControl.DelayOn.Min;
            this.DelayOnMax = this.FxModel.RainControl.DelayOn.Max;
            this.DelayOnTxt = this.FxModel.RainControl.DelayOn.GetLabelWithUnit();
            this.DelayOffMin = this.FxModel.RainControl.DelayOff.Min;
            this.DelayOffMax = this.FxModel.RainControl.DelayOff.Max;
            this.DelayOffTxt = this.FxModel.RainControl.DelayOff.GetLabelWithUnit();
            // Action and start-up labels come from each setting's LocalizationKey through
            // Localize, while the delays use GetLabelWithUnit.
            this.ActionOnTxt = this.FxModel.RainControl.ActionOn.LocalizationKey.Localize();
            // LoadCommand receives both the function and the stored command; from here until
            // SaveAndGetCommand in OnSave, the panel holds the edited form of the action.
            this.ActionOnContent = PanelEditors.Link.LinkEditorHelper.LoadCommand(this.FxModel, this.FxModel.RainControl.ActionOn.Cmd);
            this.ActionOffTxt = this.FxModel.RainControl.ActionOff.LocalizationKey.Localize();
            this.ActionOffContent = PanelEditors.Link.LinkEditorHelper.LoadCommand(this.FxModel, this.FxModel.RainControl.ActionOff.Cmd);
            this.StartUpTxt = this.FxModel.RainControl.StartUp.LocalizationKey.Localize();
        }

        /// <summary>
        /// Delays and start-up flag return to their stored CurrentValue. The panels are refreshed
        /// rather than rebuilt, so the instances the view is bound to stay the same.
        /// </summary>
        protected override void OnReload()
        {
            if (this.FxModel == null) return;

            this.DelayOn = this.FxModel.RainControl.DelayOn.CurrentValue;
            this.DelayOff = this.FxModel.RainControl.DelayOff.CurrentValue;
            this.ActionOnContent?.Refresh();
            this.ActionOffContent?.Refresh();
            this.StartUp = this.FxModel.RainControl.StartUp.CurrentValue;
        }

        /// <summary>
        /// Defaults go only into the view model and the panels; RainControl changes only when
        /// OnSave runs.
        /// </summary>
        protected override void OnDefault()
        {
            if (this.FxModel == null) return;

            this.DelayOn = this.FxModel.RainControl.DelayOn.Default;
            this.DelayOff = this.FxModel.RainControl.DelayOff.Default;
            this.ActionOnContent?.Default();
            this.ActionOffContent?.Default();
            this.StartUp = this.FxModel.RainControl.StartUp.Default;
        }

        /// <summary>
        /// Any single difference makes the result true. For example, DelayOn 6 against a stored 5
        /// counts, while 5 against 5 does not; each panel reports its own state through
        /// GetModified.
        /// </summary>
        protected override bool OnCheckData()
        {
            if (this.FxModel == null) return false;

            var modified = false;
            modified |= this.DelayOn != this.FxModel.RainControl.DelayOn.CurrentValue;
            modified |= this.DelayOff != this.FxModel.RainControl.DelayOff.CurrentValue;
            if (this.ActionOnContent != null) modified |= this.ActionOnContent.GetModified();
            if (this.ActionOffContent != null) modified |= this.ActionOffContent.GetModified();
            modified |= this.StartUp != this.FxModel.RainControl.StartUp.CurrentValue;

            return modified;
        }

        /// <summary>
        /// Unlike the motor timing editor, this method does not consult OnCheckData, so every call
        /// rewrites all values and, when live, contacts the controller even if nothing was edited.
        /// </summary>
        protected override void OnSave()
        {
            if (this.FxModel == null) return;

            this.FxModel.RainControl.DelayOn.Value = this.DelayOn;
            this.FxModel.RainControl.DelayOff.Value = this.DelayOff;
            // SaveAndGetCommand returns the panel's command, which SetFromCmd stores on the
            // action. When a panel is null, the stored command is left as it was.
            if (this.ActionOnContent != null) this.FxModel.RainControl.ActionOn.SetFromCmd(this.ActionOnContent.SaveAndGetCommand());
            if (this.ActionOffContent != null) this.FxModel.RainControl.ActionOff.SetFromCmd(this.ActionOffContent.SaveAndGetCommand());
            this.FxModel.RainControl.StartUp.Value = this.StartUp;

            // Only in live mode is RainControl.ParameterId.Value passed to OptManager; otherwise
            // the saved values stay in the model.
            if (this.IsLive)
            {
                OptManager.SendParameterDataToController(this.FxModel.RainControl.ParameterId.Value);
            }
        }

        #endregion
    }
}
