/*
 * Holds the settings of a math function item: a measure unit, scale and restore flags, input and
 * output offsets, a default value, a curve-point count and two lists of X and Y coordinate
 * options. Most option objects come from FactoryOption by family and are cast with as. The
 * curve-point count is constructed directly. Each setting is exposed through a property that
 * replaces the value or object and raises a change notification when != reports a difference.
 * Reset clears the inherited state and then resets the offset and default-value options in place.
 */
using System.Collections.Generic;
using System.ServiceModel;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Utilities;

namespace FENTATIA.Model.Core.Functions
{
    using System;

    /// <summary>
    /// Provides the collection of data to be displayed for the Math option.
    /// </summary>
    [Serializable]
    public class FunctionMathOptions : FunctionItemValued
    {
        // measure unit type
        private MeasureUnits _measureUnitType;

        // math option fields
        private OptionSingleValued<bool> _enableScale;
        /// <summary>
        /// Flag options obtained from the factory with the SingleValuedBool family; each one is
        /// null if the factory result is not an OptionSingleValued&lt;bool&gt;.
        /// </summary>
        private OptionSingleValued<bool> _enableRestore;
        private OptionRangeValued<double> _offset;
        private OptionRangeValued<double> _outputOffset;
        private OptionRangeValued<double> _defaultValue;
        /// <summary>
        /// Integer range option built directly with its constructor, so it is never null after
        /// construction.
        /// </summary>
        private OptionRangeValued<int> _numberOfCurvePoints;

        #region Properties

        /// <summary>
        /// Auto-property that starts as an empty List. Nothing in this class fills it, matches its
        /// length to CoordinateY, or ties it to NumberOfCurvePoints.
        /// </summary>
        public IList<OptionRangeValued<double>> CoordinateX { get; set; }

        /// <summary>
        /// Paired with CoordinateX by position only if callers keep both lists in step; a plain set
        /// here raises no change notification.
        /// </summary>
        public IList<OptionRangeValued<double>> CoordinateY { get; set; }

        public OptionSingleValued<bool> EnableScale
        {
            get { return _enableScale; }
            set
            {
                // The option type's != decides whether the new object replaces the old one and
                // triggers the event; whoever held the previous object keeps it unchanged.
                if (_enableScale != value)
                {
                    _enableScale = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => EnableScale));
                }
            }
        }

        public OptionSingleValued<bool> EnableRestore
        {
            get { return _enableRestore; }
            set
            {
                if (_enableRestore != value)
                {
                    _enableRestore = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => EnableRestore));
                }
            }
        }

        public OptionRangeValued<double> Offset
        {
            get { return _offset; }
            set
            {
                if (_offset != value)
                {
                    _offset = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => Offset));
                }
            }
        }

        public OptionRangeValued<double> OutputOffset
        {
            get { return _outputOffset; }
            set
            {
                if (_outputOffset != value)
                {
                    _outputOffset = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => OutputOffset));
                }
            }
        }

        public OptionRangeValued<double> DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                if (_defaultValue != value)
                {
                    _defaultValue = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => DefaultValue));
                }
            }
        }

        public OptionRangeValued<int> NumberOfCurvePoints
        {
            get { return _numberOfCurvePoints; }
            set
            {
                // Swapping the count object leaves both coordinate lists untouched.
                if (_numberOfCurvePoints != value)
                {
                    _numberOfCurvePoints = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => NumberOfCurvePoints));
                }
            }
        }

        public MeasureUnits MeasureUnitType
        {
            get { return _measureUnitType; }
            set
            {
                // Enum compared by value, so re-assigning the same unit raises nothing.
                if (_measureUnitType != value)
                {
                    _measureUnitType = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => MeasureUnitType));
                }
            }
        }

        #endregion

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        /// <summary>
        /// The base constructor runs first. The options are then requested from the factory with
        /// the function, and the two lists are created last, so neither list is null once
        /// construction ends.
        /// </summary>
        public FunctionMathOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            _offset = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _outputOffset = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            _defaultValue = FactoryOption.GetOption(OptionFamilies.SingleRangeDouble, fun) as OptionRangeValued<double>;
            // Created with its own constructor instead of the factory, unlike the double options
            // around it.
            _numberOfCurvePoints = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            _enableScale = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;
            _enableRestore = FactoryOption.GetOption(OptionFamilies.SingleValuedBool, fun) as OptionSingleValued<bool>;

            CoordinateX = new List<OptionRangeValued<double>>();
            CoordinateY = new List<OptionRangeValued<double>>();
        }

        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// Calls base.Reset first, then Reset on the offset and default-value option objects. The
        /// fields keep the same instances, so bound views stay attached.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            _offset.Reset();
            _defaultValue.Reset();
        }
    }
}
