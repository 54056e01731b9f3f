
/*
 * Holds the configuration of one constant-light function item as a flat set of option objects,
 * each created in the constructor from the option factory for the owning function. Each property
 * hands out its stored option object and raises a change notification only when a different object
 * is assigned. Reset restores the base item first and then each of the thirty-two options in turn.
 * Refreshing errors and updating from another item do nothing in this type, so these options
 * change only through their own objects, the property setters or Reset.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

using FENTATIA.Localization;
using FENTATIA.Model.Exceptions;
using NLog;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Derives from FunctionItemValued, so the base constructor runs with the same function,
    /// ordinal and name before any option field here is assigned.
    /// </summary>
    public class FunctionItemConstantLightSettings : FunctionItemValued
    {

        #region Variables

        /// <summary>
        /// Integer range options; the getters return these same object instances, so a change made
        /// through an object read from a property changes the option held by this item.
        /// </summary>
        OptionRangeValued<int> _luxDiffForceUpdate;
        OptionRangeValued<int> _softStart;
        OptionRangeValued<int> _softStop;
        OptionRangeValued<int> _upRegulationTime;
        OptionRangeValued<int> _downRegulationTime;
        /// <summary>
        /// The two single-valued options are requested with the SingleValuedInt and
        /// SingleValuedBool families and are typed OptionSingleValued, not OptionRangeValued.
        /// </summary>
        OptionSingleValued<int> _startOnLevel;
        OptionSingleValued<bool> _startFromPercentage;
        OptionRangeValued<int> _virtualOffLevelThreshold;
        OptionRangeValued<int> _hysteresys;
        OptionRangeValued<int> _dealyOn;
        OptionRangeValued<int> _failState;
        /// <summary>
        /// The S2 to S5 settings come in three parallel groups of four: lux reference, calibrated
        /// lux and reference percentage. Each group is created, exposed and reset in the same way
        /// as the other options.
        /// </summary>
        OptionRangeValued<int> _luxRefS2;
        OptionRangeValued<int> _luxRefS3;
        OptionRangeValued<int> _luxRefS4;
        OptionRangeValued<int> _luxRefS5;
        OptionRangeValued<int> _luxCalibratedS2;
        OptionRangeValued<int> _luxCalibratedS3;
        OptionRangeValued<int> _luxCalibratedS4;
        OptionRangeValued<int> _luxCalibratedS5;
        OptionRangeValued<int> _refPercentageS2;
        OptionRangeValued<int> _refPercentageS3;
        OptionRangeValued<int> _refPercentageS4;
        OptionRangeValued<int> _refPercentageS5;
        OptionRangeValued<int> _manualModeTimeout;
        OptionSingleValued<bool> _disableManualWhenOff;
        OptionRangeValued<int> _manualAdjustmentStep;
        /// <summary>
        /// The only two double-valued range options; both come from the SingleRangeDouble family
        /// rather than SingleRangeInt.
        /// </summary>
        OptionRangeValued<double> _manualAdjustmentTime;
        OptionRangeValued<double> _dayLightK;
        OptionRangeValued<int> _maxRef;
        OptionRangeValued<int> _refPercMaster;
        OptionRangeValued<int> _refPercZone1;
        OptionRangeValued<int> _refPercZone2;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives each option field its own factory call for the function passed in. The calls run
        /// in a different order from the field declarations, and no call depends on another.
        /// </summary>
        public FunctionItemConstantLightSettings(FENTATIA.Model.Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // The as cast yields null instead of throwing when the factory returns another type,
            // so the family passed must match the field type; a mismatch would show up only later,
            // as a NullReferenceException when Reset or a caller dereferences the field.
            _luxDiffForceUpdate = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _softStart = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _softStop = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _upRegulationTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _downRegulationTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            // Single-valued integer family, so the result is cast to OptionSingleValued<int>; a
            // range family here would leave the field null through the as cast.
            _startOnLevel = FactoryOption.GetOption(OptionFamilies.SingleValuedInt, fun) as OptionSingleValued<int>;
            // Boolean single-valued family; the same family is used for the manual-when-off flag
            // further down.
            _startFromPercentage = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _virtualOffLevelThreshold = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _hysteresys = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dealyOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _failState = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _manualModeTimeout = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _disableManualWhenOff = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _manualAdjustmentStep = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            // Double range family, matching the OptionRangeValued<double> field type; the
            // day-light factor below uses the same family.
            _manualAdjustmentTime = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _luxRefS2 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _luxRefS3 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _luxRefS4 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _luxRefS5 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _luxCalibratedS2 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _luxCalibratedS3 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _luxCalibratedS4 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _luxCalibratedS5 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercentageS2 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercentageS3 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercentageS4 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercentageS5 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dayLightK = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _maxRef = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercMaster = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercZone1 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercZone2 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        #endregion


        #region FunctionItem overrides

        /// <summary>
        /// The body is empty, so refreshing errors adds no checks on any of these options.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// Copies nothing from the given item, so updating from another item leaves every option
        /// here unchanged.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every property in this region follows one pattern: the getter returns the stored option
        /// object, and the setter stores a new object and calls OnPropertyChanged with a name only
        /// when it compares unequal to the current one.
        /// </summary>
        public OptionRangeValued<int> LuxDiffForceUpdate
        {
            get
            {
                return _luxDiffForceUpdate;
            }
            set
            {
                // Re-assigning the object that was just read compares equal, so no notification is
                // raised. Only a different option object triggers the event.
                if (_luxDiffForceUpdate != value)
                {
                    _luxDiffForceUpdate = value;
                    // The string given here is the name listeners receive, so renaming the
                    // property means changing this string to match.
                    OnPropertyChanged("LuxDiffForceUpdate");
                }
            }
        }

        public OptionRangeValued<int> SoftStart
        {
            get
            {
                return _softStart;
            }
            set
            {
                if (_softStart != value)
                {
                    _softStart = value;
                    OnPropertyChanged("SoftStart");
                }
            }
        }

        public OptionRangeValued<int> SoftStop
        {
            get
            {
                return _softStop;
            }
            set
            {
                if (_softStop != value)
                {
                    _softStop = value;
                    OnPropertyChanged("SoftStop");
                }
            }
        }

        public OptionRangeValued<int> UpRegulationTime
        {
            get
            {
                return _upRegulationTime;
            }
            set
            {
                if (_upRegulationTime != value)
                {
                    _upRegulationTime = value;
                    OnPropertyChanged("UpRegulationTime");
                }
            }
        }

        public OptionRangeValued<int> DownRegulationTime
        {
            get
            {
                return _downRegulationTime;
            }
            set
            {
                if (_downRegulationTime != value)
                {
                    _downRegulationTime = value;
                    OnPropertyChanged("DownRegulationTime");
                }
            }
        }

        /// <summary>
        /// Single-valued integer option rather than a range option; its setter follows the same
        /// compare-then-notify pattern.
        /// </summary>
        public OptionSingleValued<int> StartOnLevel
        {
            get
            {
                return _startOnLevel;
            }
            set
            {
                if (_startOnLevel != value)
                {
                    _startOnLevel = value;
                    OnPropertyChanged("StartOnLevel");
                }
            }
        }

        /// <summary>
        /// Boolean single-valued option, exposed with the same compare-then-notify setter as the
        /// range options.
        /// </summary>
        public OptionSingleValued<bool> StartFromPercentage
        {
            get
            {
                return _startFromPercentage;
            }
            set
            {
                if (_startFromPercentage != value)
                {
                    _startFromPercentage = value;
                    OnPropertyChanged("StartFromPercentage");
                }
            }
        }

        public OptionRangeValued<int> VirtualOffLevelThreshold
        {
            get
            {
                return _virtualOffLevelThreshold;
            }
            set
            {
                if (_virtualOffLevelThreshold != value)
                {
                    _virtualOffLevelThreshold = value;
                    OnPropertyChanged("VirtualOffLevelThreshold");
                }
            }
        }

        public OptionRangeValued<int> Hysteresys
        {
            get
            {
                return _hysteresys;
            }
            set
            {
                if (_hysteresys != value)
                {
                    _hysteresys = value;
                    OnPropertyChanged("Hysteresys");
                }
            }
        }

        /// <summary>
        /// Backed by the _dealyOn field, which the constructor and Reset also use under that name.
        /// </summary>
        public OptionRangeValued<int> DelayOn
        {
            get
            {
                return _dealyOn;
            }
            set
            {
                if (_dealyOn != value)
                {
                    _dealyOn = value;
                    OnPropertyChanged("OnDelay");
                }
            }
        }


        public OptionRangeValued<int> FailState
        {
            get
            {
                return _failState;
            }
            set
            {
                if (_failState != value)
                {
                    _failState = value;
                    OnPropertyChanged("FailState");
                }
            }
        }

        /// <summary>
        /// First of the four lux reference options for S2 to S5. Each has its own field and
        /// notification name, and all four are reset together.
        /// </summary>
        public OptionRangeValued<int> LuxRefS2
        {
            get
            {
                return _luxRefS2;
            }
            set
            {
                if (_luxRefS2 != value)
                {
                    _luxRefS2 = value;
                    OnPropertyChanged("LuxRefS2");
                }
            }
        }

        public OptionRangeValued<int> LuxRefS3
        {
            get
            {
                return _luxRefS3;
            }
            set
            {
                if (_luxRefS3 != value)
                {
                    _luxRefS3 = value;
                    OnPropertyChanged("LuxRefS3");
                }
            }
        }

        public OptionRangeValued<int> LuxRefS4
        {
            get
            {
                return _luxRefS4;
            }
            set
            {
                if (_luxRefS4 != value)
                {
                    _luxRefS4 = value;
                    OnPropertyChanged("LuxRefS4");
                }
            }
        }

        public OptionRangeValued<int> LuxRefS5
        {
            get
            {
                return _luxRefS5;
            }
            set
            {
                if (_luxRefS5 != value)
                {
                    _luxRefS5 = value;
                    OnPropertyChanged("LuxRefS5");
                }
            }
        }

        /// <summary>
        /// Calibrated lux options for S2 to S5, one property per slot and each built from the
        /// SingleRangeInt family.
        /// </summary>
        public OptionRangeValued<int> LuxCalibratedS2
        {
            get
            {
                return _luxCalibratedS2;
            }
            set
            {
                if (_luxCalibratedS2 != value)
                {
                    _luxCalibratedS2 = value;
                    OnPropertyChanged("LuxCalibratedS2");
                }
            }
        }

        public OptionRangeValued<int> LuxCalibratedS3
        {
            get
            {
                return _luxCalibratedS3;
            }
            set
            {
                if (_luxCalibratedS3 != value)
                {
                    _luxCalibratedS3 = value;
                    OnPropertyChanged("LuxCalibratedS3");
                }
            }
        }

        public OptionRangeValued<int> LuxCalibratedS4
        {
            get
            {
                return _luxCalibratedS4;
            }
            set
            {
                if (_luxCalibratedS4 != value)
                {
                    _luxCalibratedS4 = value;
                    OnPropertyChanged("LuxCalibratedS4");
                }
            }
        }

        public OptionRangeValued<int> LuxCalibratedS5
        {
            get
            {
                return _luxCalibratedS5;
            }
            set
            {
                if (_luxCalibratedS5 != value)
                {
                    _luxCalibratedS5 = value;
                    OnPropertyChanged("LuxCalibratedS5");
                }
            }
        }

        /// <summary>
        /// Reference percentage options for S2 to S5, structured the same way as the lux reference
        /// and calibrated groups above.
        /// </summary>
        public OptionRangeValued<int> RefPercentageS2
        {
            get
            {
                return _refPercentageS2;
            }
            set
            {
                if (_refPercentageS2 != value)
                {
                    _refPercentageS2 = value;
                    OnPropertyChanged("RefPercentageS2");
                }
            }
        }

        public OptionRangeValued<int> RefPercentageS3
        {
            get
            {
                return _refPercentageS3;
            }
            set
            {
                if (_refPercentageS3 != value)
                {
                    _refPercentageS3 = value;
                    OnPropertyChanged("RefPercentageS3");
                }
            }
        }

        public OptionRangeValued<int> RefPercentageS4
        {
            get
            {
                return _refPercentageS4;
            }
            set
            {
                if (_refPercentageS4 != value)
                {
                    _refPercentageS4 = value;
                    OnPropertyChanged("RefPercentageS4");
                }
            }
        }

        public OptionRangeValued<int> RefPercentageS5
        {
            get
            {
                return _refPercentageS5;
            }
            set
            {
                if (_refPercentageS5 != value)
                {
                    _refPercentageS5 = value;
                    OnPropertyChanged("RefPercentageS5");
                }
            }
        }

        public OptionRangeValued<int> ManualModeTimeout
        {
            get
            {
                return _manualModeTimeout;
            }
            set
            {
                if (_manualModeTimeout != value)
                {
                    _manualModeTimeout = value;
                    OnPropertyChanged("ManualModeTimeout");
                }
            }
        }

        /// <summary>
        /// Boolean single-valued option; like the others, replacing it notifies listeners only when
        /// a different object is set.
        /// </summary>
        public OptionSingleValued<bool> DisableManualWhenOff
        {
            get
            {
                return _disableManualWhenOff;
            }
            set
            {
                if (_disableManualWhenOff != value)
                {
                    _disableManualWhenOff = value;
                    OnPropertyChanged("DisableManualWhenOff");
                }
            }
        }

        public OptionRangeValued<int> ManualAdjustmentStep
        {
            get
            {
                return _manualAdjustmentStep;
            }
            set
            {
                if (_manualAdjustmentStep != value)
                {
                    _manualAdjustmentStep = value;
                    OnPropertyChanged("ManualAdjustmentStep");
                }
            }
        }

        /// <summary>
        /// Double-valued range option, typed OptionRangeValued&lt;double&gt; to match the family it
        /// was created with.
        /// </summary>
        public OptionRangeValued<double> ManualAdjustmentTime
        {
            get
            {
                return _manualAdjustmentTime;
            }
            set
            {
                if (_manualAdjustmentTime != value)
                {
                    _manualAdjustmentTime = value;
                    OnPropertyChanged("ManualAdjustmentTime");
                }
            }
        }

        /// <summary>
        /// The second double-valued range option, created with the SingleRangeDouble family.
        /// </summary>
        public OptionRangeValued<double> DayLightK
        {
            get
            {
                return _dayLightK;
            }
            set
            {
                if (_dayLightK != value)
                {
                    _dayLightK = value;
                    OnPropertyChanged("DayLightK");
                }
            }
        }

        public OptionRangeValued<int> MaxRef
        {
            get
            {
                return _maxRef;
            }
            set
            {
                if (_maxRef != value)
                {
                    _maxRef = value;
                    OnPropertyChanged("MaxRef");
                }
            }
        }
        /// <summary>
        /// The master and the two zone reference percentages form one group with MaxRef; Reset
        /// restores them one after another.
        /// </summary>
        public OptionRangeValued<int> RefPercMaster
        {
            get
            {
                return _refPercMaster;
            }
            set
            {
                if (_refPercMaster != value)
                {
                    _refPercMaster = value;
                    OnPropertyChanged("RefPercMaster");
                }
            }
        }

        public OptionRangeValued<int> RefPercZone1
        {
            get
            {
                return _refPercZone1;
            }
            set
            {
                if (_refPercZone1 != value)
                {
                    _refPercZone1 = value;
                    OnPropertyChanged("RefPercZone1");
                }
            }
        }

        public OptionRangeValued<int> RefPercZone2
        {
            get
            {
                return _refPercZone2;
            }
            set
            {
                if (_refPercZone2 != value)
                {
                    _refPercZone2 = value;
                    OnPropertyChanged("RefPercZone2");
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs base.Reset first, so the item-level state is restored before any option. Every one
        /// of the thirty-two option fields then resets itself, so a new option field must be added
        /// here too or it keeps its value across a reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Each call acts on its own option, and no reset reads another option's value, so
            // their order among themselves does not affect the result.
            _upRegulationTime.Reset();
            _downRegulationTime.Reset();
            _softStart.Reset();
            _softStop.Reset();
            _startOnLevel.Reset();
            _startFromPercentage.Reset();
            _virtualOffLevelThreshold.Reset();
            _hysteresys.Reset();
            _dealyOn.Reset();
            _failState.Reset();
            _maxRef.Reset();
            _refPercMaster.Reset();
            _refPercZone1.Reset();
            _refPercZone2.Reset();
            // The force-update option and the S2 to S5 groups are reset after the zone settings,
            // completing the full set created in the constructor.
            _luxDiffForceUpdate.Reset();
            _luxRefS2.Reset();
            _luxRefS3.Reset();
            _luxRefS4.Reset();
            _luxRefS5.Reset();
            _luxCalibratedS2.Reset();
            _luxCalibratedS3.Reset();
            _luxCalibratedS4.Reset();
            _luxCalibratedS5.Reset();
            _refPercentageS2.Reset();
            _refPercentageS3.Reset();
            _refPercentageS4.Reset();
            _refPercentageS5.Reset();
            _disableManualWhenOff.Reset();
            _manualAdjustmentStep.Reset();
            _manualAdjustmentTime.Reset();
            _manualModeTimeout.Reset();
            _dayLightK.Reset();
        }
    }
}
