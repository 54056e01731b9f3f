/*
 * Holds the settings of an output function item: a measure unit, double range options for error
 * state, external minimum and maximum range, work-hour limit and work-hour counter, and three bool
 * work-hour setting options. The constructor obtains the double options from FactoryOption with
 * the SingleRangeDouble family and casts them with as. The bool options are constructed directly.
 * Each setting is exposed through a property that stores a new value or object and raises a change
 * notification through the base class only when != reports a difference. No Reset override appears
 * in this class.
 */
using System.ServiceModel;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Utilities;
using System;
using System.Security.Policy;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Marks the type for runtime serialization, so serializers that honour this attribute may
    /// write its fields.
    /// </summary>
    [Serializable]
    public class FunctionItemTwinAnDigOutputOption : FunctionItemValued
    {
        /// <summary>
        /// Enum field; until assigned it holds default(MeasureUnits), the member with value 0.
        /// </summary>
        private MeasureUnits _measureUnitType;
        /// <summary>
        /// The double options are filled by the constructor from FactoryOption; because of the as
        /// cast, a field stays null rather than throwing if the factory returns some other type.
        /// </summary>
        private OptionRangeValued<double> _errorState;
        private OptionRangeValued<double> _workHourLimit;
        private OptionRangeValued<double> _externalMinRange;
        private OptionRangeValued<double> _externalMaxRange;
        /// <summary>
        /// Three separate bool options; nothing in this class keeps them mutually exclusive or ties
        /// them to one another.
        /// </summary>
        private OptionSingleValued<bool> _workHourSettingMinute;
        private OptionSingleValued<bool> _workHourSettingHour60;
        private OptionSingleValued<bool> _workHourSettingHour100;
        /// <summary>
        /// Counter and limit are independent options; no code here compares the counter with the
        /// limit.
        /// </summary>
        private OptionRangeValued<double> _workHourCounter;



        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        /// <summary>
        /// The base constructor runs first with function, ordinal and name, so base state exists
        /// before any option is created.
        /// </summary>
        public FunctionItemTwinAnDigOutputOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Each GetOption call passes the same function and family; the order of these calls is
            // the order in which the options are requested.
            _workHourLimit = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _workHourCounter = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _externalMinRange =  FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _externalMaxRange = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _errorState = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            // The bool options are built with their own constructor rather than the factory, so
            // they are never null after construction.
            _workHourSettingMinute = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            _workHourSettingHour60 = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            _workHourSettingHour100 = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        public override void UpdateErrors()
        {

        }
        public MeasureUnits MeasureUnitType
        {
            get { return _measureUnitType; }
            set
            {
                // Enum comparison is by value: setting the unit already held raises no event.
                if (_measureUnitType != value)
                {
                    _measureUnitType = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => MeasureUnitType));
                }
            }
        }
        public OptionRangeValued<double> ErrorState
        {
            get { return _errorState; }
            set
            {
                if (_errorState != value)
                {
                    _errorState = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => ErrorState));
                }
            }
        }
        public OptionRangeValued<double> WorkHourLimit
        {
            get { return _workHourLimit; }
            set
            {
                if (_workHourLimit != value)
                {
                    _workHourLimit = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => WorkHourLimit));
                }
            }
        }
        public OptionRangeValued<double> ExternalMinRange
        {
            get { return _externalMinRange; }
            set
            {
                // Min and max are stored as separate options, and nothing here checks that the
                // minimum stays below the maximum.
                if (_externalMinRange != value)
                {
                    _externalMinRange = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => ExternalMinRange));
                }
            }
        }
        public OptionRangeValued<double> ExternalMaxRange
        {
            get { return _externalMaxRange; }
            set
            {
                if (_externalMaxRange != value)
                {
                    _externalMaxRange = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => ExternalMaxRange));
                }
            }
        }
        public OptionSingleValued<bool> WorkHourSettingMinute
        {
            get { return _workHourSettingMinute; }
            set
            {
                // Setter swaps the whole option object; listeners on the old object are not told,
                // only listeners on this item.
                if (_workHourSettingMinute != value)
                {
                    _workHourSettingMinute = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => WorkHourSettingMinute));
                }
            }
        }
        public OptionSingleValued<bool> WorkHourSettingHour60
        {
            get { return _workHourSettingHour60; }
            set
            {
                if (_workHourSettingHour60 != value)
                {
                    _workHourSettingHour60 = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => WorkHourSettingHour60));
                }
            }
        }
        public OptionSingleValued<bool> WorkHourSettingHour100
        {
            get { return _workHourSettingHour100; }
            set
            {
                if (_workHourSettingHour100 != value)
                {
                    _workHourSettingHour100 = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => WorkHourSettingHour100));
                }
            }
        }
        public OptionRangeValued<double> WorkHourCounter
        {
            get { return _workHourCounter; }
            set
            {
                // Same pattern: != decides whether the new counter object replaces the old one and
                // triggers a notification.
                if (_workHourCounter != value)
                {
                    _workHourCounter = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => WorkHourCounter));
                }
            }
        }


    }
}
