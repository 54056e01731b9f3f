/*
 * Builds a function item with twenty-eight options: twenty-five integer range options, two boolean
 * single-value options and one double range option. The constructor fetches each option from
 * FactoryOption for the owning function. Each property hands out its option object, or swaps it
 * for another and calls OnPropertyChanged on a swap. Reset clears the base item and then all
 * twenty-eight options, each once. UpdateErrors and OnUpdateFrom are empty, so this class adds no
 * error checks and copies nothing from another item.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

using FENTATIA.Model.Factories;
namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Keeps all its settings as option objects; plain values are read and written through those
    /// objects, not through fields of this class.
    /// </summary>
    public class FunctionItemLightDaliSettings : FunctionItemValued
    {
        #region Members

        /// <summary>
        /// The constructor and Reset each touch every one of these fields exactly once, but each in
        /// an order of its own that differs from the declaration order.
        /// </summary>
        OptionRangeValued<int> _luxDiffForceUpdate;
        OptionRangeValued<int> _upRegulationTime;
        OptionRangeValued<int> _downRegulationTime;
        /// <summary>
        /// The first of the two boolean options, created from the SingleValuedBool family rather
        /// than a range family.
        /// </summary>
        OptionSingleValued<bool> _startFromPercentage;
        OptionRangeValued<int> _virtualOffLevelThreshold;
        OptionRangeValued<int> _hysteresys;
        OptionRangeValued<int> _dealyOn;
        OptionRangeValued<int> _failState;
        OptionRangeValued<int> _manualColorModeTimeout;
        /// <summary>
        /// The S2 to S5 suffixes form three groups of four fields (LuxRef, LuxCalibrated,
        /// RefPercentage). Each group is created, exposed and reset the same way.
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
        /// <summary>
        /// The second boolean option, also from SingleValuedBool.
        /// </summary>
        OptionSingleValued<bool> _disableManualWhenOff;
        /// <summary>
        /// The only double-valued option; it comes from the SingleRangeDouble family and is cast to
        /// OptionRangeValued&lt;double&gt;.
        /// </summary>
        OptionRangeValued< double> _dayLightK;
        OptionRangeValued<int> _maxRef;
        OptionRangeValued<int> _refPercMaster;
        OptionRangeValued<int> _refPercZone1;
        OptionRangeValued<int> _refPercZone2;
        #endregion

        #region Constructors

        /// <summary>
        /// fun goes to the base constructor and to each of the twenty-eight factory calls, so all
        /// options are created for the same function; ordinalCounter and name reach only the base.
        /// </summary>
        public FunctionItemLightDaliSettings(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // Each as cast gives null instead of throwing when the factory returns another type.
            // SingleRangeInt must therefore yield OptionRangeValued<int> for the later Reset calls
            // to reach a real object.
            _luxDiffForceUpdate = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _upRegulationTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _downRegulationTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            // SingleValuedBool must yield OptionSingleValued<bool>; the two boolean fields are the
            // only ones built from this family.
            _startFromPercentage = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _virtualOffLevelThreshold = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _hysteresys = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _dealyOn = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _failState = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _manualColorModeTimeout = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            // The two manual-mode options are fetched here, ahead of the lux groups; the order
            // does not change which option type each field receives.
            _manualModeTimeout = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _disableManualWhenOff = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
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
            // Here the family is SingleRangeDouble and the cast is to OptionRangeValued<double>.
            // If the factory returned any other type, _dayLightK would be left null.
            _dayLightK = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _maxRef = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercMaster = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercZone1 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _refPercZone2 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Empty override: this item computes no errors for any of its options.
        /// </summary>
        public override void UpdateErrors()
        {

        }

        /// <summary>
        /// Empty override: fi is never read, so updating from another item copies none of these
        /// twenty-eight options.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Indica se il ciclo di regolazione deve essere aggiornato forzatamente, ignorando anche l'eventuale hysteresys impostato
        /// </summary>
        public OptionRangeValued<int> LuxDiffForceUpdate
        {
            // The getter returns the live option object. Edits made through that object bypass
            // this setter and so raise no LuxDiffForceUpdate notification from this class.
            get { return _luxDiffForceUpdate; }
            set
            {
                // Like every setter here, it replaces the option object and notifies only when !=
                // reports a change, which is reference inequality unless the option type overloads
                // it. No range or null check is made.
                if (_luxDiffForceUpdate != value)
                {
                    _luxDiffForceUpdate = value;
                    OnPropertyChanged("LuxDiffForceUpdate");
                }
            }
        }

        /// <summary>
        /// Indica il tempo in ms in cui aumenta la luce
        /// </summary>
        public OptionRangeValued<int> UpRegulationTime
        {
            get { return _upRegulationTime; }
            set
            {
                if (_upRegulationTime != value)
                {
                    _upRegulationTime = value;
                    OnPropertyChanged("UpRegulationTime");
                }
            }
        }

        /// <summary>
        /// Indica il tempo in ms in cui diminuisce la luce
        /// </summary>
        public OptionRangeValued<int> DownRegulationTime
        {
            get { return _downRegulationTime; }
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
        /// Indica come l'attivazione dell'impianto deve partire quando inicata al livello X di percentuale
        /// </summary>
        public OptionSingleValued<bool> StartFromPercentage
        {
            // Exposes the boolean setting as the option object itself, not as a bool, so callers
            // read and write the flag through that object.
            get { return _startFromPercentage; }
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
            get { return _virtualOffLevelThreshold; }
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
            get { return _hysteresys; }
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
        /// The property is exposed as DelayOn while its backing field is _dealyOn; both names refer
        /// to the same option.
        /// </summary>
        public OptionRangeValued<int> DelayOn
        {
            get { return _dealyOn; }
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
            get { return _failState; }
            set
            {
                if (_failState != value)
                {
                    _failState = value;
                    OnPropertyChanged("FailState");
                }
            }
        }

        public OptionRangeValued<int> ManualColorModeTimeout
        {
            get { return _manualColorModeTimeout; }
            set
            {
                if (_manualColorModeTimeout != value)
                {
                    _manualColorModeTimeout = value;
                    OnPropertyChanged("ManualColorModeTimeout");
                }
            }
        }

        /// <summary>
        /// LuxRefS2 to LuxRefS5, LuxCalibratedS2 to LuxCalibratedS5 and RefPercentageS2 to
        /// RefPercentageS5 follow the same get-and-swap pattern, each notifying with its own
        /// property name.
        /// </summary>
        public OptionRangeValued<int> LuxRefS2
        {
            get { return _luxRefS2; }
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
            get { return _luxRefS3; }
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
            get { return _luxRefS4; }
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
            get { return _luxRefS5; }
            set
            {
                if (_luxRefS5 != value)
                {
                    _luxRefS5 = value;
                    OnPropertyChanged("LuxRefS5");
                }
            }
        }

        public OptionRangeValued<int> LuxCalibratedS2
        {
            get { return _luxCalibratedS2; }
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
            get { return _luxCalibratedS3; }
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
            get { return _luxCalibratedS4; }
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
            get { return _luxCalibratedS5; }
            set
            {
                if (_luxCalibratedS5 != value)
                {
                    _luxCalibratedS5 = value;
                    OnPropertyChanged("LuxCalibratedS5");
                }
            }
        }

        public OptionRangeValued<int> RefPercentageS2
        {
            get { return _refPercentageS2; }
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
            get { return _refPercentageS3; }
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
            get { return _refPercentageS4; }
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
            get { return _refPercentageS5; }
            set
            {
                if (_refPercentageS5 != value)
                {
                    _refPercentageS5 = value;
                    OnPropertyChanged("RefPercentageS5");
                }
            }
        }

        /// <summary>
        /// ManualModeTimeout is cleared near the end of Reset, after the lux and percentage groups.
        /// </summary>
        public OptionRangeValued<int> ManualModeTimeout
        {
            get { return _manualModeTimeout; }
            set
            {
                if (_manualModeTimeout != value)
                {
                    _manualModeTimeout = value;
                    OnPropertyChanged("ManualModeTimeout");
                }
            }
        }

        public OptionSingleValued<bool> DisableManualWhenOff
        {
            get { return _disableManualWhenOff; }
            set
            {
                if (_disableManualWhenOff != value)
                {
                    _disableManualWhenOff = value;
                    OnPropertyChanged("DisableManualWhenOff");
                }
            }
        }

        /// <summary>
        /// Any replacement must be an OptionRangeValued&lt;double&gt;, so an integer range option
        /// cannot be assigned here at compile time.
        /// </summary>
        public OptionRangeValued<double> DayLightK
        {
            get { return _dayLightK; }
            set
            {
                if (_dayLightK != value)
                {
                    _dayLightK = value;
                    OnPropertyChanged("DayLightK");
                }
            }
        }

        /// <summary>
        /// MaxRef and the three RefPerc properties that follow are reset together in Reset, right
        /// after FailState.
        /// </summary>
        public OptionRangeValued<int> MaxRef
        {
            get { return _maxRef; }
            set
            {
                if (_maxRef != value)
                {
                    _maxRef = value;
                    OnPropertyChanged("MaxRef");
                }
            }
        }

        public OptionRangeValued<int> RefPercMaster
        {
            get { return _refPercMaster; }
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
            get { return _refPercZone1; }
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
            get { return _refPercZone2; }
            set
            {
                if (_refPercZone2 != value)
                {
                    _refPercZone2 = value;
                    // The last property of the class. As with the rest, replacing the option here
                    // means Reset later acts on the new object, not the one built in the
                    // constructor.
                    OnPropertyChanged("RefPercZone2");
                }
            }
        }
        #endregion


        /// <summary>
        /// Runs base.Reset first, then Reset on all twenty-eight option fields, each once; every
        /// field must hold an option, not null, by then.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Resets act on whatever objects the fields hold now, so options swapped in through
            // the setters are the ones that get cleared.
            _luxDiffForceUpdate.Reset();
            _manualColorModeTimeout.Reset();
            _luxRefS2.Reset();
            _luxRefS3.Reset();
            _luxRefS4.Reset();
            _luxRefS5.Reset();
            _upRegulationTime.Reset();
            _downRegulationTime.Reset();
            // The two boolean options, here and at _disableManualWhenOff, reset through
            // OptionSingleValued<bool>; all the others reset through the range option type.
            _startFromPercentage.Reset();
            _virtualOffLevelThreshold.Reset();
            _hysteresys.Reset();
            _dealyOn.Reset();
            _failState.Reset();
            _maxRef.Reset();
            _refPercMaster.Reset();
            _refPercZone1.Reset();
            _refPercZone2.Reset();
            _luxCalibratedS2.Reset();
            _luxCalibratedS3.Reset();
            _luxCalibratedS4.Reset();
            _luxCalibratedS5.Reset();
            _refPercentageS2.Reset();
            _refPercentageS3.Reset();
            _refPercentageS4.Reset();
            _refPercentageS5.Reset();
            _disableManualWhenOff.Reset();
            _manualModeTimeout.Reset();
            // The double option is reset last; after this line every field has been cleared once.
            _dayLightK.Reset();
        }
    }
}
