/*
 * Holds the editable state behind a smart light signal-commands page for a rising case and a
 * falling case. Each case has a level, a colour, an option set and an enable choice, and the
 * rising case also has an adjustment choice that drives two visibility flags. The constructors
 * clear read-only, derive those flags and fill the scene and mode lookup tables.
 * PopulateDinamicOptOpt later pulls the work mode and the value bounds from the owning smart light
 * function and its stored dynamic data. Every hand-written public setter ignores writes while
 * IsReadOnly is true and raises a change notification only on a real change, and the two
 * GetSmartLightActionData methods turn an active case into a SmartLightActionData, or null when it
 * is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.PredefinedFunctions;


using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.Localization;


namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Option applicable for the Smart Light/Rising (LightDaliSignalCommandsSwitch) - FnSmartLight Consumed Mode
    /// </summary>
    [Serializable]
    public class OptionLightDaliSignalCommandsSwitchFxConsumedMode : Option
    {
        #region Constructors

        /// <summary>
        /// basic constructor
        /// </summary>
        public OptionLightDaliSignalCommandsSwitchFxConsumedMode() : base(Common.OptionFamilies.Signal_LightDaliSignalCommandsSwitch)
        {
            this.PageActionType = SmartLightActionTypes.Empty;
            this.ShowApplyCommand = false;
            // Fresh dictionaries are created here because PopulateOpt uses Add, which throws on a
            // duplicate key, so the tables must be empty when it runs and it must run only once
            // per instance.
            this.AvailableAdjustmentScenarios = new Dictionary<SmartLightAdjustmentScenes, string>();
            this.AvailableAdjustmentModes = new Dictionary<SmartLightAdjustmentModes, string>();
            // IsReadOnly is cleared before the adjustment flags are assigned, because their
            // setters drop writes while it is true; both flags already hold false, so these two
            // assignments change nothing and raise no notification.
            this.IsReadOnly = false;
            this.RisingAdjustmentLevel = false;
            this.RisingAdjustmentColour = false;
            // Called explicitly because the setters above did not fire it; with both flags false
            // it hides the adjustment scenario group and shows the detail view.
            this.UpdateRisingAdjustment();
            this.PopulateOpt();
        }

        /// <summary>
        /// parameterised constructor
        /// </summary>
        /// <param name="owner">Owner of this option. Owner is of type IElement</param>
        public OptionLightDaliSignalCommandsSwitchFxConsumedMode(IElement owner) : base(Common.OptionFamilies.Signal_LightDaliSignalCommandsSwitch, owner)
        {
            // Same sequence as the parameterless constructor with the owner handed to the base
            // class; the two sequences need to be kept in step, since the order of IsReadOnly,
            // flags, UpdateRisingAdjustment and PopulateOpt matters the same way here.
            this.PageActionType = SmartLightActionTypes.Empty;
            this.ShowApplyCommand = false;
            this.AvailableAdjustmentScenarios = new Dictionary<SmartLightAdjustmentScenes, string>();
            this.AvailableAdjustmentModes = new Dictionary<SmartLightAdjustmentModes, string>();
            this.IsReadOnly = false;
            this.RisingAdjustmentLevel = false;
            this.RisingAdjustmentColour = false;
            this.UpdateRisingAdjustment();
            this.PopulateOpt();
        }

        /// <summary>
        /// Maps each adjustment scene s1 to s5 and each mode up_down, up and down to its text from
        /// the signal-commands page keys; each key is turned into a string through the explicit
        /// cast of its key type.
        /// </summary>
        private void PopulateOpt()
        {
            this.AvailableAdjustmentScenarios.Add(SmartLightAdjustmentScenes.s1, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustSceneS1);
            this.AvailableAdjustmentScenarios.Add(SmartLightAdjustmentScenes.s2, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustSceneS2);
            this.AvailableAdjustmentScenarios.Add(SmartLightAdjustmentScenes.s3, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustSceneS3);
            this.AvailableAdjustmentScenarios.Add(SmartLightAdjustmentScenes.s4, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustSceneS4);
            this.AvailableAdjustmentScenarios.Add(SmartLightAdjustmentScenes.s5, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustSceneS5);

            this.AvailableAdjustmentModes.Add(SmartLightAdjustmentModes.up_down, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustModeUpDown);
            this.AvailableAdjustmentModes.Add(SmartLightAdjustmentModes.up, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustModeUp);
            this.AvailableAdjustmentModes.Add(SmartLightAdjustmentModes.down, (string)Keys.Wizards.Function.Light.Smart.Pages.SignalCommandsPage.AdjustModeDown);
        }

        /// <summary>
        /// AvalaibleAdjustmentScenarios
        /// </summary>
        public Dictionary<SmartLightAdjustmentScenes, string> AvailableAdjustmentScenarios { get; set; }

        /// <summary>
        /// Available adjustment modes
        /// </summary>
        public Dictionary<SmartLightAdjustmentModes, string> AvailableAdjustmentModes { get; set; }

        /// <summary>
        /// populate dynamic optopt
        /// </summary>
        public void PopulateDinamicOptOpt()
        {
            // Nothing is loaded unless the owner is an IFunction that PredefinedFunctionHelper
            // resolves to an FnSmartLight; for any other function the as-cast yields null and the
            // next check skips the whole block.
            if (this.Owner is Interfaces.IFunction)
            {
                FnSmartLight owf = PredefinedFunctionHelper.GetAsPredefinedFunction(Owner as Interfaces.IFunction) as FnSmartLight;
                if (owf != null)
                {
                    this.SelectedWorkMode = owf.WorkMode.Value;
                    // The level and colour bounds come from the Rising action configuration for
                    // the function's work mode, even though this option also carries falling
                    // values.
                    SmartLightActionConfigurationInfo info = FnSmartLightOptionHelper.GetActionInfos(this.SelectedWorkMode, SmartLightActionTypes.Rising);
                    this.LevelMin = info.LevelMin;
                    this.LevelMax = info.LevelMax;
                    this.ColourMax = info.ColourMax;
                    this.ColourMin = info.ColourMin;
                    // Stored dynamic data for this owner, when present, supplies the valid colour
                    // window and then replaces SelectedWorkMode; the four bounds above stay the
                    // ones computed from the function's own work mode, not from this stored one.
                    SmartLightActionDynamicData dynamicData = FnSmartLightOptionHelper.LoadDynamicData(this.Owner.UId);
                    if (dynamicData != null)
                    {
                        this.ColourValidMin = dynamicData.LowestTcUser;
                        this.ColourValidMax = dynamicData.HighestTcUser;
                        this.SelectedWorkMode = dynamicData.WorkMode;
                    }
                }
            }
        }

        /// <summary>
        /// available options set
        /// </summary>
        public Dictionary<SmartLightOptionSet, string> AvailableOptionsSet { get; set; }
        /// <summary>
        /// is readonly
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Backing field for IsRising, which GetSmartLightActionDataIsRising uses as the on/off
        /// switch for the rising case.
        /// </summary>
        private bool _isRising;

        /// <summary>
        /// IsRising
        /// </summary>
        public bool IsRising
        {
            get { return this._isRising; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;
                // The guard above drops the write without any notification; the equality check
                // means that assigning the current value again raises nothing.
                if (this._isRising != value)
                {
                    this._isRising = value;
                    // Switching rising off also collapses its expander; that nested assignment
                    // passes the same IsReadOnly check and notifies IsExpandedRising before
                    // IsRising itself is notified.
                    if (!this._isRising)
                        this.IsExpandedRising = false;
                    this.OnPropertyChanged("IsRising");
                }
            }
        }

        private bool _isFalling;

        /// <summary>
        /// IsFalling
        /// </summary>
        public bool IsFalling
        {
            get { return this._isFalling; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;
                if (this._isFalling != value)
                {
                    this._isFalling = value;
                    // Same rule as IsRising: switching falling off collapses IsExpandedFalling
                    // first, then IsFalling is notified.
                    if (!this._isFalling)
                        this.IsExpandedFalling = false;
                    this.OnPropertyChanged("IsFalling");
                }
            }
        }

        /// <summary>
        /// Expander state for the rising case; besides direct writes, it is forced to false
        /// whenever IsRising is turned off.
        /// </summary>
        private bool _isExpandedRising;

        /// <summary>
        /// is expanded rising
        /// </summary>
        public bool IsExpandedRising
        {
            get { return this._isExpandedRising; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._isExpandedRising != value)
                {
                    this._isExpandedRising = value;
                    this.OnPropertyChanged("IsExpandedRising");
                }
            }
        }

        /// <summary>
        /// Expander state for the falling case; it is forced to false whenever IsFalling is turned
        /// off.
        /// </summary>
        private bool _isExpandedFalling;

        /// <summary>
        /// IsExpandedFalling
        /// </summary>
        public bool IsExpandedFalling
        {
            get { return this._isExpandedFalling; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._isExpandedFalling != value)
                {
                    this._isExpandedFalling = value;
                    this.OnPropertyChanged("IsExpandedFalling");
                }
            }
        }


        /// <summary>
        /// selected work mode
        /// </summary>
        public FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightWorkModes SelectedWorkMode { get; set; }

        /// <summary>
        /// page action type
        /// </summary>
        public FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightActionTypes PageActionType { get; set; }


        /// <summary>
        /// Level Min
        /// </summary>
        public int LevelMin { get; set; }

        /// <summary>
        /// level max
        /// </summary>
        public int LevelMax { get; set; }

        /// <summary>
        /// min colour
        /// </summary>
        public int ColourMin { get; set; }

        /// <summary>
        /// max colour
        /// </summary>
        public int ColourMax { get; set; }

        /// <summary>
        /// LowestTcUser
        /// </summary>
        public int ColourValidMin { get; set; }

        /// <summary>
        /// HighestTcUser
        /// </summary>
        public int ColourValidMax { get; set; }

        /// <summary>
        /// show or hide apply button
        /// </summary>
        public bool ShowApplyCommand { get; set; }

        /// <summary>
        /// _rinsingAdjustmentLevel backs RisingAdjustmentLevel and _risingAdjustmentColour backs
        /// RisingAdjustmentColour; because each setter clears the other when it turns on, at most
        /// one of the two is ever true.
        /// </summary>
        private bool _rinsingAdjustmentLevel;
        private bool _risingAdjustmentColour;

        #endregion
        #region Rising Tab

        /// <summary>
        /// The setter stores any int; the LevelMin and LevelMax bounds loaded by
        /// PopulateDinamicOptOpt are not applied here.
        /// </summary>
        private int _risingLevel;

        /// <summary>
        /// RisingLevel
        /// </summary>
        public int RisingLevel
        {
            get { return this._risingLevel; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;
                if (this._risingLevel != value)
                {
                    this._risingLevel = value;
                    this.OnPropertyChanged("RisingLevel");
                }
            }
        }

        /// <summary>
        /// Stored as given; ColourMin, ColourMax and the ColourValidMin/ColourValidMax window are
        /// kept alongside it but are not checked by this setter.
        /// </summary>
        private int _risingColour;

        /// <summary>
        /// RisingColour
        /// </summary>
        public int RisingColour
        {
            get { return this._risingColour; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;
                if (this._risingColour != value)
                {
                    this._risingColour = value;
                    this.OnPropertyChanged("RisingColour");
                }
            }
        }

        /// <summary>
        /// Rising option set choice, passed unchanged into the data built by
        /// GetSmartLightActionDataIsRising.
        /// </summary>
        private SmartLightOptionSet _risingOption;

        /// <summary>
        /// RisingOption
        /// </summary>
        public SmartLightOptionSet RisingOption
        {
            get { return this._risingOption; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._risingOption != value)
                {
                    this._risingOption = value;
                    this.OnPropertyChanged("RisingOption");
                }
            }
        }

        /// <summary>
        /// Rising enable choice, passed as the fourth argument of the rising SmartLightActionData.
        /// </summary>
        private SmartLightEnableAutomationSet _risingEnable;

        /// <summary>
        /// Rising Enable
        /// </summary>
        public SmartLightEnableAutomationSet RisingEnable
        {
            get { return this._risingEnable; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._risingEnable != value)
                {
                    this._risingEnable = value;
                    this.OnPropertyChanged("RisingEnable");
                }
            }
        }

        #endregion

        #region Falling Tab

        /// <summary>
        /// The falling values mirror the rising ones with the same IsReadOnly and equality rules,
        /// and they feed GetSmartLightActionDataIsFalling.
        /// </summary>
        private int _fallingLevel;
        /// <summary>
        /// FallingLevel
        /// </summary>
        public int FallingLevel
        {
            get { return this._fallingLevel; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;
                if (this._fallingLevel != value)
                {
                    this._fallingLevel = value;
                    this.OnPropertyChanged("FallingLevel");
                }
            }
        }

        private int _fallingColour;

        /// <summary>
        /// FallingColour
        /// </summary>
        public int FallingColour
        {
            get { return this._fallingColour; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;
                if (this._fallingColour != value)
                {
                    this._fallingColour = value;
                    this.OnPropertyChanged("FallingColour");
                }
            }
        }

        /// <summary>
        /// Falling option set choice, passed unchanged into the falling SmartLightActionData.
        /// </summary>
        private SmartLightOptionSet _fallingOption;

        /// <summary>
        /// FallingOption
        /// </summary>
        public SmartLightOptionSet FallingOption
        {
            get { return this._fallingOption; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._fallingOption != value)
                {
                    this._fallingOption = value;
                    this.OnPropertyChanged("FallingOption");
                }
            }
        }

        /// <summary>
        /// Falling enable choice, passed as the fourth argument of the falling
        /// SmartLightActionData.
        /// </summary>
        private SmartLightEnableAutomationSet _fallingEnable;

        /// <summary>
        /// Falling Enable
        /// </summary>
        public SmartLightEnableAutomationSet FallingEnable
        {
            get { return this._fallingEnable; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._fallingEnable != value)
                {
                    this._fallingEnable = value;
                    this.OnPropertyChanged("FallingEnable");
                }
            }
        }

        #endregion

        #region Adjustment

        /// <summary>
        /// Selected scene for the rising adjustment; the setter accepts any enum value, not only
        /// the keys listed in AvailableAdjustmentScenarios.
        /// </summary>
        private SmartLightAdjustmentScenes _risingAdjustmentScenarios;

        /// <summary>
        /// Rising adjustment scenario
        /// </summary>
        public SmartLightAdjustmentScenes RisingAdjustmentScenarios
        {
            get { return this._risingAdjustmentScenarios; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._risingAdjustmentScenarios != value)
                {
                    this._risingAdjustmentScenarios = value;
                    this.OnPropertyChanged("RisingAdjustmentScenarios");
                }
            }
        }

        /// <summary>
        /// Selected adjustment mode; like the scene, it is not checked against
        /// AvailableAdjustmentModes.
        /// </summary>
        private SmartLightAdjustmentModes _risingAdjustmentModes;

        /// <summary>
        /// Rising adjustment mode
        /// </summary>
        public SmartLightAdjustmentModes RisingAdjustmentModes
        {
            get { return this._risingAdjustmentModes; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._risingAdjustmentModes != value)
                {
                    this._risingAdjustmentModes = value;
                    this.OnPropertyChanged("RisingAdjustmentModes");
                }
            }
        }

        /// <summary>
        /// Rising Adjustment Level 
        /// </summary>
        public bool RisingAdjustmentLevel
        {
            get { return this._rinsingAdjustmentLevel; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._rinsingAdjustmentLevel != value)
                {
                    this._rinsingAdjustmentLevel = value;

                    // Turning level on clears colour through its setter. Example, with colour true
                    // and level set true: the level field becomes true, the colour setter stores
                    // false, notifies and updates; then level notifies and UpdateRisingAdjustment
                    // runs again, leaving the scenario group shown. The recursion stops because
                    // the colour setter only calls back when it turns on.
                    if (this._rinsingAdjustmentLevel)
                        this.RisingAdjustmentColour = false;

                    this.OnPropertyChanged("RisingAdjustmentLevel");
                    this.UpdateRisingAdjustment();
                }
            }
        }

        /// <summary>
        /// Rising Adjustment Colour
        /// </summary>
        public bool RisingAdjustmentColour
        {
            get { return this._risingAdjustmentColour; }
            set
            {
                //do not model parameters from view
                if (this.IsReadOnly)
                    return;

                if (this._risingAdjustmentColour != value)
                {
                    this._risingAdjustmentColour = value;

                    // Mirror of the level rule: turning colour on clears level through its setter,
                    // and since that inner call only sets false it does not call back into this
                    // setter.
                    if (this._risingAdjustmentColour)
                        this.RisingAdjustmentLevel = false;

                    this.OnPropertyChanged("RisingAdjustmentColour");
                    this.UpdateRisingAdjustment();
                }
            }
        }

        /// <summary>
        /// Keeps the two visibility flags opposite: the scenario group is shown when level or
        /// colour adjustment is on, and the detail view is shown otherwise. It is called by both
        /// adjustment setters and by the constructors.
        /// </summary>
        private void UpdateRisingAdjustment()
        {
            if (this.RisingAdjustmentLevel || this.RisingAdjustmentColour)
            {
                this.RisingAdjustmentScenarioVisibility = true;
                this.RisingSmartLightActionDetailViewVisibility = false;
            }
            else
            {
                this.RisingAdjustmentScenarioVisibility = false;
                this.RisingSmartLightActionDetailViewVisibility = true;
            }
        }

        private bool _risingAdjustmentScenarioVisibility;

        /// <summary>
        /// Rising Adjustment Scenario Visibility
        /// If true indicates that the Adjustment group is currently visible 
        /// </summary>
        public bool RisingAdjustmentScenarioVisibility
        {
            get { return this._risingAdjustmentScenarioVisibility; }
            // This setter is private and is assigned only in UpdateRisingAdjustment, so it has no
            // IsReadOnly guard and changes only through the adjustment flags.
            private set
            {
                if (this._risingAdjustmentScenarioVisibility != value)
                {
                    this._risingAdjustmentScenarioVisibility = value;
                    this.OnPropertyChanged("RisingAdjustmentScenarioVisibility");
                }
            }
        }

        private bool _risingSmartLightActionDetailViewVisibility;

        /// <summary>
        /// RisingSmartLightActionDetailViewVisibility
        /// If true indicates that the SmartLightActionDetailView is visible
        /// </summary>
        public bool RisingSmartLightActionDetailViewVisibility
        {
            get { return this._risingSmartLightActionDetailViewVisibility; }
            // Also assigned only by UpdateRisingAdjustment, so it is always the inverse of
            // RisingAdjustmentScenarioVisibility.
            private set
            {
                if (this._risingSmartLightActionDetailViewVisibility != value)
                {
                    this._risingSmartLightActionDetailViewVisibility = value;
                    this.OnPropertyChanged("RisingSmartLightActionDetailViewVisibility");
                }
            }
        }

        #endregion

        #region Option Object model

        /// <summary>
        /// Reset option
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// Get As Tag
        /// </summary>
        /// <returns></returns>
        public override string GetAsTag()
        {
            return String.Empty;
        }

        /// <summary>
        /// GetSmartLightActionDataIsRising
        /// </summary>
        /// <returns></returns>
        public SmartLightActionData GetSmartLightActionDataIsRising()
        {
            // An inactive rising case yields null, so callers must check for it. An active one
            // passes the four rising values and the default SmartLightActionTypes value; for
            // example, IsRising true with RisingLevel 40 and RisingColour 3000 gives
            // SmartLightActionData(40, 3000, RisingOption, RisingEnable, default).
            if (!this.IsRising)
                return null;
            return new SmartLightActionData(this.RisingLevel, this.RisingColour, this.RisingOption, this.RisingEnable, default(SmartLightActionTypes));
        }


        /// <summary>
        /// GetSmartLightActionDataIsFalling
        /// </summary>
        /// <returns></returns>
        public SmartLightActionData GetSmartLightActionDataIsFalling()
        {
            // Same shape as the rising version: it gives null when IsFalling is false, and
            // otherwise passes the four falling values with the default action type.
            if (!this.IsFalling)
                return null;

            return new SmartLightActionData(this.FallingLevel, this.FallingColour, this.FallingOption, this.FallingEnable, default(SmartLightActionTypes));
        }

        #endregion Option Object model
    }
}
