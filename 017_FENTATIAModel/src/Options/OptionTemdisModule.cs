/*
 * Holds the configuration of one Module_Temdis option as pairs of fields: the live value of each
 * setting, and a nullable twin that captures the first value ever assigned to it. Every public
 * setter runs the same three steps: capture the first value as the default if none is held yet,
 * return if the value is unchanged, otherwise store it and call OnPropertyChanged with the
 * property's name. Reset writes each captured default back through the public setters, so
 * notifications fire only for settings that have moved away from their default. Settings that were
 * never assigned are skipped by Reset. No setter checks ranges or links one setting to another,
 * and GetAsTag puts no setting into its result.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Options
{
    /// <summary>
    /// Settings of a temperature display (TEMDIS) module: heating and cooling set points (T1..T3,
    /// manual, limits) and which of them the user may select, manual and temporary modes, the
    /// temperatures shown, the display and key lighting, the LED intensity the module revision offers,
    /// and how the room value is published (bytes, exponent, multiplier, range, priority).
    /// The first value given to each setting is recorded as its default, and Reset puts it back.
    /// </summary>
    [Serializable]
    public class OptionTemdisModule : Option
    {
        /// <summary>
        /// Each live field is paired with a _default_ twin that stays null until the matching
        /// setter runs for the first time. Null in the twin means no default has been captured, and
        /// Reset then leaves that setting alone. Both members of every pair start at their CLR
        /// defaults, so a fresh instance reports false, 0 or 0.0 for every setting.
        /// </summary>
        private bool _isEatingEnable;
        /// <summary>
        /// Written only inside the IsEatingEnable setter and read only by Reset. Nothing in the
        /// class sets it back to null once it holds a value. The class is [Serializable] and no
        /// field carries [NonSerialized], so runtime field serialization copies these twins along
        /// with the live values, and a restored instance keeps its captured defaults.
        /// </summary>
        private bool? _default_isEatingEnable;
        private bool _isCoolingEnable;
        private bool? _default_isCoolingEnable;
        /// <summary>
        /// Stored on its own. Neither this flag nor IsEatingEnable or IsCoolingEnable reads or
        /// changes another setting inside this class.
        /// </summary>
        private bool _heatingCoolingShared;
        private bool? _default_heatingCoolingShared;
        /// <summary>
        /// The six set-point temperatures are plain doubles. This class applies no unit handling,
        /// rounding or range check to them. SetResolutionAs01 is stored beside them, but it is
        /// never applied to their values here.
        /// </summary>
        private double _heatT1;
        private double? _default_heatT1;
        private double _heatT2;
        private double? _default_heatT2;
        private double _heatT3;
        private double? _default_heatT3;
        private double _coolT1;
        private double? _default_coolT1;
        private double _coolT2;
        private double? _default_coolT2;
        private double _coolT3;
        private double? _default_coolT3;
        /// <summary>
        /// The eight Enable* flags for the off and T1..T3 levels are stored separately from the
        /// HeatT1..CoolT3 temperatures. Turning a flag off does not change the matching
        /// temperature, and that temperature keeps both its value and its captured default.
        /// </summary>
        private bool _enableHeatOff;
        private bool? _default_enableHeatOff;
        private bool _enableHeatT1;
        private bool? _default_enableHeatT1;
        private bool _enableHeatT2;
        private bool? _default_enableHeatT2;
        private bool _enableHeatT3;
        private bool? _default_enableHeatT3;
        private bool _enableCoolOff;
        private bool? _default_enableCoolOff;
        private bool _enableCoolT1;
        private bool? _default_enableCoolT1;
        private bool _enableCoolT2;
        private bool? _default_enableCoolT2;
        private bool _enableCoolT3;
        private bool? _default_enableCoolT3;
        /// <summary>
        /// The manual set points are not clamped to MinHeat..MaxHeat or to MinCool..MaxCool. Any
        /// double is stored exactly as given.
        /// </summary>
        private double _manualHeatSetpoint;
        private double? _default_manualHeatSetpoint;
        private double _manualCoolSetpoint;
        private double? _default_manualCoolSetpoint;
        /// <summary>
        /// The four limits are separate doubles. No setter compares a minimum with its maximum, so
        /// the order between them is not checked here.
        /// </summary>
        private double _minHeat;
        private double? _default_minHeat;
        private double _maxHeat;
        private double? _default_maxHeat;
        private double _minCool;
        private double? _default_minCool;
        private double _maxCool;
        private double? _default_maxCool;
        /// <summary>
        /// The two linking flags are only stored. Setting either one does not copy values among
        /// HeatT1, HeatT2 and HeatT3, or among the cool trio, anywhere in this class.
        /// </summary>
        private bool _setValuesAreLinkedTogetherHeat;
        private bool? _default_setValuesAreLinkedTogetherHeat;
        private bool _setValuesAreLinkedTogetherCool;
        private bool? _default_setValuesAreLinkedTogetherCool;
        private bool _setResolutionAs01;
        private bool? _default_setResolutionAs01;
        /// <summary>
        /// UnlockSetPoint, ManualEnable and the two temporary-mode flags are independent booleans.
        /// TemporaryAutoEscape keeps its value even while TemporaryModeEnable is false.
        /// </summary>
        private bool _unlockSetPoint;
        private bool? _default_unlockSetPoint;
        private bool _manualEnable;
        private bool? _default_manualEnable;
        private bool _temporaryModeEnable;
        private bool? _default_temporaryModeEnable;
        private bool _temporaryAutoEscape;
        private bool? _default_temporaryAutoEscape;
        /// <summary>
        /// The selectable flag and its IsVisible companion use the same capture-then-compare
        /// pattern, and neither setter touches the other.
        /// </summary>
        private bool _setCanBeSelectable;
        private bool? _default_setCanBeSelectable;
        private bool _setCanBeSelectableIsVisible;
        private bool? _default_setCanBeSelectableIsVisible;
        /// <summary>
        /// TSystemEnable, TExternalEnable and ExchangeTRoomOrTSystem can all be true at the same
        /// time. The class keeps no one-of rule among them.
        /// </summary>
        private bool _tSystemEnable;
        private bool? _default_tSystemEnable;
        private bool _tExternalEnable;
        private bool? _default_tExternalEnable;
        private bool _exchangeTRoomOrTSystem;
        private bool? _default_exchangeTRoomOrTSystem;
        private bool _clockSettingEnable;
        private bool? _default_clockSettingEnable;
        /// <summary>
        /// The lighting flags are stored on their own. DisplayBacklightAsStatusIndicator keeps its
        /// value whatever DisplayBacklightEnable holds.
        /// </summary>
        private bool _displayBacklightEnable;
        private bool? _default_displayBacklightEnable;
        private bool _displayBacklightAsStatusIndicator;
        private bool? _default_displayBacklightAsStatusIndicator;
        private bool _keyGuideLightEnable;
        private bool? _default_keyGuideLightEnable;
        /// <summary>
        /// LowIntensity, HighIntensity and AutoIntensity are three independent booleans, not a
        /// single choice. Setting one to true does not clear the others, so callers must keep any
        /// single-choice rule themselves.
        /// </summary>
        private bool _lowIntensity;
        private bool? _default_lowIntensity;
        private bool _highIntensity;
        private bool? _default_highIntensity;
        private bool _autoIntensity;
        private bool? _default_autoIntensity;
        /// <summary>
        /// The Is*IntensityEnabled flags are likewise independent of the three choice flags above.
        /// For example, LowIntensity can be set to true while IsLowIntensityEnabled is false, and
        /// both values are stored as given.
        /// </summary>
        private bool _isLowIntensityEnabled;
        private bool? _default_isLowIntensityEnabled;
        private bool _isHighIntensityEnabled;
        private bool? _default_isHighIntensityEnabled;
        private bool _isAutoIntensityEnabled;
        private bool? _default_isAutoIntensityEnabled;
        /// <summary>
        /// These are the publication settings. Num_bytes, Unit_Exponent, Priority and Volatile are
        /// ints, while Multiplier, Min_Value and Max_Value are doubles. None of them is
        /// range-checked, so zero or negative byte counts are stored as given.
        /// </summary>
        private int _num_bytes;
        private int? _default_num_bytes;
        private int _unit_Exponent;
        private int? _default_unit_Exponent;
        private double _multiplier;
        private double? _default_multiplier;
        private double _min_Value;
        private double? _default_min_Value;
        private double _max_Value;
        private double? _default_max_Value;
        private int _priority;
        private int? _default_priority;
        /// <summary>
        /// Like every other field, Volatile is a plain instance field with its own default twin.
        /// The name does not apply the C# volatile modifier.
        /// </summary>
        private int _volatile;
        private int? _default_volatile;

        /// <summary>
        /// Passes only OptionFamilies.Module_Temdis to Option. No setter runs here, so every
        /// default twin is still null, and a Reset called straight away changes nothing.
        /// </summary>
        public OptionTemdisModule() : base(OptionFamilies.Module_Temdis) { }

        /// <summary>
        /// Works like the parameterless constructor but also hands the owning IElement to the base
        /// constructor. This class never reads the owner itself.
        /// </summary>
        public OptionTemdisModule(IElement owner) : base(OptionFamilies.Module_Temdis, owner) { }

        /// <summary>
        /// Every property below follows this same pattern, so the notes on this setter apply to all
        /// of them.
        /// </summary>
        public bool IsEatingEnable
        {
            get { return _isEatingEnable; }
            set
            {
                // The default is captured before the equality test, so the first assignment is
                // recorded even when it matches the current field. Trace: a fresh instance holds
                // false. Setting false records default false and returns without notifying.
                // Setting true later stores true and notifies. Reset then writes false back and
                // notifies again.
                if (!_default_isEatingEnable.HasValue)
                    _default_isEatingEnable = value;
                // This early return on an equal value means OnPropertyChanged is called only when
                // the stored value actually changes.
                if (_isEatingEnable == value)
                    return;
                _isEatingEnable = value;
                // The notification comes after the field is written, so a handler that reads
                // IsEatingEnable sees the new value.
                OnPropertyChanged(nameof(IsEatingEnable));
            }
        }

        /// <summary>
        /// The setter does not distinguish where the first value came from, such as loading saved
        /// settings or a user's edit. Whichever assignment reaches it first becomes the value that
        /// Reset restores.
        /// </summary>
        public bool IsCoolingEnable
        {
            get { return _isCoolingEnable; }
            set
            {
                if (!_default_isCoolingEnable.HasValue)
                    _default_isCoolingEnable = value;
                if (_isCoolingEnable == value)
                    return;
                _isCoolingEnable = value;
                OnPropertyChanged(nameof(IsCoolingEnable));
            }
        }

        /// <summary>
        /// Changing this flag leaves IsEatingEnable and IsCoolingEnable untouched, and no value is
        /// copied between the heating and cooling settings here.
        /// </summary>
        public bool HeatingCoolingShared
        {
            get { return _heatingCoolingShared; }
            set
            {
                if (!_default_heatingCoolingShared.HasValue)
                    _default_heatingCoolingShared = value;
                if (_heatingCoolingShared == value)
                    return;
                _heatingCoolingShared = value;
                OnPropertyChanged(nameof(HeatingCoolingShared));
            }
        }

        /// <summary>
        /// Trace for a double: a fresh instance holds 0.0. The first set to 21.0 records default
        /// 21.0, changes the field from 0.0 and notifies. A set to 22.5 leaves the default at 21.0
        /// and notifies. Setting 22.5 again returns early with no notification.
        /// </summary>
        public double HeatT1
        {
            get { return _heatT1; }
            set
            {
                if (!_default_heatT1.HasValue)
                    _default_heatT1 = value;
                // The check uses exact double equality, so 21.0 and 21.000000001 count as
                // different and both notify. NaN never equals itself, so assigning NaN notifies
                // every time. A NaN captured as the default is written back by every Reset, again
                // with a notification.
                if (_heatT1 == value)
                    return;
                _heatT1 = value;
                OnPropertyChanged(nameof(HeatT1));
            }
        }

        /// <summary>
        /// HeatT2 is not tied to HeatT1 or HeatT3 here. Its default is captured separately, so each
        /// level can restore to a different first value.
        /// </summary>
        public double HeatT2
        {
            get { return _heatT2; }
            set
            {
                if (!_default_heatT2.HasValue)
                    _default_heatT2 = value;
                if (_heatT2 == value)
                    return;
                _heatT2 = value;
                OnPropertyChanged(nameof(HeatT2));
            }
        }

        public double HeatT3
        {
            get { return _heatT3; }
            set
            {
                if (!_default_heatT3.HasValue)
                    _default_heatT3 = value;
                if (_heatT3 == value)
                    return;
                _heatT3 = value;
                OnPropertyChanged(nameof(HeatT3));
            }
        }

        /// <summary>
        /// The cooling set points mirror the heating ones field for field. No value is shared
        /// between the two sets, even when HeatingCoolingShared is true.
        /// </summary>
        public double CoolT1
        {
            get { return _coolT1; }
            set
            {
                if (!_default_coolT1.HasValue)
                    _default_coolT1 = value;
                if (_coolT1 == value)
                    return;
                _coolT1 = value;
                OnPropertyChanged(nameof(CoolT1));
            }
        }

        public double CoolT2
        {
            get { return _coolT2; }
            set
            {
                if (!_default_coolT2.HasValue)
                    _default_coolT2 = value;
                if (_coolT2 == value)
                    return;
                _coolT2 = value;
                OnPropertyChanged(nameof(CoolT2));
            }
        }

        public double CoolT3
        {
            get { return _coolT3; }
            set
            {
                if (!_default_coolT3.HasValue)
                    _default_coolT3 = value;
                if (_coolT3 == value)
                    return;
                _coolT3 = value;
                OnPropertyChanged(nameof(CoolT3));
            }
        }

        /// <summary>
        /// The off-level flag uses the same capture-then-compare steps as the T1..T3 flags. Setting
        /// it does not change EnableHeatT1..EnableHeatT3.
        /// </summary>
        public bool EnableHeatOff
        {
            get { return _enableHeatOff; }
            set
            {
                if (!_default_enableHeatOff.HasValue)
                    _default_enableHeatOff = value;
                if (_enableHeatOff == value)
                    return;
                _enableHeatOff = value;
                OnPropertyChanged(nameof(EnableHeatOff));
            }
        }

        public bool EnableHeatT1
        {
            get { return _enableHeatT1; }
            set
            {
                if (!_default_enableHeatT1.HasValue)
                    _default_enableHeatT1 = value;
                if (_enableHeatT1 == value)
                    return;
                _enableHeatT1 = value;
                OnPropertyChanged(nameof(EnableHeatT1));
            }
        }

        /// <summary>
        /// All four heating enable flags may be false together. The class does not require any
        /// level to stay selectable.
        /// </summary>
        public bool EnableHeatT2
        {
            get { return _enableHeatT2; }
            set
            {
                if (!_default_enableHeatT2.HasValue)
                    _default_enableHeatT2 = value;
                if (_enableHeatT2 == value)
                    return;
                _enableHeatT2 = value;
                OnPropertyChanged(nameof(EnableHeatT2));
            }
        }

        public bool EnableHeatT3
        {
            get { return _enableHeatT3; }
            set
            {
                if (!_default_enableHeatT3.HasValue)
                    _default_enableHeatT3 = value;
                if (_enableHeatT3 == value)
                    return;
                _enableHeatT3 = value;
                OnPropertyChanged(nameof(EnableHeatT3));
            }
        }

        /// <summary>
        /// EnableCoolOff is independent of EnableHeatOff. Each keeps its own value and default.
        /// </summary>
        public bool EnableCoolOff
        {
            get { return _enableCoolOff; }
            set
            {
                if (!_default_enableCoolOff.HasValue)
                    _default_enableCoolOff = value;
                if (_enableCoolOff == value)
                    return;
                _enableCoolOff = value;
                OnPropertyChanged(nameof(EnableCoolOff));
            }
        }

        public bool EnableCoolT1
        {
            get { return _enableCoolT1; }
            set
            {
                if (!_default_enableCoolT1.HasValue)
                    _default_enableCoolT1 = value;
                if (_enableCoolT1 == value)
                    return;
                _enableCoolT1 = value;
                OnPropertyChanged(nameof(EnableCoolT1));
            }
        }

        public bool EnableCoolT2
        {
            get { return _enableCoolT2; }
            set
            {
                if (!_default_enableCoolT2.HasValue)
                    _default_enableCoolT2 = value;
                if (_enableCoolT2 == value)
                    return;
                _enableCoolT2 = value;
                OnPropertyChanged(nameof(EnableCoolT2));
            }
        }

        public bool EnableCoolT3
        {
            get { return _enableCoolT3; }
            set
            {
                if (!_default_enableCoolT3.HasValue)
                    _default_enableCoolT3 = value;
                if (_enableCoolT3 == value)
                    return;
                _enableCoolT3 = value;
                OnPropertyChanged(nameof(EnableCoolT3));
            }
        }

        /// <summary>
        /// The value is stored as given, so a manual set point outside MinHeat..MaxHeat is kept
        /// unchanged until a caller alters it.
        /// </summary>
        public double ManualHeatSetpoint
        {
            get { return _manualHeatSetpoint; }
            set
            {
                if (!_default_manualHeatSetpoint.HasValue)
                    _default_manualHeatSetpoint = value;
                if (_manualHeatSetpoint == value)
                    return;
                _manualHeatSetpoint = value;
                OnPropertyChanged(nameof(ManualHeatSetpoint));
            }
        }

        /// <summary>
        /// Stored independently of ManualHeatSetpoint. No gap or order between the heating and
        /// cooling manual values is enforced here.
        /// </summary>
        public double ManualCoolSetpoint
        {
            get { return _manualCoolSetpoint; }
            set
            {
                if (!_default_manualCoolSetpoint.HasValue)
                    _default_manualCoolSetpoint = value;
                if (_manualCoolSetpoint == value)
                    return;
                _manualCoolSetpoint = value;
                OnPropertyChanged(nameof(ManualCoolSetpoint));
            }
        }

        /// <summary>
        /// Changing this limit does not clamp HeatT1..HeatT3 or ManualHeatSetpoint. They keep their
        /// stored values.
        /// </summary>
        public double MinHeat
        {
            get { return _minHeat; }
            set
            {
                if (!_default_minHeat.HasValue)
                    _default_minHeat = value;
                if (_minHeat == value)
                    return;
                _minHeat = value;
                OnPropertyChanged(nameof(MinHeat));
            }
        }

        /// <summary>
        /// Lowering MaxHeat below a stored heating set point leaves that set point as it is.
        /// Nothing is recomputed.
        /// </summary>
        public double MaxHeat
        {
            get { return _maxHeat; }
            set
            {
                if (!_default_maxHeat.HasValue)
                    _default_maxHeat = value;
                if (_maxHeat == value)
                    return;
                _maxHeat = value;
                OnPropertyChanged(nameof(MaxHeat));
            }
        }

        /// <summary>
        /// Like MinHeat, this setter does not touch CoolT1..CoolT3 or ManualCoolSetpoint.
        /// </summary>
        public double MinCool
        {
            get { return _minCool; }
            set
            {
                if (!_default_minCool.HasValue)
                    _default_minCool = value;
                if (_minCool == value)
                    return;
                _minCool = value;
                OnPropertyChanged(nameof(MinCool));
            }
        }

        /// <summary>
        /// Its default is captured on the first assignment like every other limit, so Reset
        /// restores the first maximum the instance received, not any later one.
        /// </summary>
        public double MaxCool
        {
            get { return _maxCool; }
            set
            {
                if (!_default_maxCool.HasValue)
                    _default_maxCool = value;
                if (_maxCool == value)
                    return;
                _maxCool = value;
                OnPropertyChanged(nameof(MaxCool));
            }
        }

        /// <summary>
        /// Only the flag is stored and notified. HeatT1..HeatT3 are not rewritten when it turns on.
        /// </summary>
        public bool SetValuesAreLinkedTogetherHeat
        {
            get { return _setValuesAreLinkedTogetherHeat; }
            set
            {
                if (!_default_setValuesAreLinkedTogetherHeat.HasValue)
                    _default_setValuesAreLinkedTogetherHeat = value;
                if (_setValuesAreLinkedTogetherHeat == value)
                    return;
                _setValuesAreLinkedTogetherHeat = value;
                OnPropertyChanged(nameof(SetValuesAreLinkedTogetherHeat));
            }
        }

        public bool SetValuesAreLinkedTogetherCool
        {
            get { return _setValuesAreLinkedTogetherCool; }
            set
            {
                if (!_default_setValuesAreLinkedTogetherCool.HasValue)
                    _default_setValuesAreLinkedTogetherCool = value;
                if (_setValuesAreLinkedTogetherCool == value)
                    return;
                _setValuesAreLinkedTogetherCool = value;
                OnPropertyChanged(nameof(SetValuesAreLinkedTogetherCool));
            }
        }

        /// <summary>
        /// Only the flag is stored. The double set points are neither rounded nor rescaled when it
        /// changes.
        /// </summary>
        public bool SetResolutionAs01
        {
            get { return _setResolutionAs01; }
            set
            {
                if (!_default_setResolutionAs01.HasValue)
                    _default_setResolutionAs01 = value;
                if (_setResolutionAs01 == value)
                    return;
                _setResolutionAs01 = value;
                OnPropertyChanged(nameof(SetResolutionAs01));
            }
        }

        /// <summary>
        /// This flag is stored without affecting any set point value or its captured default.
        /// </summary>
        public bool UnlockSetPoint
        {
            get { return _unlockSetPoint; }
            set
            {
                if (!_default_unlockSetPoint.HasValue)
                    _default_unlockSetPoint = value;
                if (_unlockSetPoint == value)
                    return;
                _unlockSetPoint = value;
                OnPropertyChanged(nameof(UnlockSetPoint));
            }
        }

        /// <summary>
        /// Turning this flag off leaves ManualHeatSetpoint and ManualCoolSetpoint, and their
        /// defaults, unchanged.
        /// </summary>
        public bool ManualEnable
        {
            get { return _manualEnable; }
            set
            {
                if (!_default_manualEnable.HasValue)
                    _default_manualEnable = value;
                if (_manualEnable == value)
                    return;
                _manualEnable = value;
                OnPropertyChanged(nameof(ManualEnable));
            }
        }

        /// <summary>
        /// Turning this flag off does not reset TemporaryAutoEscape. Both keep their own values and
        /// defaults.
        /// </summary>
        public bool TemporaryModeEnable
        {
            get { return _temporaryModeEnable; }
            set
            {
                if (!_default_temporaryModeEnable.HasValue)
                    _default_temporaryModeEnable = value;
                if (_temporaryModeEnable == value)
                    return;
                _temporaryModeEnable = value;
                OnPropertyChanged(nameof(TemporaryModeEnable));
            }
        }

        /// <summary>
        /// Stored even while TemporaryModeEnable is false. Reset restores each of the two flags
        /// from its own captured default.
        /// </summary>
        public bool TemporaryAutoEscape
        {
            get { return _temporaryAutoEscape; }
            set
            {
                if (!_default_temporaryAutoEscape.HasValue)
                    _default_temporaryAutoEscape = value;
                if (_temporaryAutoEscape == value)
                    return;
                _temporaryAutoEscape = value;
                OnPropertyChanged(nameof(TemporaryAutoEscape));
            }
        }

        /// <summary>
        /// Setting this flag does not change the matching visibility flag, and no setter here
        /// derives one from the other.
        /// </summary>
        public bool SetCanBeSelectable
        {
            get { return _setCanBeSelectable; }
            set
            {
                if (!_default_setCanBeSelectable.HasValue)
                    _default_setCanBeSelectable = value;
                if (_setCanBeSelectable == value)
                    return;
                _setCanBeSelectable = value;
                OnPropertyChanged(nameof(SetCanBeSelectable));
            }
        }

        /// <summary>
        /// A visibility flag stored like any other boolean. It raises its own notification under
        /// its own property name.
        /// </summary>
        public bool SetCanBeSelectableIsVisible
        {
            get { return _setCanBeSelectableIsVisible; }
            set
            {
                if (!_default_setCanBeSelectableIsVisible.HasValue)
                    _default_setCanBeSelectableIsVisible = value;
                if (_setCanBeSelectableIsVisible == value)
                    return;
                _setCanBeSelectableIsVisible = value;
                OnPropertyChanged(nameof(SetCanBeSelectableIsVisible));
            }
        }

        /// <summary>
        /// Independent of TExternalEnable and ExchangeTRoomOrTSystem. All three can be toggled in
        /// any order.
        /// </summary>
        public bool TSystemEnable
        {
            get { return _tSystemEnable; }
            set
            {
                if (!_default_tSystemEnable.HasValue)
                    _default_tSystemEnable = value;
                if (_tSystemEnable == value)
                    return;
                _tSystemEnable = value;
                OnPropertyChanged(nameof(TSystemEnable));
            }
        }

        /// <summary>
        /// Stored on its own. Enabling it does not disable TSystemEnable.
        /// </summary>
        public bool TExternalEnable
        {
            get { return _tExternalEnable; }
            set
            {
                if (!_default_tExternalEnable.HasValue)
                    _default_tExternalEnable = value;
                if (_tExternalEnable == value)
                    return;
                _tExternalEnable = value;
                OnPropertyChanged(nameof(TExternalEnable));
            }
        }

        /// <summary>
        /// A single boolean stored as given. This class holds no room or system temperature values
        /// for it to act on.
        /// </summary>
        public bool ExchangeTRoomOrTSystem
        {
            get { return _exchangeTRoomOrTSystem; }
            set
            {
                if (!_default_exchangeTRoomOrTSystem.HasValue)
                    _default_exchangeTRoomOrTSystem = value;
                if (_exchangeTRoomOrTSystem == value)
                    return;
                _exchangeTRoomOrTSystem = value;
                OnPropertyChanged(nameof(ExchangeTRoomOrTSystem));
            }
        }

        /// <summary>
        /// Only stored and notified. No clock value is kept in this class.
        /// </summary>
        public bool ClockSettingEnable
        {
            get { return _clockSettingEnable; }
            set
            {
                if (!_default_clockSettingEnable.HasValue)
                    _default_clockSettingEnable = value;
                if (_clockSettingEnable == value)
                    return;
                _clockSettingEnable = value;
                OnPropertyChanged(nameof(ClockSettingEnable));
            }
        }

        /// <summary>
        /// Turning the backlight off does not clear DisplayBacklightAsStatusIndicator or
        /// KeyGuideLightEnable.
        /// </summary>
        public bool DisplayBacklightEnable
        {
            get { return _displayBacklightEnable; }
            set
            {
                if (!_default_displayBacklightEnable.HasValue)
                    _default_displayBacklightEnable = value;
                if (_displayBacklightEnable == value)
                    return;
                _displayBacklightEnable = value;
                OnPropertyChanged(nameof(DisplayBacklightEnable));
            }
        }

        /// <summary>
        /// This flag keeps its value whatever DisplayBacklightEnable holds.
        /// </summary>
        public bool DisplayBacklightAsStatusIndicator
        {
            get { return _displayBacklightAsStatusIndicator; }
            set
            {
                if (!_default_displayBacklightAsStatusIndicator.HasValue)
                    _default_displayBacklightAsStatusIndicator = value;
                if (_displayBacklightAsStatusIndicator == value)
                    return;
                _displayBacklightAsStatusIndicator = value;
                OnPropertyChanged(nameof(DisplayBacklightAsStatusIndicator));
            }
        }

        /// <summary>
        /// The key light flag is independent of both display backlight flags.
        /// </summary>
        public bool KeyGuideLightEnable
        {
            get { return _keyGuideLightEnable; }
            set
            {
                if (!_default_keyGuideLightEnable.HasValue)
                    _default_keyGuideLightEnable = value;
                if (_keyGuideLightEnable == value)
                    return;
                _keyGuideLightEnable = value;
                OnPropertyChanged(nameof(KeyGuideLightEnable));
            }
        }

        /// <summary>
        /// Trace: setting LowIntensity to true and then HighIntensity to true leaves both true, and
        /// each fires its own notification. Nothing in this setter clears a sibling flag.
        /// </summary>
        public bool LowIntensity
        {
            get { return _lowIntensity; }
            set
            {
                if (!_default_lowIntensity.HasValue)
                    _default_lowIntensity = value;
                if (_lowIntensity == value)
                    return;
                _lowIntensity = value;
                OnPropertyChanged(nameof(LowIntensity));
            }
        }

        /// <summary>
        /// The same independence holds in reverse: setting HighIntensity to false does not select
        /// LowIntensity or AutoIntensity.
        /// </summary>
        public bool HighIntensity
        {
            get { return _highIntensity; }
            set
            {
                if (!_default_highIntensity.HasValue)
                    _default_highIntensity = value;
                if (_highIntensity == value)
                    return;
                _highIntensity = value;
                OnPropertyChanged(nameof(HighIntensity));
            }
        }

        /// <summary>
        /// AutoIntensity is stored without reference to IsAutoIntensityEnabled.
        /// </summary>
        public bool AutoIntensity
        {
            get { return _autoIntensity; }
            set
            {
                if (!_default_autoIntensity.HasValue)
                    _default_autoIntensity = value;
                if (_autoIntensity == value)
                    return;
                _autoIntensity = value;
                OnPropertyChanged(nameof(AutoIntensity));
            }
        }

        /// <summary>
        /// This flag is stored as given. It does not block or clear LowIntensity when it is false.
        /// </summary>
        public bool IsLowIntensityEnabled
        {
            get { return _isLowIntensityEnabled; }
            set
            {
                if (!_default_isLowIntensityEnabled.HasValue)
                    _default_isLowIntensityEnabled = value;
                if (_isLowIntensityEnabled == value)
                    return;
                _isLowIntensityEnabled = value;
                OnPropertyChanged(nameof(IsLowIntensityEnabled));
            }
        }

        /// <summary>
        /// Captured and restored like the other flags, independently of HighIntensity.
        /// </summary>
        public bool IsHighIntensityEnabled
        {
            get { return _isHighIntensityEnabled; }
            set
            {
                if (!_default_isHighIntensityEnabled.HasValue)
                    _default_isHighIntensityEnabled = value;
                if (_isHighIntensityEnabled == value)
                    return;
                _isHighIntensityEnabled = value;
                OnPropertyChanged(nameof(IsHighIntensityEnabled));
            }
        }

        /// <summary>
        /// The last of the intensity flags. Reset restores it after the three choice flags.
        /// </summary>
        public bool IsAutoIntensityEnabled
        {
            get { return _isAutoIntensityEnabled; }
            set
            {
                if (!_default_isAutoIntensityEnabled.HasValue)
                    _default_isAutoIntensityEnabled = value;
                if (_isAutoIntensityEnabled == value)
                    return;
                _isAutoIntensityEnabled = value;
                OnPropertyChanged(nameof(IsAutoIntensityEnabled));
            }
        }

        /// <summary>
        /// Default capture works the same for ints. A first assignment of 0 records default 0, so
        /// Reset later restores 0. That differs from never having set the property at all, in which
        /// case Reset skips it.
        /// </summary>
        public int Num_bytes
        {
            get { return _num_bytes; }
            set
            {
                if (!_default_num_bytes.HasValue)
                    _default_num_bytes = value;
                if (_num_bytes == value)
                    return;
                _num_bytes = value;
                OnPropertyChanged(nameof(Num_bytes));
            }
        }

        /// <summary>
        /// Any int is accepted, including negative exponents. The value is neither combined with
        /// Multiplier nor applied to Min_Value or Max_Value here.
        /// </summary>
        public int Unit_Exponent
        {
            get { return _unit_Exponent; }
            set
            {
                if (!_default_unit_Exponent.HasValue)
                    _default_unit_Exponent = value;
                if (_unit_Exponent == value)
                    return;
                _unit_Exponent = value;
                OnPropertyChanged(nameof(Unit_Exponent));
            }
        }

        /// <summary>
        /// Stored as a plain double with exact equality. A multiplier of 0 is accepted and kept
        /// like any other value.
        /// </summary>
        public double Multiplier
        {
            get { return _multiplier; }
            set
            {
                if (!_default_multiplier.HasValue)
                    _default_multiplier = value;
                if (_multiplier == value)
                    return;
                _multiplier = value;
                OnPropertyChanged(nameof(Multiplier));
            }
        }

        /// <summary>
        /// Stored independently of Max_Value. The order between the two is not checked here.
        /// </summary>
        public double Min_Value
        {
            get { return _min_Value; }
            set
            {
                if (!_default_min_Value.HasValue)
                    _default_min_Value = value;
                if (_min_Value == value)
                    return;
                _min_Value = value;
                OnPropertyChanged(nameof(Min_Value));
            }
        }

        /// <summary>
        /// Changing this value does not adjust Min_Value, and Min_Value does not adjust it.
        /// </summary>
        public double Max_Value
        {
            get { return _max_Value; }
            set
            {
                if (!_default_max_Value.HasValue)
                    _default_max_Value = value;
                if (_max_Value == value)
                    return;
                _max_Value = value;
                OnPropertyChanged(nameof(Max_Value));
            }
        }

        /// <summary>
        /// Any int is stored. No range or uniqueness is checked against other modules here.
        /// </summary>
        public int Priority
        {
            get { return _priority; }
            set
            {
                if (!_default_priority.HasValue)
                    _default_priority = value;
                if (_priority == value)
                    return;
                _priority = value;
                OnPropertyChanged(nameof(Priority));
            }
        }

        /// <summary>
        /// Kept as an int rather than a bool, so any integer is stored as given.
        /// </summary>
        public int Volatile
        {
            get { return _volatile; }
            set
            {
                if (!_default_volatile.HasValue)
                    _default_volatile = value;
                if (_volatile == value)
                    return;
                _volatile = value;
                OnPropertyChanged(nameof(Volatile));
            }
        }

        /// <summary>
        /// Writes each captured default back through its public setter rather than into the field,
        /// so the equality check and notification still apply. Only settings that differ from their
        /// default raise OnPropertyChanged, one call each, in the order of the lines below. Every
        /// twin read here already has a value, so the setters never overwrite a default. Reset can
        /// therefore run any number of times and always returns to the same values.
        /// </summary>
        public override void Reset()
        {
            // The HasValue guard matters: reading .Value on a null twin throws
            // InvalidOperationException, and a setting that was never assigned keeps its current
            // value.
            if (_default_isEatingEnable.HasValue)
                IsEatingEnable = _default_isEatingEnable.Value;
            if (_default_isCoolingEnable.HasValue)
                IsCoolingEnable = _default_isCoolingEnable.Value;
            if (_default_heatingCoolingShared.HasValue)
                HeatingCoolingShared = _default_heatingCoolingShared.Value;
            // Trace: HeatT1 was first set to 21.0 and later to 23.0. This line assigns 21.0, the
            // setter finds 23.0 != 21.0, stores 21.0 and notifies once.
            if (_default_heatT1.HasValue)
                HeatT1 = _default_heatT1.Value;
            if (_default_heatT2.HasValue)
                HeatT2 = _default_heatT2.Value;
            if (_default_heatT3.HasValue)
                HeatT3 = _default_heatT3.Value;
            if (_default_coolT1.HasValue)
                CoolT1 = _default_coolT1.Value;
            if (_default_coolT2.HasValue)
                CoolT2 = _default_coolT2.Value;
            if (_default_coolT3.HasValue)
                CoolT3 = _default_coolT3.Value;
            // The enable flags are restored after all six temperatures. A handler reacting to a
            // temperature change may therefore still see the flags at their values from before
            // Reset.
            if (_default_enableHeatOff.HasValue)
                EnableHeatOff = _default_enableHeatOff.Value;
            if (_default_enableHeatT1.HasValue)
                EnableHeatT1 = _default_enableHeatT1.Value;
            if (_default_enableHeatT2.HasValue)
                EnableHeatT2 = _default_enableHeatT2.Value;
            if (_default_enableHeatT3.HasValue)
                EnableHeatT3 = _default_enableHeatT3.Value;
            if (_default_enableCoolOff.HasValue)
                EnableCoolOff = _default_enableCoolOff.Value;
            if (_default_enableCoolT1.HasValue)
                EnableCoolT1 = _default_enableCoolT1.Value;
            if (_default_enableCoolT2.HasValue)
                EnableCoolT2 = _default_enableCoolT2.Value;
            if (_default_enableCoolT3.HasValue)
                EnableCoolT3 = _default_enableCoolT3.Value;
            if (_default_manualHeatSetpoint.HasValue)
                ManualHeatSetpoint = _default_manualHeatSetpoint.Value;
            if (_default_manualCoolSetpoint.HasValue)
                ManualCoolSetpoint = _default_manualCoolSetpoint.Value;
            // The limits are restored after the manual set points. Between these lines, a manual
            // value can sit against a limit that has not yet been restored.
            if (_default_minHeat.HasValue)
                MinHeat = _default_minHeat.Value;
            if (_default_maxHeat.HasValue)
                MaxHeat = _default_maxHeat.Value;
            if (_default_minCool.HasValue)
                MinCool = _default_minCool.Value;
            if (_default_maxCool.HasValue)
                MaxCool = _default_maxCool.Value;
            if (_default_setValuesAreLinkedTogetherHeat.HasValue)
                SetValuesAreLinkedTogetherHeat = _default_setValuesAreLinkedTogetherHeat.Value;
            if (_default_setValuesAreLinkedTogetherCool.HasValue)
                SetValuesAreLinkedTogetherCool = _default_setValuesAreLinkedTogetherCool.Value;
            if (_default_setResolutionAs01.HasValue)
                SetResolutionAs01 = _default_setResolutionAs01.Value;
            if (_default_unlockSetPoint.HasValue)
                UnlockSetPoint = _default_unlockSetPoint.Value;
            if (_default_manualEnable.HasValue)
                ManualEnable = _default_manualEnable.Value;
            if (_default_temporaryModeEnable.HasValue)
                TemporaryModeEnable = _default_temporaryModeEnable.Value;
            if (_default_temporaryAutoEscape.HasValue)
                TemporaryAutoEscape = _default_temporaryAutoEscape.Value;
            if (_default_setCanBeSelectable.HasValue)
                SetCanBeSelectable = _default_setCanBeSelectable.Value;
            if (_default_setCanBeSelectableIsVisible.HasValue)
                SetCanBeSelectableIsVisible = _default_setCanBeSelectableIsVisible.Value;
            if (_default_tSystemEnable.HasValue)
                TSystemEnable = _default_tSystemEnable.Value;
            if (_default_tExternalEnable.HasValue)
                TExternalEnable = _default_tExternalEnable.Value;
            if (_default_exchangeTRoomOrTSystem.HasValue)
                ExchangeTRoomOrTSystem = _default_exchangeTRoomOrTSystem.Value;
            if (_default_clockSettingEnable.HasValue)
                ClockSettingEnable = _default_clockSettingEnable.Value;
            if (_default_displayBacklightEnable.HasValue)
                DisplayBacklightEnable = _default_displayBacklightEnable.Value;
            if (_default_displayBacklightAsStatusIndicator.HasValue)
                DisplayBacklightAsStatusIndicator = _default_displayBacklightAsStatusIndicator.Value;
            if (_default_keyGuideLightEnable.HasValue)
                KeyGuideLightEnable = _default_keyGuideLightEnable.Value;
            // The intensity flags are restored one line at a time. Observers may briefly see a
            // mix, such as LowIntensity already restored to true while HighIntensity still holds
            // its later value until its own line runs.
            if (_default_lowIntensity.HasValue)
                LowIntensity = _default_lowIntensity.Value;
            if (_default_highIntensity.HasValue)
                HighIntensity = _default_highIntensity.Value;
            if (_default_autoIntensity.HasValue)
                AutoIntensity = _default_autoIntensity.Value;
            if (_default_isLowIntensityEnabled.HasValue)
                IsLowIntensityEnabled = _default_isLowIntensityEnabled.Value;
            if (_default_isHighIntensityEnabled.HasValue)
                IsHighIntensityEnabled = _default_isHighIntensityEnabled.Value;
            if (_default_isAutoIntensityEnabled.HasValue)
                IsAutoIntensityEnabled = _default_isAutoIntensityEnabled.Value;
            // The publication settings come last. A handler reacting to Num_bytes sees Multiplier
            // and the value limits still at their values from before Reset.
            if (_default_num_bytes.HasValue)
                Num_bytes = _default_num_bytes.Value;
            if (_default_unit_Exponent.HasValue)
                Unit_Exponent = _default_unit_Exponent.Value;
            if (_default_multiplier.HasValue)
                Multiplier = _default_multiplier.Value;
            if (_default_min_Value.HasValue)
                Min_Value = _default_min_Value.Value;
            if (_default_max_Value.HasValue)
                Max_Value = _default_max_Value.Value;
            if (_default_priority.HasValue)
                Priority = _default_priority.Value;
            // Volatile is restored last, so it raises the last notification that Reset can
            // produce.
            if (_default_volatile.HasValue)
                Volatile = _default_volatile.Value;
        }

        /// <summary>
        /// The settings are saved in their own section, not as a tag.
        /// </summary>
        public override string GetAsTag()
        {
            // The same result comes back whatever the settings hold. Setter calls and Reset never
            // change what this returns.
            return string.Empty;
        }
    }
}
