/*
 * Edits one push-button, switch or Analink signal by mirroring the editor fields to and from the
 * StandardSwitchPushAnalink option held in _opt, and by writing sensor range, unit, resolution and
 * type flags into the shared signal _optSig. OnLoad has to run first: OnUndo, OnDefault and OnSave
 * do nothing while _opt is null. Changing SensorType, saving, or a visibility refresh calls
 * ApplySensorDisplayMetadata, which for a named device overwrites the editor range from the device
 * catalog. For the custom device, range and resolution edits are pushed straight into _optSig by a
 * PropertyChanged handler. Two flags, _applyingSensorMetadata and _aligningRange, stop those
 * writes from feeding back into themselves.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using FENTATIA.Common;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Common;
using static FENTATIA.Common.Resolution;

namespace FENTATIA.UI.PanelEditors.Global.Signal.Generic
{
    public class UcStdSwitchPushAnalinkViewModel : GlobalPanelBaseSignalViewModel
    {
        /// <summary>
        /// The two user-editable field flags of the custom device. The custom branch of
        /// ApplySensorDisplayMetadata clears these bits in TypeFlag and also strips them from the
        /// hidden mask before setting it.
        /// </summary>
        private const SignalProperty.SignalTypeEnum CustomUserFields =
            SignalProperty.SignalTypeEnum.AnalinkUserLabelVisible |
            SignalProperty.SignalTypeEnum.AnalinkUserMinVisible;
        /// <summary>
        /// Mask OR-ed into TypeFlag when a named device preset is chosen. In the custom branch only
        /// its bits outside CustomUserFields are set.
        /// </summary>
        private const SignalProperty.SignalTypeEnum AnalinkHiddenFields =
            SignalProperty.SignalTypeEnum.DefaultPageMask |
            SignalProperty.SignalTypeEnum.ResolutionPageMask;

        /// <summary>
        /// Null until OnLoad, and also null when Option is not a StandardSwitchPushAnalink, so
        /// every option handler checks it first.
        /// </summary>
        private StandardSwitchPushAnalink _opt = null;
        /// <summary>
        /// True while ApplySensorDisplayMetadata writes to the editor fields. The PropertyChanged
        /// handler then reaches CommitCustomScaling, which sees this flag and returns, so preset
        /// values are not committed a second time as custom input.
        /// </summary>
        private bool _applyingSensorMetadata = false;
        public UcStdSwitchPushAnalinkViewModel()
        {
            // The keys 0, 1 and 2 are the WorkMode values tested in OnUpdateVisibility, IsCustom,
            // ApplySensorDisplayMetadata and AlignRangeToWorkMode. Renumbering them breaks all
            // four.
            WorkModeList = new System.Collections.Generic.Dictionary<int, string>();
            WorkModeList.Add(0, FENTATIA.Localization.Keys.PanelComboBox.PushButton);
            WorkModeList.Add(1, FENTATIA.Localization.Keys.PanelComboBox.Switch);
            // Unlike the other entries, the Analink caption is a fixed literal and not a
            // localization key.
            WorkModeList.Add(2, "Analink");

            NoNcList = new System.Collections.Generic.Dictionary<int, string>();
            NoNcList.Add(0, FENTATIA.Localization.Keys.PanelComboBox.NO);
            NoNcList.Add(1, FENTATIA.Localization.Keys.PanelComboBox.NC);

            // Keys are the catalog indices, so the SensorType a user picks indexes SensorCatalog
            // directly. The custom entry must stay at index 9, because IsCustom tests for that
            // number.
            SensorTypeList = new System.Collections.Generic.Dictionary<int, string>();
            for(var index = 0; index < SensorCatalog.Length; index++)
            {
                SensorTypeList.Add(index, SensorCatalog[index].Label);
            }

            // Reacts to the range and resolution editors. Min/max changes re-check the custom
            // formula. Min, max or resolution changes are also committed to the signal when in
            // custom mode. CustomDivisor re-checks through its own setter instead.
            this.PropertyChanged += (s, e) =>
            {
                if(e.PropertyName == nameof(ValidMin) || e.PropertyName == nameof(ValidMax))
                {
                    UpdateCustomFormula();
                }
                if(e.PropertyName == nameof(ValidMin) || e.PropertyName == nameof(ValidMax) || e.PropertyName == nameof(Resolution))
                {
                    CommitCustomScaling();
                }
            };
        }

        // In custom mode the user's edited range/resolution does not travel through
        // ApplySensorDisplayMetadata (a named preset), so write it to the shared signal
        // the instant it is edited.
        private void CommitCustomScaling()
        {
            // Skips the write when there is no signal, when the change came from
            // ApplySensorDisplayMetadata, while the base is loading fields, or for any profile
            // other than the custom device. Loading or preset values therefore never count as user
            // edits.
            if(_optSig == null || _applyingSensorMetadata || IsLoadingFields || !IsCustom)
            {
                return;
            }
            // Example: in custom mode typing 2.5 as min writes 2.5 here at once. The integer
            // rounding only happens later, in ApplySensorDisplayMetadata.
            _optSig.ValueMin.Value = ValidMin;
            _optSig.ValueMax.Value = ValidMax;
            // The int editor value is cast back to the enum. This is the reverse of the (int)
            // casts in ApplySensorDisplayMetadata and AlignRangeToWorkMode.
            _optSig.Resolution.Value = (ResolutionEnum)Resolution;
        }

        /// <summary>
        /// 2021-10-05
        /// After the Option has been loaded, get the current Option property (it cannot be called before initialization).
        /// </summary>
        protected override void OnLoad()
        {
            // Uses an as-cast, so a mismatched Option leaves _opt null and turns undo, default and
            // save into no-ops.
            _opt = Option as StandardSwitchPushAnalink;
        }

        /// <summary>
        /// 2021-10-05
        /// Bind attribute
        /// </summary>
        protected override void OnUndo()
        {
            if(_opt == null)
            {
                return;
            }

            // Reloads the editor fields from the stored option values. Assigning SensorType goes
            // through its setter, which also re-applies the device metadata and refreshes
            // visibility when the value changes.
            NoNc = _opt.NoNc.Value;
            TimeLong = _opt.TimeLong.Value;
            TimeVeryLong = _opt.TimeVeryLong.Value;
            Filter = _opt.Filter.Value;
            SensorType = _opt.SensorType.Value;
            // The option stores presence as an int, and any non-zero value reads as true.
            SensorPresence = _opt.SensorPresence.Value != 0;
            CustomDivisor = _opt.CustomDivisor.Value;
        }

        /// <summary>
        /// 2021-10-12
        /// Default value method
        /// </summary>
        protected override void OnDefault()
        {
            if(_opt == null)
            {
                return;
            }

            // Same order and conversions as OnUndo, but using each option's default value.
            NoNc = _opt.NoNc.Default;
            TimeLong = _opt.TimeLong.Default;
            TimeVeryLong = _opt.TimeVeryLong.Default;
            Filter = _opt.Filter.Default;
            SensorType = _opt.SensorType.Default;
            SensorPresence = _opt.SensorPresence.Default != 0;
            CustomDivisor = _opt.CustomDivisor.Default;
        }

        /// <summary>
        /// 2021-10-05
        /// Single copy (only copy the current control) method
        /// </summary>
        /// <param name="gp"></param>
        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
            // Only a panel of this same view model type can be copied from; any other panel is
            // ignored. Only the option-backed fields are copied, so the range and resolution
            // editors are not.
            var svm = gp.GetViewModel() as UcStdSwitchPushAnalinkViewModel;
            if(svm == null)
            {
                return;
            }

            NoNc = svm.NoNc;
            TimeLong = svm.TimeLong;
            TimeVeryLong = svm.TimeVeryLong;
            Filter = svm.Filter;
            SensorType = svm.SensorType;
            SensorPresence = svm.SensorPresence;
            CustomDivisor = svm.CustomDivisor;
        }

        protected override void OnSave()
        {
            if(_opt == null)
            {
                return;
            }

            // Writes the editor fields back into the option in the same order OnUndo reads them.
            _opt.NoNc.Value = NoNc;
            _opt.TimeLong.Value = TimeLong;
            _opt.TimeVeryLong.Value = TimeVeryLong;
            _opt.Filter.Value = Filter;
            _opt.SensorType.Value = SensorType;
            // Stored as 1 or 0, matching the non-zero test used when reading.
            _opt.SensorPresence.Value = SensorPresence ? 1 : 0;
            _opt.CustomDivisor.Value = CustomDivisor;
            // Runs after the option fields are stored, so the shared signal also receives the
            // selected device profile when saving.
            ApplySensorDisplayMetadata();
        }

        // Writes the selected sensor device profile (type flags, unit, range and resolution)
        // to the shared signal.
        private void ApplySensorDisplayMetadata()
        {
            // Re-entrant calls return at once. An example is the SensorType setter firing while
            // metadata is already being applied.
            if(_applyingSensorMetadata || _optSig == null)
            {
                return;
            }

            // Only the Analink work mode with an index inside the catalog is handled. For example,
            // -1 or 10 leaves the signal and editors untouched.
            if(WorkMode != 2 || SensorType < 0 || SensorType >= SensorCatalog.Length)
            {
                return;
            }

            var info = SensorCatalog[SensorType];
            // Set before any editor field is written. The return inside the try still passes
            // through the finally block, so the flag is always cleared.
            _applyingSensorMetadata = true;
            try
            {
                // Custom device: TypeFlag keeps all its bits except the two custom-field bits,
                // which are cleared. It then gains the hidden-mask bits that are not custom-field
                // bits. Unit and resolution on the signal are left as they are.
                if(info.UserScaled)
                {
                    // Custom Device Defined: the user sets min/max/label, rounded to integers.
                    _optSig.TypeFlag.Value = (_optSig.TypeFlag.Value
                            & ~CustomUserFields)
                        | (AnalinkHiddenFields & ~CustomUserFields);
                    // Math.Round rounds halves to even by default. For example, 2.5 becomes 2 and
                    // 3.5 becomes 4.
                    _optSig.ValueMin.Value = System.Math.Round(_optSig.ValueMin.Value);
                    _optSig.ValueMax.Value = System.Math.Round(_optSig.ValueMax.Value);
                    // Round the editor fields too; preserve the current resolution selection since
                    // the custom path hands resolution back to the user.
                    ValidMin = System.Math.Round(ValidMin);
                    // Writing the rounded values raises PropertyChanged. CommitCustomScaling then
                    // returns because _applyingSensorMetadata is still set.
                    ValidMax = System.Math.Round(ValidMax);
                    return;
                }

                // Named device preset: unit, min/max and resolution are fixed by the device.
                _optSig.TypeFlag.Value |= AnalinkHiddenFields;
                // Named preset: the hidden mask is OR-ed into TypeFlag without clearing other
                // bits. Unit, range and resolution are then replaced from the catalog entry. For
                // the wind entry this gives 0 to 25, "m/s" and one decimal place.
                _optSig.LabelUnit.Value = info.Unit;
                _optSig.ValueMin.Value = info.Min;
                _optSig.ValueMax.Value = info.Max;
                _optSig.Resolution.Value = info.Res;

                // Change the display value.
                // The editor fields follow the device preset, so the visible editors can never
                // contradict the committed signal.
                ValidMin = info.Min;
                // The editor fields are overwritten too, so any range the user typed is replaced
                // by the device range.
                ValidMax = info.Max;
                // The enum is cast to the int used by the resolution editor.
                Resolution = (int)info.Res;
            }
            finally
            {
                // Cleared even if a property write throws, so later calls are not blocked for
                // good.
                _applyingSensorMetadata = false;
            }
        }

        // Device catalog.
        private static readonly SensorInfo[] SensorCatalog = new[]
        {
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkLuxA, Min = 5, Max = 5000, Unit = "lux", Res = ResolutionEnum.Dp0 },    // 0 Illuminance A
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkLuxB, Min = 3000, Max = 300000, Unit = "lux", Res = ResolutionEnum.Dp0 }, // 1 Illuminance B
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkWindSpeed, Min = 0, Max = 25, Unit = "m/s", Res = ResolutionEnum.Dp1 }, // 2 Wind
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkHumidity, Min = 5, Max = 95, Unit = "%rH", Res = ResolutionEnum.Dp1 }, // 3 Humidity
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkTemp1035, Min = 10, Max = 35, Unit = "°C", Res = ResolutionEnum.Dp1 }, // 4 Temp 10-35
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkTemp0050, Min = 0, Max = 50, Unit = "°C", Res = ResolutionEnum.Dp1 }, // 5 Temp 0-50
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkG432111120, Min = 0.1, Max = 94700, Unit = "lux", Res = ResolutionEnum.Dp1 }, // 6 D102/G432111120
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkBsiTemana, Min = -30, Max = 60, Unit = "°C", Res = ResolutionEnum.Dp1 }, // 7 BSI Temana
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkRaw, Min = 0, Max = 255, Unit = "", Res = ResolutionEnum.Dp0 },          // 8 Raw-255
            new SensorInfo { Label = FENTATIA.Localization.Keys.PanelComboBox.AnalinkCustom, UserScaled = true },                          // 9 Custom Device Defined (user-defined min/max/label)
        };

        /// <summary>
        /// One catalog row. Label is the localization key shown in SensorTypeList. For the
        /// UserScaled row, Min, Max, Unit and Res stay at their defaults, and they are never read
        /// because the custom branch returns before using them.
        /// </summary>
        private class SensorInfo
        {
            public ResourceLoader.Keys.Key Label;
            public double Min;
            public double Max;
            public string Unit;
            public ResolutionEnum Res;
            public bool UserScaled;       // Custom Device Defined  -> user-defined template
        }

        #region Field binding.

        /// <summary>
        /// Set once in the constructor. For a Dictionary, Object.Equals compares references, so
        /// only assigning a different instance raises a change.
        /// </summary>
        private System.Collections.Generic.IDictionary<int, string> _workModeList;

        /// <summary>
        /// Work mode option.
        /// </summary>
        public System.Collections.Generic.IDictionary<int, string> WorkModeList
        {
            get { return _workModeList; }
            set
            {
                if(!System.Object.Equals(_workModeList, value))
                {
                    _workModeList = value;
                    OnPropertyChanged(nameof(WorkModeList));
                }
            }
        }

        private System.Collections.Generic.IDictionary<int, string> _noNcList;

        /// <summary>
        /// Normally open/closed option.
        /// </summary>
        public System.Collections.Generic.IDictionary<int, string> NoNcList
        {
            get { return _noNcList; }
            set
            {
                if(!System.Object.Equals(_noNcList, value))
                {
                    _noNcList = value;
                    OnPropertyChanged(nameof(NoNcList));
                }
            }
        }

        private System.Collections.Generic.IDictionary<int, string> _sensorTypeList;

        /// <summary>
        /// Analink sensor device profile option (device label + physical range).
        /// </summary>
        public System.Collections.Generic.IDictionary<int, string> SensorTypeList
        {
            get { return _sensorTypeList; }
            set
            {
                if(!System.Object.Equals(_sensorTypeList, value))
                {
                    _sensorTypeList = value;
                    OnPropertyChanged(nameof(SensorTypeList));
                }
            }
        }

        /// <summary>
        /// Holds a NoNcList key: 0 or 1.
        /// </summary>
        private int _noNc;

        public int NoNc
        {
            get { return _noNc; }
            set
            {
                if(_noNc != value)
                {
                    _noNc = value;
                    OnPropertyChanged(nameof(NoNc));
                }
            }
        }

        /// <summary>
        /// Copied to and from the option's TimeLong without conversion.
        /// </summary>
        private double _timeLong;

        /// <summary>
        /// Long press threshold.
        /// </summary>
        public double TimeLong
        {
            get { return _timeLong; }
            set
            {
                if(_timeLong != value)
                {
                    _timeLong = value;
                    OnPropertyChanged(nameof(TimeLong));
                }
            }
        }

        private double _timeVeryLong;

        /// <summary>
        /// Very long press threshold.
        /// </summary>
        public double TimeVeryLong
        {
            get { return _timeVeryLong; }
            set
            {
                if(_timeVeryLong != value)
                {
                    _timeVeryLong = value;
                    OnPropertyChanged(nameof(TimeVeryLong));
                }
            }
        }

        private int _filter;

        /// <summary>
        /// Filter.
        /// </summary>
        public int Filter
        {
            get { return _filter; }
            set
            {
                if(_filter != value)
                {
                    _filter = value;
                    OnPropertyChanged(nameof(Filter));
                }
            }
        }

        private bool _sensorPresence;

        /// <summary>
        /// Sensor presence option.
        /// </summary>
        public bool SensorPresence
        {
            get { return _sensorPresence; }
            set
            {
                if(_sensorPresence != value)
                {
                    _sensorPresence = value;
                    OnPropertyChanged(nameof(SensorPresence));
                }
            }
        }

        /// <summary>
        /// Holds an index into SensorCatalog and the SensorTypeList key of the same entry.
        /// </summary>
        private int _sensorType;

        /// <summary>
        /// Sensor device profile.
        /// Selecting a named device also fixes its unit + physical range; "Custom Device
        /// Defined" keeps the user-defined label/range.
        /// </summary>
        public int SensorType
        {
            get { return _sensorType; }
            set
            {
                if(_sensorType != value)
                {
                    _sensorType = value;
                    // IsCustom depends on SensorType, so its change is announced first. The
                    // metadata is then applied before visibility is refreshed, so the refresh sees
                    // the updated editor values.
                    OnPropertyChanged(nameof(IsCustom));
                    OnPropertyChanged(nameof(SensorType));
                    ApplySensorDisplayMetadata();
                    UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Starts at 1 rather than 0, so the divisor is non-zero before any option is loaded.
        /// </summary>
        private int _customDivisor = 1;

        /// <summary>
        /// Divisor of the custom formula.
        /// </summary>
        public int CustomDivisor
        {
            get { return _customDivisor; }
            set
            {
                if(_customDivisor != value)
                {
                    _customDivisor = value;
                    OnPropertyChanged(nameof(CustomDivisor));
                    // A divisor change re-runs the validity check of the custom formula.
                    UpdateCustomFormula();
                }
            }
        }

        /// <summary>
        /// Fixed display text, not evaluated here. With Min 0, Max 100 and Div 1, the text reads
        /// Val 255 as 100 and Val 0 as 0.
        /// </summary>
        public string CustomFormula
        {
            get { return "(Min+Val*(Max-Min)/255)/Div"; }
        }

        /// <summary>
        /// Collapsed until the Analink custom device is selected.
        /// </summary>
        private System.Windows.Visibility _visibilityCustom = System.Windows.Visibility.Collapsed;

        public System.Windows.Visibility VisibilityCustom
        {
            get { return _visibilityCustom; }
            set
            {
                if(_visibilityCustom == value)
                {
                    return;
                }

                _visibilityCustom = value;
                OnPropertyChanged(nameof(VisibilityCustom));
            }
        }

        /// <summary>
        /// Shown only when the custom device is selected and AnalinkCustomScaling rejects the
        /// current min, max and divisor.
        /// </summary>
        private System.Windows.Visibility _visibilityCustomInvalid = System.Windows.Visibility.Collapsed;

        public System.Windows.Visibility VisibilityCustomInvalid
        {
            get { return _visibilityCustomInvalid; }
            set
            {
                if(_visibilityCustomInvalid == value)
                {
                    return;
                }

                _visibilityCustomInvalid = value;
                OnPropertyChanged(nameof(VisibilityCustomInvalid));
            }
        }

        /// <summary>
        /// Analink with the custom device selected.
        /// </summary>
        private bool IsCustom
        {
            // Both conditions are needed: choosing sensor 9 in another work mode does not count as
            // custom.
            get { return WorkMode == 2 && SensorType == 9; } // Analink + Custom Device Defined
        }

        /// <summary>
        /// Outside custom mode both indicators are collapsed, whatever the range values. The
        /// validity rule itself lives in AnalinkCustomScaling.IsValid.
        /// </summary>
        private void UpdateCustomFormula()
        {
            VisibilityCustom = IsCustom ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            bool invalid = IsCustom &&
                !AnalinkCustomScaling.IsValid(ValidMin, ValidMax, CustomDivisor);
            VisibilityCustomInvalid = invalid ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// The WPF default for Visibility is Visible. This panel and the other two mode panels
        /// therefore all start visible until OnUpdateVisibility first runs.
        /// </summary>
        private System.Windows.Visibility _VisibilityPush;

        /// <summary>
        /// Visibility: push-button switch.
        /// </summary>
        public System.Windows.Visibility VisibilityPush
        {
            get { return _VisibilityPush; }
            set
            {
                if(_VisibilityPush == value)
                {
                    return;
                }

                _VisibilityPush = value;
                OnPropertyChanged("VisibilityPush");
            }
        }

        private System.Windows.Visibility _VisibilitySwitch;

        /// <summary>
        /// Switch switch visibility.
        /// </summary>
        public System.Windows.Visibility VisibilitySwitch
        {
            get { return _VisibilitySwitch; }
            set
            {
                if(_VisibilitySwitch == value)
                {
                    return;
                }

                _VisibilitySwitch = value;
                OnPropertyChanged("VisibilitySwitch");
            }
        }

        private System.Windows.Visibility _VisibilityAnalink;

        /// <summary>
        /// Analink switch visibility.
        /// </summary>
        public System.Windows.Visibility VisibilityAnalink
        {
            get { return _VisibilityAnalink; }
            set
            {
                if(_VisibilityAnalink == value)
                {
                    return;
                }

                _VisibilityAnalink = value;
                OnPropertyChanged("VisibilityAnalink");
            }
        }

        /// <summary>
        /// Any WorkMode other than 0 or 1 falls into the Analink branch.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
            if(WorkMode == 0) // push-button switch
            {
                VisibilityPush = System.Windows.Visibility.Visible;
                VisibilitySwitch = System.Windows.Visibility.Collapsed;
                VisibilityAnalink = System.Windows.Visibility.Collapsed;
            }
            else if(WorkMode == 1) // switch switch
            {
                VisibilityPush = System.Windows.Visibility.Collapsed;
                VisibilitySwitch = System.Windows.Visibility.Visible;
                VisibilityAnalink = System.Windows.Visibility.Collapsed;
            }
            else // Analink switch
            {
                VisibilityPush = System.Windows.Visibility.Collapsed;
                VisibilitySwitch = System.Windows.Visibility.Collapsed;
                VisibilityAnalink = System.Windows.Visibility.Visible;
            }

            // Only push-button signals show the State panel.
            StateEditorVisibility = (WorkMode == 0)
                ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            // The two range steps apply to different modes: metadata only acts in Analink mode,
            // and alignment only outside it. At most one of them seeds the editors, and the
            // formula check then sees the result.
            ApplySensorDisplayMetadata();
            AlignRangeToWorkMode();
            UpdateCustomFormula();
        }

        // Seed the editors from the saved signal range for the push-button and switch work modes;
        // the Analink range is left to the sensor device profile.
        private bool _aligningRange = false;

        /// <summary>
        /// Copies the signal's stored range and resolution into the editors, so switching to
        /// push-button or switch shows what the signal holds.
        /// </summary>
        private void AlignRangeToWorkMode()
        {
            // Only run for the Switch-Push workmodes. The Analink branch must not touch editors.
            if(WorkMode == 2 || _aligningRange || _optSig == null)
            {
                return;
            }

            // Each write raises PropertyChanged. CommitCustomScaling then returns because IsCustom
            // is false outside Analink mode, so nothing is written back to the signal.
            _aligningRange = true;
            try
            {
                ValidMin = _optSig.ValueMin.Value;
                ValidMax = _optSig.ValueMax.Value;
                // Enum-to-int cast for the resolution editor, the reverse of the one in
                // CommitCustomScaling.
                Resolution = (int)_optSig.Resolution.Value;
            }
            finally
            {
                // Cleared in finally so a throwing property write does not block later alignment.
                _aligningRange = false;
            }
        }

        #endregion Field binding.
    }
}
