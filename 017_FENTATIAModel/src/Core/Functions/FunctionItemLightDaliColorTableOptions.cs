/*
 * Builds a function item that carries sixteen integer range options, exposed as RtcTime1 to
 * RtcTime8 and RtcColor1 to RtcColor8. The constructor asks FactoryOption for each option for the
 * owning function. The properties hand out those option objects, or swap one for another and
 * notify on a swap. Reset clears the base item first and then every option. UpdateErrors and
 * OnUpdateFrom add no work of their own, so this class adds no error checks and copies nothing
 * from another item.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Factories;
namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Marks the type for runtime serialization of its fields, which include the sixteen option
    /// references below.
    /// </summary>
    [Serializable]
    public class FunctionItemLightDaliColorTableOptions : FunctionItemValued
    {
        #region Members
        /// <summary>
        /// Each field holds an option object rather than a plain int, and the edited value lives
        /// inside that object. These fields change only through the constructor or the property
        /// setters.
        /// </summary>
        OptionRangeValued<int> _rtcTime1;
        OptionRangeValued<int> _rtcTime2;
        OptionRangeValued<int> _rtcTime3;
        OptionRangeValued<int> _rtcTime4;
        OptionRangeValued<int> _rtcTime5;
        OptionRangeValued<int> _rtcTime6;
        OptionRangeValued<int> _rtcTime7;
        OptionRangeValued<int> _rtcTime8;
        /// <summary>
        /// The colour set matches the time set in type and count: eight SingleRangeInt options,
        /// exposed and reset the same way.
        /// </summary>
        OptionRangeValued<int> _rtcColor1;
        OptionRangeValued<int> _rtcColor2;
        OptionRangeValued<int> _rtcColor3;
        OptionRangeValued<int> _rtcColor4;
        OptionRangeValued<int> _rtcColor5;
        OptionRangeValued<int> _rtcColor6;
        OptionRangeValued<int> _rtcColor7;
        OptionRangeValued<int> _rtcColor8;
        #endregion

        #region Constructors

        /// <summary>
        /// fun is passed to the base constructor and to FactoryOption for every option, so all
        /// sixteen options are created for the same function; ordinalCounter and name go only to
        /// the base.
        /// </summary>
        public FunctionItemLightDaliColorTableOptions(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // The as cast yields null instead of throwing when the factory returns something other
            // than OptionRangeValued<int>. SingleRangeInt must therefore produce that type for the
            // later Reset calls to reach a real object.
            _rtcTime1 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcTime2 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcTime3 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcTime4 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcTime5 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcTime6 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcTime7 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcTime8 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            // Same family and function as the time options, with one factory call per field,
            // sixteen calls in all.
            _rtcColor1 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcColor2 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcColor3 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcColor4 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcColor5 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcColor6 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcColor7 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            _rtcColor8 = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        #endregion

        #region Properties


        /// <summary>
        /// The getter returns the live option object, so a caller that changes its value does so
        /// without this setter and gets no RtcTime1 notification from this class.
        /// </summary>
        public OptionRangeValued<int> RtcTime1
        {
            get { return _rtcTime1; }
            // The setter swaps the whole option object. It stores the value and notifies only when
            // != reports a difference, which is reference inequality unless the option type
            // overloads it.
            set
            {
                if (_rtcTime1 != value)
                {
                    _rtcTime1 = value;
                    // The name passed equals the property name, so a listener keyed on RtcTime1
                    // sees this swap.
                    OnPropertyChanged("RtcTime1");
                }
            }
        }
        public OptionRangeValued<int> RtcTime2
        {
            get { return _rtcTime2; }
            set
            {
                if (_rtcTime2 != value)
                {
                    _rtcTime2 = value;
                    OnPropertyChanged("RtcTime2");
                }
            }
        }
        public OptionRangeValued<int> RtcTime3
        {
            get { return _rtcTime3; }
            set
            {
                if (_rtcTime3 != value)
                {
                    _rtcTime3 = value;
                    OnPropertyChanged("RtcTime3");
                }
            }
        }
        public OptionRangeValued<int> RtcTime4
        {
            get { return _rtcTime4; }
            set
            {
                if (_rtcTime4 != value)
                {
                    _rtcTime4 = value;
                    OnPropertyChanged("RtcTime4");
                }
            }
        }
        public OptionRangeValued<int> RtcTime5
        {
            get { return _rtcTime5; }
            set
            {
                if (_rtcTime5 != value)
                {
                    _rtcTime5 = value;
                    OnPropertyChanged("RtcTime5");
                }
            }
        }
        public OptionRangeValued<int> RtcTime6
        {
            get { return _rtcTime6; }
            set
            {
                if (_rtcTime6 != value)
                {
                    _rtcTime6 = value;
                    OnPropertyChanged("RtcTime6");
                }
            }
        }
        public OptionRangeValued<int> RtcTime7
        {
            get { return _rtcTime7; }
            set
            {
                if (_rtcTime7 != value)
                {
                    _rtcTime7 = value;
                    OnPropertyChanged("RtcTime7");
                }
            }
        }
        /// <summary>
        /// RtcTime8 closes the time set. Like the other seven setters it makes no range or null
        /// check, so any option object, including null, can be stored.
        /// </summary>
        public OptionRangeValued<int> RtcTime8
        {
            get { return _rtcTime8; }
            set
            {
                if (_rtcTime8 != value)
                {
                    _rtcTime8 = value;
                    OnPropertyChanged("RtcTime8");
                }
            }
        }


        /// <summary>
        /// RtcColor1 to RtcColor8 repeat the RtcTime pattern, each notifying with its own property
        /// name.
        /// </summary>
        public OptionRangeValued<int> RtcColor1
        {
            get { return _rtcColor1; }
            set
            {
                if (_rtcColor1 != value)
                {
                    _rtcColor1 = value;
                    OnPropertyChanged("RtcColor1");
                }
            }
        }
        public OptionRangeValued<int> RtcColor2
        {
            get { return _rtcColor2; }
            set
            {
                if (_rtcColor2 != value)
                {
                    _rtcColor2 = value;
                    OnPropertyChanged("RtcColor2");
                }
            }
        }
        public OptionRangeValued<int> RtcColor3
        {
            get { return _rtcColor3; }
            set
            {
                if (_rtcColor3 != value)
                {
                    _rtcColor3 = value;
                    OnPropertyChanged("RtcColor3");
                }
            }
        }
        public OptionRangeValued<int> RtcColor4
        {
            get { return _rtcColor4; }
            set
            {
                if (_rtcColor4 != value)
                {
                    _rtcColor4 = value;
                    OnPropertyChanged("RtcColor4");
                }
            }
        }
        public OptionRangeValued<int> RtcColor5
        {
            get { return _rtcColor5; }
            set
            {
                if (_rtcColor5 != value)
                {
                    _rtcColor5 = value;
                    OnPropertyChanged("RtcColor5");
                }
            }
        }
        public OptionRangeValued<int> RtcColor6
        {
            get { return _rtcColor6; }
            set
            {
                if (_rtcColor6 != value)
                {
                    _rtcColor6 = value;
                    OnPropertyChanged("RtcColor6");
                }
            }
        }
        public OptionRangeValued<int> RtcColor7
        {
            get { return _rtcColor7; }
            set
            {
                if (_rtcColor7 != value)
                {
                    _rtcColor7 = value;
                    OnPropertyChanged("RtcColor7");
                }
            }
        }
        /// <summary>
        /// Swapping an option here also changes what Reset will clear, because Reset works on the
        /// current fields and not on the objects built in the constructor.
        /// </summary>
        public OptionRangeValued<int> RtcColor8
        {
            get { return _rtcColor8; }
            set
            {
                if (_rtcColor8 != value)
                {
                    _rtcColor8 = value;
                    OnPropertyChanged("RtcColor8");
                }
            }
        }
        #endregion


        /// <summary>
        /// Runs base.Reset first, then Reset on each of the sixteen options in declaration order;
        /// every field must hold an option, not null, by then.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _rtcTime1.Reset();
            _rtcTime2.Reset();
            _rtcTime3.Reset();
            _rtcTime4.Reset();
            _rtcTime5.Reset();
            _rtcTime6.Reset();
            _rtcTime7.Reset();
            _rtcTime8.Reset();
            _rtcColor1.Reset();
            _rtcColor2.Reset();
            _rtcColor3.Reset();
            _rtcColor4.Reset();
            _rtcColor5.Reset();
            _rtcColor6.Reset();
            _rtcColor7.Reset();
            _rtcColor8.Reset();
        }

        /// <summary>
        /// Empty override: no errors are computed for these sixteen options, so this class leaves
        /// the base error state as it is.
        /// </summary>
        public override void UpdateErrors()
        {

        }

        /// <summary>
        /// Empty override: fi is never read, so updating from another FunctionItem copies none of
        /// these options.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
    }
}
