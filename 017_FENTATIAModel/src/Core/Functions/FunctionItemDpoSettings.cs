/*
 * Holds nine settings for a function item: seven double-valued range options (a DPO timeout plus
 * maximum and overwrite values for entry, exit and combined entry/exit counters) and two boolean
 * range options (people filter and anti-tailgating). The constructor creates every option, binding
 * each to the owning function and to a fixed option family. Each option is exposed through a
 * property whose setter replaces the whole option object and raises a change notification. Reset
 * clears the inherited state first and then each option. The UpdateErrors and OnUpdateFrom
 * overrides have empty bodies, so neither reads nor changes these options.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Class that handles each Function Item Settings.
    /// </summary>
    public class FunctionItemDpoSettings : FunctionItemValued
    {
        /// <summary>
        /// The seven double options all use the SingleRangeDouble family. Each field is non-null
        /// after construction unless a setter later assigns null, and Reset would then throw.
        /// </summary>
        private OptionRangeValued<double> _dpoTimeout;
        private OptionRangeValued<double> _maxEntryExitCounter;
        private OptionRangeValued<double> _maxEntryCounter;
        private OptionRangeValued<double> _maxExitCounter;
        private OptionRangeValued<double> _overwriteEntryExitCounter;
        private OptionRangeValued<double> _overwriteEntryCounter;
        private OptionRangeValued<double> _overwriteExitCounter;
        /// <summary>
        /// The two boolean settings use the SingleRangeBool family, not a single-valued bool
        /// option, so they are reset and handled the same way as the range options above.
        /// </summary>
        private OptionRangeValued<bool> _peopleFilterEnabled;
        private OptionRangeValued<bool> _antiTailgatingEnabled;


        /// <summary>
        /// DPO Timeout.
        /// </summary>
        public OptionRangeValued<double> DpoTimeout
        {
            get { return _dpoTimeout; }
            set
            {
                // The old and new option objects are compared with !=, so assigning the same
                // option again raises no notification. The same guard appears in every setter in
                // this class.
                if (_dpoTimeout != value)
                {
                    _dpoTimeout = value;
                    // The string must match the property name exactly, because listeners match on
                    // that name and the compiler does not check the literal. Renaming a property
                    // without updating its string would leave listeners unaware of the change.
                    OnPropertyChanged("DpoTimeout");
                }
            }
        }

        /// <summary>
        /// Max Entry/Exit Counter.
        /// </summary>
        public OptionRangeValued<double> MaxEntryExitCounter
        {
            get { return _maxEntryExitCounter; }
            set
            {
                if (_maxEntryExitCounter != value)
                {
                    _maxEntryExitCounter = value;
                    OnPropertyChanged("MaxEntryExitCounter");
                }
            }
        }

        /// <summary>
        /// Max Entry Counter.
        /// </summary>
        public OptionRangeValued<double> MaxEntryCounter
        {
            get { return _maxEntryCounter; }
            set
            {
                if (_maxEntryCounter != value)
                {
                    _maxEntryCounter = value;
                    OnPropertyChanged("MaxEntryCounter");
                }
            }
        }

        /// <summary>
        /// Max Exit Counter.
        /// </summary>
        public OptionRangeValued<double> MaxExitCounter
        {
            get { return _maxExitCounter; }
            set
            {
                if (_maxExitCounter != value)
                {
                    _maxExitCounter = value;
                    OnPropertyChanged("MaxExitCounter");
                }
            }
        }

        /// <summary>
        /// Overwrite Entry/Exit Counter.
        /// </summary>
        public OptionRangeValued<double> OverwriteEntryExitCounter
        {
            get { return _overwriteEntryExitCounter; }
            set
            {
                if (_overwriteEntryExitCounter != value)
                {
                    _overwriteEntryExitCounter = value;
                    OnPropertyChanged("OverwriteEntryExitCounter");
                }
            }
        }

        /// <summary>
        /// Overwrite Entry Counter.
        /// </summary>
        public OptionRangeValued<double> OverwriteEntryCounter
        {
            get { return _overwriteEntryCounter; }
            set
            {
                if (_overwriteEntryCounter != value)
                {
                    _overwriteEntryCounter = value;
                    OnPropertyChanged("OverwriteEntryCounter");
                }
            }
        }

        /// <summary>
        /// Overwrite Exit Counter.
        /// </summary>
        public OptionRangeValued<double> OverwriteExitCounter
        {
            get { return _overwriteExitCounter; }
            set
            {
                if (_overwriteExitCounter != value)
                {
                    _overwriteExitCounter = value;
                    OnPropertyChanged("OverwriteExitCounter");
                }
            }
        }

        /// <summary>
        /// People Filter Enabled.
        /// </summary>
        public OptionRangeValued<bool> PeopleFilterEnabled
        {
            get { return _peopleFilterEnabled; }
            set
            {
                if (_peopleFilterEnabled != value)
                {
                    _peopleFilterEnabled = value;
                    OnPropertyChanged("PeopleFilterEnabled");
                }
            }
        }

        /// <summary>
        /// Anti-Tailgating Enabled.
        /// </summary>
        public OptionRangeValued<bool> AntiTailgatingEnabled
        {
            get { return _antiTailgatingEnabled; }
            set
            {
                if (_antiTailgatingEnabled != value)
                {
                    _antiTailgatingEnabled = value;
                    OnPropertyChanged("AntiTailgatingEnabled");
                }
            }
        }

        #region Construction
        /// <summary>
        /// The base constructor runs first with the function, ordinal counter and name, and then
        /// the options are created. Every option receives the same fun instance, which ties each
        /// setting to the function that owns this item.
        /// </summary>
        public FunctionItemDpoSettings(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // Options are created directly with new rather than through a factory, so their
            // concrete type is fixed here.
            _dpoTimeout = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _maxEntryExitCounter = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _maxEntryCounter = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _maxExitCounter = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _overwriteEntryExitCounter = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _overwriteEntryCounter = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _overwriteExitCounter = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            _peopleFilterEnabled = new OptionRangeValued<bool>(fun, OptionFamilies.SingleRangeBool);
            _antiTailgatingEnabled = new OptionRangeValued<bool>(fun, OptionFamilies.SingleRangeBool);
        }
        #endregion

        /// <summary>
        /// Overrides the base check with an empty body and does not call the base version, so this
        /// item reports no errors of its own.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// The body is empty, so updating from another FunctionItem copies none of the nine options
        /// onto this item.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        /// <summary>
        /// Clears the inherited state first, then each option in field order. Because setters can
        /// swap option objects, Reset acts on whichever objects the properties hold at the time of
        /// the call.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _dpoTimeout.Reset();
            _maxEntryExitCounter.Reset();
            _maxEntryCounter.Reset();
            _maxExitCounter.Reset();
            _overwriteEntryExitCounter.Reset();
            _overwriteEntryCounter.Reset();
            _overwriteExitCounter.Reset();
            _peopleFilterEnabled.Reset();
            _antiTailgatingEnabled.Reset();
        }
    }
}
