/*
 * Holds the editable state of a smart light action for binding: a level, a colour value, an option
 * set and an enable-automation set, each with a caption, a current value, a range or mask and a
 * visibility flag. The constructor seeds all of these with defaults and with the Keys constants as
 * captions. Changing WorkMode or ActionType asks FnSmartLightOptionHelper.GetActionInfos for a
 * configuration and copies its visibility flags, ranges and masks into the properties. Derived
 * strings such as the value labels and tooltips are computed on read, so every setter that feeds
 * one also raises change notifications for it. IsEditEnabledWithScenery joins IsEditEnabled with
 * IsNotScenery, which every level change recomputes.
 */
using Keys = FENTATIA.Localization.Keys;
namespace FENTATIA.UI.Controls.SmartLightActionV1
{
    using System.Windows;
    using System.Windows.Input;

    using Localization;

    using ObjectModel.Extensions;
    using ObjectModel.OptionModels.Functions.FnSmartLight;

    /// <summary>
    /// Defines the <see cref="UcSmartLightActionV1ViewModel" />.
    /// </summary>
    public class UcSmartLightActionV1ViewModel : BaseViewModel
    {
        /// <summary>
        /// Defines the resetCommand.
        /// </summary>
        private ICommand resetCommand;

        /// <summary>
        /// Defines the levelLabel.
        /// </summary>
        private string levelLabel;

        /// <summary>
        /// Defines the _levelCurrentValue.
        /// </summary>
        private int _levelCurrentValue;

        /// <summary>
        /// Defines the levelMin.
        /// </summary>
        private int levelMin;

        /// <summary>
        /// Defines the levelMax.
        /// </summary>
        private int levelMax;

        /// <summary>
        /// Defines the levelIsVisibile.
        /// </summary>
        private bool levelIsVisibile;

        /// <summary>
        /// Defines the levelValueLabelGenerator.
        /// </summary>
        private ILevelValueLabelGenerator levelValueLabelGenerator;

        /// <summary>
        /// Defines the colourLabel.
        /// </summary>
        private string colourLabel;

        /// <summary>
        /// Defines the colourValueLabelGenerator.
        /// </summary>
        private IColourValueLabelGenerator colourValueLabelGenerator;

        /// <summary>
        /// Defines the colourCurrentValue.
        /// </summary>
        private int colourCurrentValue;

        /// <summary>
        /// Defines the colourMin.
        /// </summary>
        private int colourMin;

        /// <summary>
        /// Defines the colourValidMin.
        /// </summary>
        private int colourValidMin;

        /// <summary>
        /// Defines the colourMax.
        /// </summary>
        private int colourMax;

        /// <summary>
        /// Defines the colourValidMax.
        /// </summary>
        private int colourValidMax;

        /// <summary>
        /// Defines the colourIsVisibile.
        /// </summary>
        private bool colourIsVisibile;

        /// <summary>
        /// Defines the optionSetLabel.
        /// </summary>
        private string optionSetLabel;

        /// <summary>
        /// Defines the _optionSetSelected.
        /// </summary>
        private SmartLightOptionSet _optionSetSelected;

        /// <summary>
        /// Defines the optionSetMask.
        /// </summary>
        private SmartLightOptionSet optionSetMask;

        /// <summary>
        /// Defines the optionSetIsVisibile.
        /// </summary>
        private bool optionSetIsVisibile;

        /// <summary>
        /// Defines the enableAutomationSetLabel.
        /// </summary>
        private string enableAutomationSetLabel;

        /// <summary>
        /// Defines the _enableAutomationSetSelected.
        /// </summary>
        private SmartLightEnableAutomationSet _enableAutomationSetSelected;

        /// <summary>
        /// Defines the enableAutomationSetMask.
        /// </summary>
        private SmartLightEnableAutomationSet enableAutomationSetMask;

        /// <summary>
        /// Defines the enableAutomationSetIsVisibile.
        /// </summary>
        private bool enableAutomationSetIsVisibile;

        /// <summary>
        /// Defines the _workMode.
        /// </summary>
        private SmartLightWorkModes _workMode;

        /// <summary>
        /// Defines the _actionType.
        /// </summary>
        private SmartLightActionTypes _actionType;

        /// <summary>
        /// Defines the showAsPanel.
        /// </summary>
        private Visibility showAsPanel;

        /// <summary>
        /// Defines the parameterId.
        /// </summary>
        private int parameterId;

        /// <summary>
        /// Defines the isNotScenery.
        /// </summary>
        private bool isNotScenery;

        /// <summary>
        /// Defines the isEditEnabled.
        /// </summary>
        private bool isEditEnabled;

        /// <summary>
        /// Defines the toolTipTitle.
        /// </summary>
        private string toolTipTitle;

        /// <summary>
        /// Defines the toolTipLevelCaption.
        /// </summary>
        private string toolTipLevelCaption;

        /// <summary>
        /// Defines the toolTipColourCaption.
        /// </summary>
        private string toolTipColourCaption;

        /// <summary>
        /// Defines the toolTipOptionSetCaption.
        /// </summary>
        private string toolTipOptionSetCaption;

        /// <summary>
        /// Defines the toolTipEnableAutomationSetCaption.
        /// </summary>
        private string toolTipEnableAutomationSetCaption;

        /// <summary>
        /// Initializes a new instance of the <see cref="UcSmartLightActionV1ViewModel" /> class.
        /// </summary>
        public UcSmartLightActionV1ViewModel()
        {
            // Both flags start true, so IsEditEnabledWithScenery starts true. The later
            // LevelCurrentValue assignment recomputes IsNotScenery, and with -1 (below 2) it stays
            // true.
            this.IsNotScenery = true;
            this.IsEditEnabled = true;
            // One DefaultLevelValueLabelGenerator instance serves as both the level and the colour
            // generator, so that type implements both interfaces. Assigning the generators before
            // the current values means any label read during the later setters uses a generator
            // instead of returning "...".
            var defaultLabel = new DefaultLevelValueLabelGenerator();
            this.LevelValueLabelGenerator = defaultLabel;
            this.ColourValueLabelGenerator = defaultLabel;

            // The level range defaults to -1 through 5018, and the current value defaults to -1.
            // The backing field starts at 0, so assigning -1 does run the LevelCurrentValue setter
            // and its notifications.
            this.LevelLabel = Keys.Function.Light.SmartLight.Action.Level;
            this.LevelMin = -1;
            this.LevelMax = 5018;
            this.LevelCurrentValue = -1;
            this.LevelIsVisibile = true;

            // Colour keeps two ranges. ColourMin and ColourMax (-1 to 65534) are the bounds that
            // UpdateVisibilityAndItemAvailability later overwrites. ColourValidMin and
            // ColourValidMax (1 to 65534) are what ColourCurrentValueLabel hands to the generator.
            // The starting value -1 lies below the valid minimum.
            this.ColourLabel = Keys.Function.Light.SmartLight.Action.Colour;
            this.ColourMin = -1;
            this.ColourMax = 65534;
            this.ColourValidMin = 1;
            this.ColourValidMax = 65534;
            this.ColourCurrentValue = -1;
            this.ColourIsVisibile = true;

            // Both sets start at their retain value, with the FullSet mask and visible. The masks
            // are replaced once UpdateVisibilityAndItemAvailability runs.
            this.OptionSetLabel = Keys.Function.Light.SmartLight.Action.Option;
            this.OptionSetSelected = SmartLightOptionSet.RetainCurrentSettings;
            this.OptionSetMask = SmartLightOptionSet.FullSet;
            this.OptionSetIsVisibile = true;

            this.EnableAutomationSetLabel = Keys.Function.Light.SmartLight.Action.Enable;
            this.EnableAutomationSetSelected = SmartLightEnableAutomationSet.RetainCurrent;
            this.EnableAutomationSetMask = SmartLightEnableAutomationSet.FullSet;
            this.EnableAutomationSetIsVisibile = true;

            // WorkMode and ActionType are not assigned here, so
            // UpdateVisibilityAndItemAvailability does not run during construction. The level,
            // colour and mask defaults above stay until one of those two properties is set to a
            // value different from its field default.
            this.ParameterId = -1;

            // ResetCommand is created with this view model. The property's setter skips
            // notification if the same command object is assigned again.
            this.ResetCommand = new ResetCommand(this);

            // The tooltip captions reuse the same Keys constants as the visible captions, with a
            // separate key for the title.
            this.ToolTipTitle = Keys.Function.Light.SmartLight.Action.ToolTipTitle;
            this.ToolTipLevelCaption = Keys.Function.Light.SmartLight.Action.Level;
            this.ToolTipColourCaption = Keys.Function.Light.SmartLight.Action.Colour;
            this.ToolTipOptionSetCaption = Keys.Function.Light.SmartLight.Action.Option;
            this.ToolTipEnableAutomationSetCaption = Keys.Function.Light.SmartLight.Action.Enable;
        }

        /// <summary>
        /// Gets or sets the ResetCommand.
        /// </summary>
        public ICommand ResetCommand
        {
            get { return this.resetCommand; }
            set
            {
                // Equals is object equality, so reassigning the same command instance raises
                // nothing.
                if (Equals(this.resetCommand, value))
                {
                    return;
                }

                this.resetCommand = value;
                this.OnPropertyChanged(nameof(this.ResetCommand));
            }
        }

        /// <summary>
        /// Gets or sets the LevelLabel.
        /// </summary>
        public string LevelLabel
        {
            get { return this.levelLabel; }
            set
            {
                // The static string.Equals with ordinal comparison also handles null on either
                // side, so assigning null to a null caption is a no-op.
                if (string.Equals(this.levelLabel, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.levelLabel = value;
                this.OnPropertyChanged(nameof(this.LevelLabel));
            }
        }

        /// <summary>
        /// Gets or sets the LevelCurrentValue.
        /// </summary>
        public int LevelCurrentValue
        {
            get { return this._levelCurrentValue; }
            set
            {
                // Dependents are notified first, because the value label and the tooltip text both
                // read LevelCurrentValue. IsNotScenery is then recomputed before the property's
                // own notification.
                if (this._levelCurrentValue != value)
                {
                    this._levelCurrentValue = value;

                    this.OnPropertyChanged(nameof(this.LevelCurrentValueLabel));
                    this.OnPropertyChanged(nameof(this.ToolTipLevelCurrentValue));

                    // IsNotScenery is false only for levels 2 through 5 inclusive. Example: 3
                    // gives (3 < 2) false and (3 > 5) false, so IsNotScenery becomes false and
                    // IsEditEnabledWithScenery turns false. A value of 6 or -1 gives true.
                    this.IsNotScenery = (this._levelCurrentValue < 2) || (this._levelCurrentValue > 5);

                    this.OnPropertyChanged(nameof(this.LevelCurrentValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the LevelMin.
        /// </summary>
        public int LevelMin
        {
            get { return this.levelMin; }
            set
            {
                // The setter only stores and notifies; it does not clamp LevelCurrentValue. After
                // a range change the current value can therefore lie outside LevelMin..LevelMax.
                if (this.levelMin == value)
                {
                    return;
                }

                this.levelMin = value;
                this.OnPropertyChanged(nameof(this.LevelMin));
            }
        }

        /// <summary>
        /// Gets or sets the LevelMax.
        /// </summary>
        public int LevelMax
        {
            get { return this.levelMax; }
            set
            {
                if (this.levelMax == value)
                {
                    return;
                }

                this.levelMax = value;
                this.OnPropertyChanged(nameof(this.LevelMax));
            }
        }

        /// <summary>
        /// Gets the LevelCurrentValueLabel.
        /// </summary>
        public string LevelCurrentValueLabel
        {
            get
            {
                // Returns "..." while no generator is set. Otherwise the generator receives
                // WorkMode, ActionType and LevelCurrentValue, which is why the setters of all
                // three raise LevelCurrentValueLabel.
                return (this.LevelValueLabelGenerator == null) ? "..." : this.LevelValueLabelGenerator.GetLevelLabel(this.WorkMode, this.ActionType, this.LevelCurrentValue);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether LevelIsVisibile.
        /// </summary>
        public bool LevelIsVisibile
        {
            get { return this.levelIsVisibile; }
            set
            {
                if (this.levelIsVisibile == value)
                {
                    return;
                }

                this.levelIsVisibile = value;
                this.OnPropertyChanged(nameof(this.LevelIsVisibile));
            }
        }

        /// <summary>
        /// Gets or sets the LevelValueLabelGenerator.
        /// </summary>
        private ILevelValueLabelGenerator LevelValueLabelGenerator
        {
            get { return this.levelValueLabelGenerator; }
            set
            {
                // The property is private and only the constructor assigns it, so the generator is
                // fixed once the instance is built.
                if (Equals(this.levelValueLabelGenerator, value))
                {
                    return;
                }

                this.levelValueLabelGenerator = value;

                // Both the level label and its tooltip are computed from the generator, so
                // replacing it refreshes them before the property's own notification.
                this.OnPropertyChanged(nameof(this.LevelCurrentValueLabel));
                this.OnPropertyChanged(nameof(this.ToolTipLevelCurrentValue));

                this.OnPropertyChanged(nameof(this.LevelValueLabelGenerator));
            }
        }

        /// <summary>
        /// Gets or sets the ColourLabel.
        /// </summary>
        public string ColourLabel
        {
            get { return this.colourLabel; }
            set
            {
                if (string.Equals(this.colourLabel, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.colourLabel = value;
                this.OnPropertyChanged(nameof(this.ColourLabel));
            }
        }

        /// <summary>
        /// Gets the ColourCurrentValueLabel.
        /// </summary>
        public string ColourCurrentValueLabel
        {
            get
            {
                // Returns "..." while no generator is set. Otherwise the generator receives
                // ColourValidMin and ColourValidMax as both its first and its second pair of
                // arguments, followed by the current value. ColourMin and ColourMax are not
                // passed, so their setters do not raise this label.
                return (this.ColourValueLabelGenerator == null) ? "..." : this.ColourValueLabelGenerator.GetColourLabel(this.ColourValidMin, this.ColourValidMax, this.ColourValidMin, this.ColourValidMax, this.ColourCurrentValue);
            }
        }

        /// <summary>
        /// Gets or sets the ColourValueLabelGenerator.
        /// </summary>
        private IColourValueLabelGenerator ColourValueLabelGenerator
        {
            get { return this.colourValueLabelGenerator; }
            set
            {
                // As with the level generator, only the constructor assigns this private property.
                if (Equals(this.colourValueLabelGenerator, value))
                {
                    return;
                }

                this.colourValueLabelGenerator = value;
                this.OnPropertyChanged(nameof(this.ColourCurrentValueLabel));
                this.OnPropertyChanged(nameof(this.ToolTipColourCurrentValue));

                this.OnPropertyChanged(nameof(this.ColourValueLabelGenerator));
            }
        }

        /// <summary>
        /// Gets or sets Current Colour Temperature.
        /// </summary>
        public int ColourCurrentValue
        {
            get { return this.colourCurrentValue; }
            set
            {
                // The colour label and its tooltip are raised before the property's own
                // notification, since both are built from this value.
                if (this.colourCurrentValue == value)
                {
                    return;
                }

                this.colourCurrentValue = value;
                this.OnPropertyChanged(nameof(this.ColourCurrentValueLabel));
                this.OnPropertyChanged(nameof(this.ToolTipColourCurrentValue));
                this.OnPropertyChanged(nameof(this.ColourCurrentValue));
            }
        }

        /// <summary>
        /// Gets or sets the ColourMin.
        /// </summary>
        public int ColourMin
        {
            get { return this.colourMin; }
            set
            {
                // ColourMin feeds no derived property, so only its own notification is raised.
                // UpdateVisibilityAndItemAvailability sets it from the action configuration.
                if (this.colourMin == value)
                {
                    return;
                }

                this.colourMin = value;
                this.OnPropertyChanged(nameof(this.ColourMin));
            }
        }

        /// <summary>
        /// Gets or sets the ColourValidMin.
        /// </summary>
        public int ColourValidMin
        {
            get { return this.colourValidMin; }
            set
            {
                // The valid bounds are inputs to ColourCurrentValueLabel, so changing either one
                // refreshes the label and the colour tooltip. UpdateVisibilityAndItemAvailability
                // does not set them, so they keep 1 and 65534 from the constructor unless assigned
                // through these setters.
                if (this.colourValidMin == value)
                {
                    return;
                }

                this.colourValidMin = value;

                this.OnPropertyChanged(nameof(this.ColourCurrentValueLabel));
                this.OnPropertyChanged(nameof(this.ToolTipColourCurrentValue));

                this.OnPropertyChanged(nameof(this.ColourValidMin));
            }
        }

        /// <summary>
        /// Gets or sets the ColourMax.
        /// </summary>
        public int ColourMax
        {
            get { return this.colourMax; }
            set
            {
                // Like ColourMin, this bound only notifies itself and does not limit
                // ColourCurrentValue.
                if (this.colourMax == value)
                {
                    return;
                }

                this.colourMax = value;
                this.OnPropertyChanged(nameof(this.ColourMax));
            }
        }

        /// <summary>
        /// Gets or sets the ColourValidMax.
        /// </summary>
        public int ColourValidMax
        {
            get { return this.colourValidMax; }
            set
            {
                if (this.colourValidMax == value)
                {
                    return;
                }

                this.colourValidMax = value;

                this.OnPropertyChanged(nameof(this.ColourCurrentValueLabel));
                this.OnPropertyChanged(nameof(this.ToolTipColourCurrentValue));

                this.OnPropertyChanged(nameof(this.ColourValidMax));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ColourIsVisibile.
        /// </summary>
        public bool ColourIsVisibile
        {
            get { return this.colourIsVisibile; }
            set
            {
                if (this.colourIsVisibile == value)
                {
                    return;
                }

                this.colourIsVisibile = value;
                this.OnPropertyChanged(nameof(this.ColourIsVisibile));
            }
        }

        /// <summary>
        /// Gets or sets the OptionSetLabel.
        /// </summary>
        public string OptionSetLabel
        {
            get { return this.optionSetLabel; }
            set
            {
                if (string.Equals(this.optionSetLabel, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.optionSetLabel = value;
                this.OnPropertyChanged(nameof(this.OptionSetLabel));
            }
        }

        /// <summary>
        /// Gets or sets the OptionSetSelected.
        /// </summary>
        public SmartLightOptionSet OptionSetSelected
        {
            get
            {
                return this._optionSetSelected;
            }

            set
            {
                // The selected set is not checked against OptionSetMask here. The setter only
                // refreshes the option tooltip text and its own binding.
                if (this._optionSetSelected != value)
                {
                    this._optionSetSelected = value;
                    this.OnPropertyChanged(nameof(this.ToolTipOptionSetCurrentValue));

                    this.OnPropertyChanged(nameof(this.OptionSetSelected));
                }
            }
        }

        /// <summary>
        /// Gets or sets the actually Option Mask.
        /// </summary>
        public SmartLightOptionSet OptionSetMask
        {
            get { return this.optionSetMask; }
            set
            {
                // The mask is only stored; OptionSetSelected is left as it is when the mask
                // changes.
                if (this.optionSetMask == value)
                {
                    return;
                }

                this.optionSetMask = value;
                this.OnPropertyChanged(nameof(this.OptionSetMask));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether OptionSetIsVisibile.
        /// </summary>
        public bool OptionSetIsVisibile
        {
            get { return this.optionSetIsVisibile; }
            set
            {
                if (this.optionSetIsVisibile == value)
                {
                    return;
                }

                this.optionSetIsVisibile = value;
                this.OnPropertyChanged(nameof(this.OptionSetIsVisibile));
            }
        }

        /// <summary>
        /// Gets or sets the EnableAutomationSetLabel.
        /// </summary>
        public string EnableAutomationSetLabel
        {
            get { return this.enableAutomationSetLabel; }
            set
            {
                if (string.Equals(this.enableAutomationSetLabel, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.enableAutomationSetLabel = value;
                this.OnPropertyChanged(nameof(this.EnableAutomationSetLabel));
            }
        }

        /// <summary>
        /// Gets or sets the EnableAutomationSetSelected.
        /// </summary>
        public SmartLightEnableAutomationSet EnableAutomationSetSelected
        {
            get
            {
                return this._enableAutomationSetSelected;
            }

            set
            {
                // As with OptionSetSelected, there is no check against EnableAutomationSetMask.
                // Only the tooltip text and this property are notified.
                if (this._enableAutomationSetSelected != value)
                {
                    this._enableAutomationSetSelected = value;
                    this.OnPropertyChanged(nameof(this.ToolTipEnableAutomationSetCurrentValue));

                    this.OnPropertyChanged(nameof(this.EnableAutomationSetSelected));
                }
            }
        }

        /// <summary>
        /// Gets or sets the actually EnableAutomation Mask.
        /// </summary>
        public SmartLightEnableAutomationSet EnableAutomationSetMask
        {
            get { return this.enableAutomationSetMask; }
            set
            {
                if (this.enableAutomationSetMask == value)
                {
                    return;
                }

                this.enableAutomationSetMask = value;
                this.OnPropertyChanged(nameof(this.EnableAutomationSetMask));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether EnableAutomationSetIsVisibile.
        /// </summary>
        public bool EnableAutomationSetIsVisibile
        {
            get { return this.enableAutomationSetIsVisibile; }
            set
            {
                if (this.enableAutomationSetIsVisibile == value)
                {
                    return;
                }

                this.enableAutomationSetIsVisibile = value;
                this.OnPropertyChanged(nameof(this.EnableAutomationSetIsVisibile));
            }
        }

        /// <summary>
        /// Gets or sets WorkMode.
        /// </summary>
        public SmartLightWorkModes WorkMode
        {
            get { return this._workMode; }
            set
            {
                // Setting the same mode returns early and does not re-read the configuration. The
                // field is assigned before anything else, so the label getters and
                // UpdateVisibilityAndItemAvailability see the new mode.
                if (this._workMode == value)
                {
                    return;
                }

                this._workMode = value;

                // The level label depends on the work mode, so both level texts are refreshed. The
                // colour texts do not use it and are not raised.
                this.OnPropertyChanged(nameof(this.LevelCurrentValueLabel));
                this.OnPropertyChanged(nameof(this.ToolTipLevelCurrentValue));

                this.OnPropertyChanged(nameof(this.WorkMode));
                // This runs after the property's own notification, so bindings on WorkMode update
                // before the visibility, range and mask properties change.
                this.UpdateVisibilityAndItemAvailability(this._workMode, this._actionType);
            }
        }

        /// <summary>
        /// Gets or sets ActionType.
        /// </summary>
        public SmartLightActionTypes ActionType
        {
            get { return this._actionType; }
            set
            {
                // This mirrors WorkMode: the new action type and the current work mode are passed
                // on together, so the copied configuration always matches the current pair.
                if (this._actionType == value)
                {
                    return;
                }

                this._actionType = value;

                // Only the level texts depend on the action type, so only they are raised here.
                this.OnPropertyChanged(nameof(this.LevelCurrentValueLabel));
                this.OnPropertyChanged(nameof(this.ToolTipLevelCurrentValue));

                this.OnPropertyChanged(nameof(this.ActionType));
                this.UpdateVisibilityAndItemAvailability(this._workMode, this._actionType);
            }
        }

        /// <summary>
        /// The UpdateVisibilityAndItemAvailability.
        /// </summary>
        /// <param name="workMode">The workMode<see cref="SmartLightWorkModes"/>.</param>
        /// <param name="actionType">The actionType<see cref="SmartLightActionTypes"/>.</param>
        private void UpdateVisibilityAndItemAvailability(SmartLightWorkModes workMode, SmartLightActionTypes actionType)
        {
            // The configuration for the (workMode, actionType) pair supplies visibility, ranges
            // and masks. Each target setter ignores unchanged values, so only real differences
            // raise notifications. Current values, selected sets and the valid colour range are
            // not touched here.
            SmartLightActionConfigurationInfo show = FnSmartLightOptionHelper.GetActionInfos(workMode, actionType);

            this.LevelIsVisibile = show.LevelIsVisibile;
            this.LevelMin = show.LevelMin;
            this.LevelMax = show.LevelMax;
            this.ColourIsVisibile = show.ColourIsVisibile;
            this.ColourMax = show.ColourMax;
            this.ColourMin = show.ColourMin;
            this.OptionSetIsVisibile = show.OptionSetIsVisibile;
            // The masks replace the constructor's FullSet, while OptionSetSelected and
            // EnableAutomationSetSelected keep whatever was chosen before.
            this.OptionSetMask = show.OptionSetMask;
            this.EnableAutomationSetIsVisibile = show.EnableAutomationSetIsVisibile;
            this.EnableAutomationSetMask = show.EnableAutomationSetMask;
        }

        /// <summary>
        /// Holds a WPF Visibility value that is only stored and notified; no other member of the
        /// class reads it.
        /// </summary>
        public Visibility ShowAsPanel
        {
            get { return this.showAsPanel; }
            set
            {
                if (this.showAsPanel == value)
                {
                    return;
                }

                this.showAsPanel = value;
                this.OnPropertyChanged(nameof(this.ShowAsPanel));
            }
        }

        /// <summary>
        /// Gets or sets the ParameterId.
        /// </summary>
        public int ParameterId
        {
            get { return this.parameterId; }
            set
            {
                // ParameterId has no dependents. Its constructor default is -1.
                if (this.parameterId == value)
                {
                    return;
                }

                this.parameterId = value;
                this.OnPropertyChanged(nameof(this.ParameterId));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Notify Scenery.
        /// </summary>
        public bool IsNotScenery
        {
            get { return this.isNotScenery; }
            set
            {
                // IsEditEnabledWithScenery is derived from this flag, so it is notified before the
                // flag itself.
                if (this.isNotScenery == value)
                {
                    return;
                }

                this.isNotScenery = value;
                this.OnPropertyChanged(nameof(this.IsEditEnabledWithScenery));
                this.OnPropertyChanged(nameof(IsNotScenery));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEditEnabled.
        /// </summary>
        public bool IsEditEnabled
        {
            get { return this.isEditEnabled; }
            set
            {
                // As with IsNotScenery, the combined flag is notified before this one.
                if (this.isEditEnabled == value)
                {
                    return;
                }

                this.isEditEnabled = value;
                this.OnPropertyChanged(nameof(this.IsEditEnabledWithScenery));
                this.OnPropertyChanged(nameof(this.IsEditEnabled));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsEditEnabledWithScenery.
        /// </summary>
        public bool IsEditEnabledWithScenery
        {
            get
            {
                // True only when editing is enabled and the level is outside 2 through 5.
                return this.IsEditEnabled && this.IsNotScenery;
            }

            set
            {
                // Nothing is stored here: a differing value only raises a change notification, and
                // the getter still returns the AND of the two flags. Example: IsEditEnabled true
                // and IsNotScenery false give false. Assigning true notifies, yet reading returns
                // false again.
                if (this.IsEditEnabledWithScenery == value)
                {
                    return;
                }

                this.OnPropertyChanged(nameof(this.IsEditEnabledWithScenery));
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipTitle.
        /// </summary>
        public string ToolTipTitle
        {
            get { return this.toolTipTitle; }
            set
            {
                if (string.Equals(this.toolTipTitle, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.toolTipTitle = value;
                this.OnPropertyChanged(nameof(this.ToolTipTitle));
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipLevelCaption.
        /// </summary>
        public string ToolTipLevelCaption
        {
            get { return this.toolTipLevelCaption; }
            set
            {
                if (string.Equals(this.toolTipLevelCaption, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.toolTipLevelCaption = value;
                this.OnPropertyChanged(nameof(this.ToolTipLevelCaption));
            }
        }

        /// <summary>
        /// Gets the ToolTipLevelCurrentValue.
        /// </summary>
        public string ToolTipLevelCurrentValue
        {
            get
            {
                // Shows the level number, a space, then its label. Example: with value -1 and no
                // generator this reads "-1 ...". It is notified wherever LevelCurrentValueLabel
                // is.
                return $"{this.LevelCurrentValue} {this.LevelCurrentValueLabel}";
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipColourCaption.
        /// </summary>
        public string ToolTipColourCaption
        {
            get { return this.toolTipColourCaption; }
            set
            {
                if (string.Equals(this.toolTipColourCaption, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.toolTipColourCaption = value;
                this.OnPropertyChanged(nameof(this.ToolTipColourCaption));
            }
        }

        /// <summary>
        /// Gets the ToolTipColourCurrentValue.
        /// </summary>
        public string ToolTipColourCurrentValue
        {
            get
            {
                // Uses the same format for colour: the raw value, a space, then
                // ColourCurrentValueLabel. Example: the constructor default gives "-1 " followed
                // by the generator's text for -1.
                return $"{this.ColourCurrentValue} {this.ColourCurrentValueLabel}";
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipOptionSetCaption.
        /// </summary>
        public string ToolTipOptionSetCaption
        {
            get { return this.toolTipOptionSetCaption; }
            set
            {
                if (string.Equals(this.toolTipOptionSetCaption, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.toolTipOptionSetCaption = value;
                this.OnPropertyChanged(nameof(this.ToolTipOptionSetCaption));
            }
        }

        /// <summary>
        /// Gets the ToolTipOptionSetCurrentValue.
        /// </summary>
        public string ToolTipOptionSetCurrentValue
        {
            get
            {
                // Built from OptionSetSelected through the LocalizeAsList extension, so only that
                // setter notifies it.
                return this.OptionSetSelected.LocalizeAsList();
            }
        }

        /// <summary>
        /// Gets or sets the ToolTipEnableAutomationSetCaption.
        /// </summary>
        public string ToolTipEnableAutomationSetCaption
        {
            get { return this.toolTipEnableAutomationSetCaption; }
            set
            {
                if (string.Equals(this.toolTipEnableAutomationSetCaption, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.toolTipEnableAutomationSetCaption = value;
                this.OnPropertyChanged(nameof(this.ToolTipEnableAutomationSetCaption));
            }
        }

        /// <summary>
        /// Gets the ToolTipEnableAutomationSetCurrentValue.
        /// </summary>
        public string ToolTipEnableAutomationSetCurrentValue
        {
            get
            {
                // Built the same way from the enable-automation set, and notified only by
                // EnableAutomationSetSelected.
                return this.EnableAutomationSetSelected.LocalizeAsList();
            }
        }
    }
}
