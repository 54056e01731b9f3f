/*
 * Backs a WPF smart-light action editor through INotifyPropertyChanged. Setters store level,
 * colour, option-set and enable-automation values and raise change notifications, including for
 * the computed labels and tooltips that read them. Work mode and action type drive
 * UpdateVisibilityAndItemAvailability, which fetches visibility flags, ranges and bit masks from
 * FnSmartLightOptionHelper.GetActionInfos and pushes them through the setters. Option and enable
 * selections are stored whole but read back only through those masks. Level and colour texts come
 * from label generators, and the level value also decides IsNotScenery, which together with
 * IsEditEnabled gives IsEditEnabledWithScenery.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

using static FENTATIA.ObjectModel.Extensions.LocalizationExtensions;

using ActionKeys = FENTATIA.Localization.Keys.Function.Light.SmartLight.Action;

namespace FENTATIA.UI.Controls.SmartLightAction
{
    /// <summary>
    /// Setters return early on equal values, so assigning the current value again raises nothing;
    /// computed properties have no field and are raised by the setters of what they read.
    /// </summary>
    public class UcSmartLightActionDetailViewModel : INotifyPropertyChanged
    {
        #region members

        /// <summary>
        /// The constructor writes these straight into the fields, bypassing the WorkMode and
        /// ActionType setters, and then calls UpdateVisibilityAndItemAvailability itself.
        /// </summary>
        public const SmartLightWorkModes DefaultWorkMode = SmartLightWorkModes.Punctual;
        public const SmartLightActionTypes DefaultActionType = SmartLightActionTypes.Level;

        private bool _isApplyButtonVisibile;
        private ICommand _resetCommand;

        private string _levelLabel;
        /// <summary>
        /// -1 after construction and after ResetCommand; every change also recomputes IsNotScenery.
        /// </summary>
        private int _levelCurrentValue;
        private int _levelMin;
        private int _levelMax;
        private bool _levelIsVisibile;

        /// <summary>
        /// Both generator fields start null; the constructor puts one shared
        /// DefaultLevelValueLabelGenerator into both, and while a generator is null its label
        /// property returns "...".
        /// </summary>
        private ILevelValueLabelGenerator _levelValueLabelGenerator = null;

        private string _colourLabel;
        private IColourValueLabelGenerator _colourValueLabelGenerator = null;
        private int _colourCurrentValue;
        private int _colourMin;
        /// <summary>
        /// The valid bounds (1 and 65534 after construction) feed the colour label, while
        /// _colourMin and _colourMax come from GetActionInfos and are raised only under their own
        /// names.
        /// </summary>
        private int _colourValidMin;
        private int _colourMax;
        private int _colourValidMax;
        private bool _colourIsVisibile;

        private string _optionSetLabel;
        /// <summary>
        /// Holds the last value written, including bits outside _optionSetMask; readers see it only
        /// after AND with the mask, which is 0 until GetActionInfos supplies one, so the selection
        /// reads as 0 before that.
        /// </summary>
        private SmartLightOptionSet _optionSetSelected;
        private SmartLightOptionSet _optionSetMask;
        private bool _optionSetIsVisibile;

        private string _enableAutomationSetLabel;
        /// <summary>
        /// Same stored-whole, read-through-mask arrangement as the option-set pair above.
        /// </summary>
        private SmartLightEnableAutomationSet _enableAutomationSetSelected;
        private SmartLightEnableAutomationSet _enableAutomationSetMask;
        private bool _enableAutomationSetIsVisibile;

        private SmartLightWorkModes _workMode;
        private SmartLightActionTypes _actionType;

        private string _expanderHeaderText;
        private bool _isExpanded;
        private bool _showWithinExpander;
        /// <summary>
        /// ShowWithinExpander keeps these two opposite; default(Visibility) is Visible, which is
        /// why the constructor sets ShowAsExpander to Collapsed explicitly.
        /// </summary>
        private Visibility _showAsExpander;
        private Visibility _showAsPanel;
        /// <summary>
        /// Both start false and the constructor switches both to true, so IsEditEnabledWithScenery
        /// starts true.
        /// </summary>
        private bool _isNotScenery = false;
        private bool _isEditEnabled = false;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no handler attached, as throughout the constructor, raising does nothing.
        /// </summary>
        private void OnPropertyChanged(string pName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(pName));
        }

        #endregion

        #region constructor

        /// <summary>
        /// Order matters: generators are installed before LevelCurrentValue and ColourCurrentValue
        /// so the first labels have a generator, and LevelCurrentValue = -1 differs from the field
        /// default 0, so its setter runs and sets IsNotScenery (-1 &lt; 2 gives true).
        /// </summary>
        public UcSmartLightActionDetailViewModel()
        {
            _workMode = DefaultWorkMode;
            _actionType = DefaultActionType;

            IsNotScenery = true;
            IsEditEnabled = true;

            // One instance fills both roles, so this type implements both
            // ILevelValueLabelGenerator and IColourValueLabelGenerator.
            DefaultLevelValueLabelGenerator DLGenerator = new DefaultLevelValueLabelGenerator();
            LevelValueLabelGenerator = DLGenerator;
            ColourValueLabelGenerator = DLGenerator;
            LevelLabel = ActionKeys.Level;
            LevelCurrentValue = -1;

            ColourLabel = ActionKeys.Colour;
            ColourValidMin = 1;
            // ushort.MaxValue - 1 = 65534 is the upper bound handed to the colour label generator.
            ColourValidMax = ushort.MaxValue - 1;
            ColourCurrentValue = -1;

            OptionSetLabel = ActionKeys.Option;
            // Goes into the raw field; with the mask still 0 here, OptionSetSelected reads back 0
            // whatever is stored.
            OptionSetSelected = SmartLightOptionSet.None;
            EnableAutomationSetLabel = ActionKeys.Enable;
            EnableAutomationSetSelected = SmartLightEnableAutomationSet.None;
            ParameterId = -1;
            IsApplyButtonVisibile = false;
            ResetCommand = new ResetCommand(this);
            // Both Visibility values are set before ShowWithinExpander = false, because that
            // setter exits early when its field is already false and would leave ShowAsExpander at
            // its default Visible.
            ShowAsExpander = Visibility.Collapsed;
            ShowAsPanel = Visibility.Visible;
            ShowWithinExpander = false;
            IsExpanded = false;

            ToolTipTitle = ActionKeys.ToolTipTitle;
            ToolTipLevelCaption = ActionKeys.Level;
            ToolTipColourCaption = ActionKeys.Colour;
            ToolTipOptionSetCaption = ActionKeys.Option;
            ToolTipEnableAutomationSetCaption = ActionKeys.Enable;

            // Needed because the mode and type fields were written directly above, so no setter
            // has fetched visibility, ranges or masks yet.
            UpdateVisibilityAndItemAvailability(_workMode, _actionType);
        }

        #endregion

        #region main props

        public bool IsApplyButtonVisibile
        {
            get
            {
                return _isApplyButtonVisibile;
            }
            set
            {
                if (_isApplyButtonVisibile == value) return;
                _isApplyButtonVisibile = value;
                OnPropertyChanged(nameof(IsApplyButtonVisibile));
            }
        }

        /// <summary>
        /// The constructor assigns a ResetCommand bound to this instance; object.Equals handles
        /// null on either side.
        /// </summary>
        public ICommand ResetCommand
        {
            get { return _resetCommand; }
            set
            {
                if (Equals(_resetCommand, value)) return;
                _resetCommand = value;
                OnPropertyChanged(nameof(ResetCommand));
            }
        }

        #endregion

        #region session

        #region level

        public string LevelLabel
        {
            get { return _levelLabel; }
            set
            {
                // Ordinal comparison is exact and culture-independent, and static string.Equals
                // accepts null on either side, so assigning null over null returns early.
                if (string.Equals(_levelLabel, value, StringComparison.Ordinal)) return;
                _levelLabel = value;
                OnPropertyChanged(nameof(LevelLabel));
            }
        }

        public int LevelCurrentValue
        {
            get { return _levelCurrentValue; }
            set
            {
                // The value is stored as given; LevelMin and LevelMax are published for the view
                // and are not applied here.
                if (this._levelCurrentValue != value)
                {
                    this._levelCurrentValue = value;

                    // Label and tooltip are raised first because both are computed from this value
                    // and keep no field of their own.
                    OnPropertyChanged(nameof(LevelCurrentValueLabel));
                    OnPropertyChanged(nameof(ToolTipLevelCurrentValue));

                    // Worked: 3 gives false (inside 2..5), 1, 6 and -1 give true; when the result
                    // flips, the IsNotScenery setter also raises IsEditEnabledWithScenery.
                    this.IsNotScenery = _levelCurrentValue < 2 || _levelCurrentValue > 5;

                    OnPropertyChanged(nameof(LevelCurrentValue));
                }
            }
        }

        public int LevelMin
        {
            get { return _levelMin; }
            set
            {
                // Set from GetActionInfos on each mode or type change; only its own name is raised
                // because neither label reads it.
                if (_levelMin == value) return;
                _levelMin = value;
                OnPropertyChanged(nameof(LevelMin));
            }
        }

        public int LevelMax
        {
            get { return _levelMax; }
            set
            {
                if (_levelMax == value) return;
                _levelMax = value;
                OnPropertyChanged(nameof(LevelMax));
            }
        }

        public string LevelCurrentValueLabel
        {
            // Needed a dedicated formatting method
            // See GetLevelLabel() body too
            get
            {
                // Passes mode, action type and value, which is why the WorkMode, ActionType,
                // LevelCurrentValue and generator setters all raise this name.
                if (LevelValueLabelGenerator != null)
                    return this.LevelValueLabelGenerator.GetLevelLabel(this.WorkMode, this.ActionType, this.LevelCurrentValue);
                else
                    return "...";
            }
        }

        public bool LevelIsVisibile
        {
            get { return _levelIsVisibile; }
            set
            {
                if (_levelIsVisibile == value) return;
                _levelIsVisibile = value;
                OnPropertyChanged(nameof(LevelIsVisibile));
            }
        }

        /// <summary>
        /// Used to let FA-specific object handle level value display
        /// Default is assigned by this object's ctor
        /// </summary>
        private ILevelValueLabelGenerator LevelValueLabelGenerator
        {
            get { return _levelValueLabelGenerator; }
            set
            {
                // A different generator can produce different text, so both texts it feeds are
                // raised again.
                if (Equals(this._levelValueLabelGenerator, value)) return;
                this._levelValueLabelGenerator = value;
                OnPropertyChanged(nameof(LevelCurrentValueLabel));
                OnPropertyChanged(nameof(ToolTipLevelCurrentValue));
                OnPropertyChanged(nameof(LevelValueLabelGenerator));
            }
        }

        #endregion

        #region colour

        public string ColourLabel
        {
            get { return _colourLabel; }
            set
            {
                if (string.Equals(_colourLabel, value, StringComparison.Ordinal)) return;
                _colourLabel = value;
                OnPropertyChanged(nameof(ColourLabel));
            }
        }

        public string ColourCurrentValueLabel
        {
            // Needed a dedicated formatting method
            // See GetColourLabel() body too
            get
            {
                // Built from ColourValidMin, ColourValidMax and ColourCurrentValue only, so
                // changes to ColourMin or ColourMax never raise this name.
                if (ColourValueLabelGenerator != null)
                    return this.ColourValueLabelGenerator.GetColourLabel(this.ColourValidMin, this.ColourValidMax, this.ColourValidMin, this.ColourValidMax, this.ColourCurrentValue);
                else
                    return "...";
            }
        }

        /// <summary>
        /// Used to let FA-specific object handle colour value display
        /// Default is assigned by this object's ctor
        /// </summary>
        private IColourValueLabelGenerator ColourValueLabelGenerator
        {
            get { return _colourValueLabelGenerator; }
            set
            {
                if (Equals(this._colourValueLabelGenerator, value)) return;
                this._colourValueLabelGenerator = value;
                OnPropertyChanged(nameof(ColourCurrentValueLabel));
                OnPropertyChanged(nameof(ToolTipColourCurrentValue));
                OnPropertyChanged(nameof(ColourValueLabelGenerator));
            }
        }

        public int ColourCurrentValue
        {
            get { return _colourCurrentValue; }
            set
            {
                // Stored without range check; -1 after construction and after a reset lies below
                // the valid minimum 1, and the generator decides how that is shown.
                if (_colourCurrentValue == value) return;

                _colourCurrentValue = value;
                OnPropertyChanged(nameof(ColourCurrentValueLabel));
                OnPropertyChanged(nameof(ToolTipColourCurrentValue));
                OnPropertyChanged(nameof(ColourCurrentValue));
            }
        }

        public int ColourMin
        {
            get { return _colourMin; }
            set
            {
                if (_colourMin == value) return;
                _colourMin = value;
                OnPropertyChanged(nameof(ColourMin));
            }
        }

        public int ColourValidMin
        {
            get { return _colourValidMin; }
            set
            {
                // Unlike ColourMin, a change here re-raises the label and tooltip because the
                // generator reads this bound.
                if (_colourValidMin == value) return;
                _colourValidMin = value;
                OnPropertyChanged(nameof(ColourCurrentValueLabel));
                OnPropertyChanged(nameof(ToolTipColourCurrentValue));
                OnPropertyChanged(nameof(ColourValidMin));
            }
        }

        public int ColourMax
        {
            get { return _colourMax; }
            set
            {
                if (_colourMax == value) return;
                _colourMax = value;
                OnPropertyChanged(nameof(ColourMax));
            }
        }

        public int ColourValidMax
        {
            get { return _colourValidMax; }
            set
            {
                if (_colourValidMax == value) return;
                _colourValidMax = value;
                OnPropertyChanged(nameof(ColourCurrentValueLabel));
                OnPropertyChanged(nameof(ToolTipColourCurrentValue));
                OnPropertyChanged(nameof(ColourValidMax));
            }
        }

        public bool ColourIsVisibile
        {
            get { return _colourIsVisibile; }
            set
            {
                if (_colourIsVisibile == value) return;
                _colourIsVisibile = value;
                OnPropertyChanged(nameof(ColourIsVisibile));
            }
        }

        #endregion

        #region option

        public string OptionSetLabel
        {
            get { return _optionSetLabel; }
            set
            {
                if (string.Equals(_optionSetLabel, value, StringComparison.Ordinal)) return;
                _optionSetLabel = value;
                OnPropertyChanged(nameof(OptionSetLabel));
            }
        }

        public SmartLightOptionSet OptionSetSelected
        {
            // Worked: stored bits 0b0110 with mask 0b0010 read as 0b0010; the 0b0100 bit stays in
            // the field and shows again if a later mask includes it.
            get { return _optionSetSelected & _optionSetMask; }
            set
            {
                // Using field rather than property
                if (_optionSetSelected == value) return;
                // Comparison and write use the raw field, so a value equal to the masked view but
                // not to the stored bits is still written and notified.
                this._optionSetSelected = value;
                OnPropertyChanged(nameof(ToolTipOptionSetCurrentValue));
                OnPropertyChanged(nameof(OptionSetSelected));
                // ExpanderHeaderText is a stored string; raising it here makes bindings re-read
                // whatever header text was last assigned.
                OnPropertyChanged(nameof(ExpanderHeaderText));
            }
        }

        public SmartLightOptionSet OptionSetMask
        {
            get { return _optionSetMask; }
            set
            {
                // A new mask changes what OptionSetSelected returns without touching its field, so
                // that name and its tooltip are raised as well.
                if (_optionSetMask == value) return;
                _optionSetMask = value;
                OnPropertyChanged(nameof(OptionSetSelected));
                OnPropertyChanged(nameof(ToolTipOptionSetCurrentValue));
                OnPropertyChanged(nameof(OptionSetMask));
            }
        }

        public bool OptionSetIsVisibile
        {
            get { return _optionSetIsVisibile; }
            set
            {
                if (_optionSetIsVisibile == value) return;
                _optionSetIsVisibile = value;
                OnPropertyChanged(nameof(OptionSetIsVisibile));
            }
        }


        #endregion

        #region enable

        public string EnableAutomationSetLabel
        {
            get { return _enableAutomationSetLabel; }
            set
            {
                if (string.Equals(_enableAutomationSetLabel, value, StringComparison.Ordinal)) return;
                _enableAutomationSetLabel = value;
                OnPropertyChanged(nameof(EnableAutomationSetLabel));
            }
        }

        public SmartLightEnableAutomationSet EnableAutomationSetSelected
        {
            // Masked exactly like OptionSetSelected, using EnableAutomationSetMask.
            get { return _enableAutomationSetSelected & _enableAutomationSetMask; }
            set
            {
                // Using field rather than property
                if (_enableAutomationSetSelected == value) return;
                this._enableAutomationSetSelected = value;
                OnPropertyChanged(nameof(ToolTipEnableAutomationSetCurrentValue));
                OnPropertyChanged(nameof(EnableAutomationSetSelected));
                OnPropertyChanged(nameof(ExpanderHeaderText));
            }
        }

        public SmartLightEnableAutomationSet EnableAutomationSetMask
        {
            get { return _enableAutomationSetMask; }
            set
            {
                if (_enableAutomationSetMask == value) return;
                _enableAutomationSetMask = value;
                // The masked selection and its tooltip change with the mask, so both are raised
                // besides the mask itself.
                OnPropertyChanged(nameof(EnableAutomationSetSelected));
                OnPropertyChanged(nameof(ToolTipEnableAutomationSetCurrentValue));
                OnPropertyChanged(nameof(EnableAutomationSetMask));
            }
        }

        public bool EnableAutomationSetIsVisibile
        {
            get { return _enableAutomationSetIsVisibile; }
            set
            {
                if (_enableAutomationSetIsVisibile == value) return;
                _enableAutomationSetIsVisibile = value;
                OnPropertyChanged(nameof(EnableAutomationSetIsVisibile));
            }
        }

        #endregion

        #region mode

        public SmartLightWorkModes WorkMode
        {
            get { return this._workMode; }
            set
            {
                if (this._workMode == value) return;
                this._workMode = value;
                // Level text depends on the mode, so it and its tooltip are raised; colour texts
                // do not depend on it.
                OnPropertyChanged(nameof(LevelCurrentValueLabel));
                OnPropertyChanged(nameof(ToolTipLevelCurrentValue));
                OnPropertyChanged(nameof(WorkMode));
                // Runs after the field is updated, re-deriving visibility, ranges and masks, which
                // may change what the masked selections return.
                this.UpdateVisibilityAndItemAvailability(this._workMode, this._actionType);
            }
        }

        public SmartLightActionTypes ActionType
        {
            get { return this._actionType; }
            set
            {
                // Mirrors WorkMode: the level label takes the action type as input, and visibility
                // and masks are re-derived afterwards.
                if (_actionType == value) return;
                _actionType = value;
                OnPropertyChanged(nameof(LevelCurrentValueLabel));
                OnPropertyChanged(nameof(ToolTipLevelCurrentValue));
                OnPropertyChanged(nameof(ActionType));
                this.UpdateVisibilityAndItemAvailability(this._workMode, this._actionType);
            }
        }


        #endregion

        #region changes visibility - available parameter / values

        /// <summary>
        /// Every assignment goes through a setter that ignores equal values, so only entries that
        /// really change raise notifications. Current level and colour values and stored selection
        /// bits are left as they are; only the new masks change what the selections read as.
        /// </summary>
        private void UpdateVisibilityAndItemAvailability(SmartLightWorkModes workMode, SmartLightActionTypes actionType)
        {
            // Called with the current mode and type; the result's fields are copied one by one
            // into the matching properties.
            var smartActionsConfigurationInfos =
                FnSmartLightOptionHelper.GetActionInfos(workMode, actionType);


            // Level
            this.LevelIsVisibile = smartActionsConfigurationInfos.LevelIsVisibile;

            this.LevelMin = smartActionsConfigurationInfos.LevelMin;
            this.LevelMax = smartActionsConfigurationInfos.LevelMax;

            this.ColourIsVisibile = smartActionsConfigurationInfos.ColourIsVisibile;
            this.ColourMax = smartActionsConfigurationInfos.ColourMax;
            this.ColourMin = smartActionsConfigurationInfos.ColourMin;

            // OptionSet Mask
            this.OptionSetIsVisibile = smartActionsConfigurationInfos.OptionSetIsVisibile;
            // A differing mask also raises OptionSetSelected and its tooltip through the mask
            // setter.
            this.OptionSetMask =
                smartActionsConfigurationInfos.OptionSetMask;

            this.EnableAutomationSetIsVisibile = smartActionsConfigurationInfos.EnableAutomationSetIsVisibile;
            this.EnableAutomationSetMask =
                smartActionsConfigurationInfos.EnableAutomationSetMask;
        }

        #endregion

        #region expander visibility

        public string ExpanderHeaderText
        {
            get { return _expanderHeaderText; }
            set
            {
                // The two selection setters also raise this name without changing the stored text.
                if (string.Equals(_expanderHeaderText, value, StringComparison.Ordinal)) return;
                _expanderHeaderText = value;
                OnPropertyChanged(nameof(ExpanderHeaderText));
            }
        }

        public bool IsExpanded
        {
            get { return this._isExpanded; }
            set
            {
                if (this._isExpanded == value) return;
                this._isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }


        public bool ShowWithinExpander
        {
            get { return _showWithinExpander; }
            set
            {
                // Keeps ShowAsExpander and ShowAsPanel opposite: true gives Visible/Collapsed,
                // false gives Collapsed/Visible; because of the early exit, the pair is rewritten
                // only on a real change.
                if (this._showWithinExpander != value)
                {
                    this._showWithinExpander = value;
                    OnPropertyChanged(nameof(ShowWithinExpander));
                    if (_showWithinExpander)
                    {
                        ShowAsExpander = Visibility.Visible;
                        ShowAsPanel = Visibility.Collapsed;
                    }
                    else
                    {
                        ShowAsExpander = Visibility.Collapsed;
                        ShowAsPanel = Visibility.Visible;
                    }
                }
            }
        }

        public Visibility ShowAsExpander
        {
            get { return this._showAsExpander; }
            set
            {
                if (this._showAsExpander == value) return;
                this._showAsExpander = value;
                OnPropertyChanged(nameof(ShowAsExpander));
            }
        }

        public Visibility ShowAsPanel
        {
            get { return this._showAsPanel; }
            set
            {
                if (this._showAsPanel == value) return;
                this._showAsPanel = value;
                OnPropertyChanged(nameof(ShowAsPanel));
            }
        }

        #endregion

        #endregion

        #region scenery property

        /// <summary>
        /// Normally recomputed by the LevelCurrentValue setter; a direct assignment holds only
        /// until the next level change.
        /// </summary>
        public bool IsNotScenery
        {
            get { return this._isNotScenery; }
            set
            {
                if (this._isNotScenery == value) return;
                this._isNotScenery = value;
                OnPropertyChanged(nameof(IsEditEnabledWithScenery));
                OnPropertyChanged(nameof(IsNotScenery));
            }
        }

        public bool IsEditEnabled
        {
            get { return this._isEditEnabled; }
            set
            {
                if (this._isEditEnabled == value) return;
                this._isEditEnabled = value;
                // IsEditEnabledWithScenery is computed from this flag, so it is raised first.
                OnPropertyChanged(nameof(IsEditEnabledWithScenery));
                OnPropertyChanged(nameof(IsEditEnabled));
            }
        }

        /// <summary>
        /// Computed as IsEditEnabled &amp;&amp; IsNotScenery, e.g. true &amp;&amp; false (level 3)
        /// gives false. The setter stores nothing: a value that differs from the computed one only
        /// raises the notification, so bindings read the computed value back.
        /// </summary>
        public bool IsEditEnabledWithScenery
        {
            get { return IsEditEnabled && IsNotScenery; }
            set
            {
                if (IsEditEnabledWithScenery == value)
                    return;

                OnPropertyChanged(nameof(IsEditEnabledWithScenery));
            }
        }

        #endregion

        #region Tool tip injected variables

        int _parameterId;
        /// <summary>
        /// -1 after construction; only raised under its own name.
        /// </summary>
        public int ParameterId
        {
            get { return this._parameterId; }
            set
            {
                if (this._parameterId == value) return;
                this._parameterId = value;
                OnPropertyChanged(nameof(ParameterId));
            }
        }

        string _toolTipTitle;
        public string ToolTipTitle
        {
            get { return this._toolTipTitle; }
            set
            {
                if (string.Equals(_toolTipTitle, value, StringComparison.Ordinal)) return;
                this._toolTipTitle = value;
                OnPropertyChanged(nameof(ToolTipTitle));
            }
        }




        string _toolTipLevelCaption;
        public string ToolTipLevelCaption
        {
            get { return this._toolTipLevelCaption; }
            set
            {
                if (string.Equals(_toolTipLevelCaption, value, StringComparison.Ordinal)) return;
                this._toolTipLevelCaption = value;
                OnPropertyChanged(nameof(ToolTipLevelCaption));
            }
        }
        /// <summary>
        /// Worked: value -1 with no generator gives "-1 ..."; otherwise the generator's text
        /// follows the number after one space. Every setter that raises LevelCurrentValueLabel
        /// raises this too.
        /// </summary>
        public string ToolTipLevelCurrentValue
        {
            get { return $"{LevelCurrentValue} {LevelCurrentValueLabel}"; }
        }

        string _toolTipColourCaption;
        public string ToolTipColourCaption
        {
            get { return this._toolTipColourCaption; }
            set
            {
                if (string.Equals(_toolTipColourCaption, value, StringComparison.Ordinal)) return;
                this._toolTipColourCaption = value;
                OnPropertyChanged(nameof(ToolTipColourCaption));
            }
        }
        /// <summary>
        /// Same "value label" format as the level tooltip, raised wherever ColourCurrentValueLabel
        /// is raised.
        /// </summary>
        public string ToolTipColourCurrentValue
        {
            get { return $"{ColourCurrentValue} {ColourCurrentValueLabel}"; }
        }

        string _toolTipOptionSetCaption;
        public string ToolTipOptionSetCaption
        {
            get { return this._toolTipOptionSetCaption; }
            set
            {
                if (string.Equals(_toolTipOptionSetCaption, value, StringComparison.Ordinal)) return;
                this._toolTipOptionSetCaption = value;
                OnPropertyChanged(nameof(ToolTipOptionSetCaption));
            }
        }
        public string ToolTipOptionSetCurrentValue
        {
            // Uses the masked OptionSetSelected, so bits hidden by the mask are not listed;
            // LocalizeAsList comes from the static LocalizationExtensions import.
            get { return OptionSetSelected.LocalizeAsList(null); }
        }

        string _toolTipEnableAutomationSetCaption;
        public string ToolTipEnableAutomationSetCaption
        {
            get { return this._toolTipEnableAutomationSetCaption; }
            set
            {
                if (string.Equals(_toolTipEnableAutomationSetCaption, value, StringComparison.Ordinal)) return;
                this._toolTipEnableAutomationSetCaption = value;
                OnPropertyChanged(nameof(ToolTipEnableAutomationSetCaption));
            }
        }
        public string ToolTipEnableAutomationSetCurrentValue
        {
            // Lists the masked enable-automation selection, raised by the selection and mask
            // setters.
            get { return EnableAutomationSetSelected.LocalizeAsList(null); }
        }

        #endregion
    }
}
