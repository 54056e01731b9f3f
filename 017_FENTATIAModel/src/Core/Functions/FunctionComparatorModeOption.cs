/*
 * Keeps the settings of a comparator function item: four comparison-mode flags, on and off delays,
 * a hysteresis value with a flag option for hysteresis-as-value mode, and a roller-blind flag.
 * Each boolean mode setter records the first value it receives as that mode's default, and Reset
 * later writes those defaults back through the same setters. Setters raise a change notification
 * only when the stored value differs, and the mode setters also notify VisibilityDoubleThreshold.
 * OnUpdateFrom and UpdateErrors are empty, so copying from another item and error checks do
 * nothing here.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionComparatorModeOption : FunctionItemValued
    {
        /// <summary>
        /// Each comparison mode is set on its own, and nothing in this class keeps them exclusive,
        /// so several can be true at once.
        /// </summary>
        private bool _lowerThan;
        private bool _higherThan;
        private bool _insideInterval;
        private bool _outsideInterval;
        /// <summary>
        /// Null until the matching setter first runs. That first value, even false, becomes the
        /// default Reset restores, and later assignments never change it.
        /// </summary>
        private bool? _default_lowerThan;
        private bool? _default_higherThan;
        private bool? _default_insideInterval;
        private bool? _default_outsideInterval;
        /// <summary>
        /// Option objects built in the constructor. The setters can swap in other instances, and
        /// Reset then acts on whichever instance is current.
        /// </summary>
        private OptionSingleValued<bool> _isHisteresisValueMode;
        private OptionRangeValued<Double> _hysteresisAsValue;
        /// <summary>
        /// Plain flag with no recorded default, so Reset leaves it unchanged.
        /// </summary>
        private bool _isRollerblindComparator;
        private OptionRangeValued<int> _delayOn;
        private OptionRangeValued<int> _delayOff;

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionComparatorModeOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // The delays and the hysteresis-mode flag are constructed directly for the owning
            // function with their option family.
            _delayOff = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            _delayOn = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            // Fetched through the factory and cast with as, so the field is null if the factory
            // returns an object of another type.
            _hysteresisAsValue = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<Double>;
            _isHisteresisValueMode = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        public override void UpdateErrors()
        {
        }

        public OptionSingleValued<bool> IsHisteresisValueMode
        {
            get
            {
                return this._isHisteresisValueMode;
            }

            set
            {
                // Assigning the instance already held raises no notification.
                if (this._isHisteresisValueMode != value)
                {
                    this._isHisteresisValueMode = value;
                    OnPropertyChanged("IsHisteresisValueMode");
                }
            }
        }

        public OptionRangeValued<Double> HysteresisAsValue
        {
            get
            {
                return this._hysteresisAsValue;
            }

            set
            {
                if (this._hysteresisAsValue != value)
                {
                    this._hysteresisAsValue = value;
                    OnPropertyChanged("HysteresisAsValue");
                }
            }
        }

        public bool IsRollerblindComparator
        {
            get
            {
                return this._isRollerblindComparator;
            }

            set
            {
                if (this._isRollerblindComparator != value)
                {
                    this._isRollerblindComparator = value;
                    OnPropertyChanged("IsRollerblindComparator");
                }
            }
        }

        public bool LowerThan
        {
            get
            {
                return this._lowerThan;
            }
            set
            {
                // The default is captured before the change check, so the first assignment is
                // recorded even when it equals the current value. For example, setting true, then
                // false, then calling Reset leaves LowerThan true.
                if (_default_lowerThan == null)
                {
                    this._default_lowerThan = value;
                }
                if (this._lowerThan != value)
                {
                    this._lowerThan = value;
                    OnPropertyChanged("LowerThan");
                    // Any mode change also notifies VisibilityDoubleThreshold, so bindings on it
                    // re-evaluate whenever the mode set changes.
                    OnPropertyChanged("VisibilityDoubleThreshold");
                }
            }
        }
        public bool HigherThan
        {
            get
            {
                return this._higherThan;
            }
            set
            {
                if (_default_higherThan == null)
                {
                    this._default_higherThan = value;
                }
                if (this._higherThan != value)
                {
                    this._higherThan = value;
                    OnPropertyChanged("HigherThan");
                    OnPropertyChanged("VisibilityDoubleThreshold");
                }
            }
        }
        public bool InsideInterval
        {
            get
            {
                return this._insideInterval;
            }
            set
            {
                if (_default_insideInterval == null)
                {
                    this._default_insideInterval = value;
                }
                if (this._insideInterval != value)
                {
                    this._insideInterval = value;
                    OnPropertyChanged("InsideInterval");
                    OnPropertyChanged("VisibilityDoubleThreshold");
                }
            }
        }
        public bool OutsideInterval
        {
            get
            {
                return this._outsideInterval;
            }
            set
            {
                if (_default_outsideInterval == null)
                {
                    this._default_outsideInterval = value;
                }
                if (this._outsideInterval != value)
                {
                    this._outsideInterval = value;
                    OnPropertyChanged("OutsideInterval");
                    OnPropertyChanged("VisibilityDoubleThreshold");
                }
            }
        }

        public OptionRangeValued<int> DelayOn
        {
            get
            {
                return this._delayOn;
            }

            set
            {
                if (this._delayOn != value)
                {
                    this._delayOn = value;
                    OnPropertyChanged("DelayOn");
                }
            }
        }

        public OptionRangeValued<int> DelayOff
        {
            get
            {
                return this._delayOff;
            }

            set
            {
                if (this._delayOff != value)
                {
                    this._delayOff = value;
                    OnPropertyChanged("DelayOff");
                }
            }
        }

        public override void Reset()
        {
            // The base state is reset first. Each mode is then restored through its setter, so a
            // notification fires only where the value actually changes, and a mode never assigned
            // keeps its current value.
            base.Reset();
            if (_default_lowerThan != null)
                LowerThan = _default_lowerThan.Value;
            if (_default_higherThan != null)
                HigherThan = _default_higherThan.Value;
            if (_default_insideInterval != null)
                InsideInterval = _default_insideInterval.Value;
            if (_default_outsideInterval != null)
                OutsideInterval = _default_outsideInterval.Value;

            // The option objects reset themselves. HysteresisAsValue and IsRollerblindComparator
            // are not touched by this method.
            _delayOn.Reset();
            _delayOff.Reset();
            _isHisteresisValueMode.Reset();
        }
    }
}
