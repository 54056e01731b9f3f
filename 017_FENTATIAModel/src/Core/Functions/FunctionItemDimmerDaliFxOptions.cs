/*
 * Holds one function's dimmer settings as option objects and exposes them to bindable listeners.
 * The constructor first runs the base constructor, then creates every option field, then calls
 * PopulateDictionaty. PopulateDictionaty builds the localized label maps for angle types and
 * dimming curves and an empty custom-point collection. Each property setter swaps in a new option
 * object or enum value and raises OnPropertyChanged with the property's name. UpdateCustomCurve
 * edits the shared custom-point collection, and Reset clears the base state and then a chosen
 * subset of the options in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.Model.Common;
using static FENTATIA.Model.Common.CustomPoints;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Serialization takes every private field, so it includes the option objects, the two selected
    /// enum values and the hidden backing fields of the dictionary and collection auto-properties.
    /// </summary>
    [Serializable]
    public class FunctionItemDimmerDaliFxOptions : FunctionItemValued
    {
        #region Members

        /// <summary>
        /// Range-valued and single-valued options are held as objects rather than plain values.
        /// Reset acts on whichever instance the field holds at that moment, including one assigned
        /// later through a property setter.
        /// </summary>
        private OptionRangeValued<int> _rampTime;
        private OptionSingleValued<bool> _dim_Fail_StateAlwaysOn;
        private OptionSingleValued<bool> _dim_Fail_StateAlwaysOff;
        private OptionSingleValued<bool> _dim_Fail_StateWithMemory;
        private OptionSingleValued<bool> _dimLoadTypeRLC;
        private OptionSingleValued<bool> _dimLoadTypeLED1;
        private OptionSingleValued<bool> _dimLoadTypeLED2;
        private OptionSingleValued<bool> _dimLoadTypeLED3;
        private OptionSingleValued<bool> _dimLoadTypeLED4;
        private OptionSingleValued<bool> _dimLoadTypeLED5;
        private OptionSingleValued<bool> _loadTypeAdvanced;
        private OptionSingleValued<bool> _dimPermitsSaveScene;
        private OptionSingleValued<bool> _dimPermitsChangeScene;
        private OptionSingleValued<bool> _dimDisableHWProtection;
        private OptionSingleValued<bool> _isFunctionDimmerConstantLight;
        private OptionSingleValued<bool> _startFromMaxValue;
        private OptionSingleValued<int> _startOnLevel;
        private OptionSingleValued<bool> _startFromPercentage;
        private OptionRangeValued<int> _constantLightMaxLux;
        private OptionRangeValued<int> _relativeMax;
        private OptionRangeValued<int> _relativeMin;
        private OptionRangeValued<int> _powerOnLevel;
        private OptionRangeValued<int> _failDaliLevel;
        private OptionRangeValued<int> _outputLevelIfDaliFaulty;
        private OptionRangeValued<int> _constantLightDownRegulationTime;
        private OptionRangeValued<int> _curveDaliType8Value;
        /// <summary>
        /// This is the only option here whose value type is double; every other range option is
        /// int-valued.
        /// </summary>
        private OptionRangeValued<double> _daliAdjustmentTime;
        private OptionRangeValued<int> _softStartS1;
        private OptionRangeValued<int> _softStartS2;
        private OptionRangeValued<int> _softStartS3;
        private OptionRangeValued<int> _softStartS4;
        private OptionRangeValued<int> _softStartS5;
        private OptionRangeValued<int> _softStopS1;
        private OptionRangeValued<int> _softStopS2;
        private OptionRangeValued<int> _softStopS3;
        private OptionRangeValued<int> _softStopS4;
        private OptionRangeValued<int> _softStopS5;
        /// <summary>
        /// The constructor does not assign this field, so it starts at the default (zero) value of
        /// DimmingCurve until SelectedDimmingCurve is set.
        /// </summary>
        private DimmingCurve _selectedDimmingCurve;
        /// <summary>
        /// Like the curve field, this starts at the zero value of AngleType because the constructor
        /// never sets it.
        /// </summary>
        private AngleType _selectedAngleType;



        #endregion Members

        #region Override Methods

        /// <summary>
        /// The body is empty, so updating from another FunctionItem copies none of this class's
        /// options, selections or custom points.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        { }

        /// <summary>
        /// The base constructor runs with fun, ordinalCounter and name before any option is
        /// created. Base code that runs during that call therefore sees every option field still
        /// null.
        /// </summary>
        public FunctionItemDimmerDaliFxOptions(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            // Each option is built with its parameterless constructor, so its initial value and
            // limits are whatever that type defaults to. This class applies no specific defaults.
            _rampTime = new OptionRangeValued<int>();
            _dim_Fail_StateAlwaysOn = new OptionSingleValued<bool>();
            _dim_Fail_StateAlwaysOff = new OptionSingleValued<bool>();
            _dim_Fail_StateWithMemory = new OptionSingleValued<bool>();
            _dimLoadTypeRLC = new OptionSingleValued<bool>();
            _dimLoadTypeLED1 = new OptionSingleValued<bool>();
            _dimLoadTypeLED2 = new OptionSingleValued<bool>();
            _dimLoadTypeLED3 = new OptionSingleValued<bool>();
            _dimLoadTypeLED4 = new OptionSingleValued<bool>();
            _dimLoadTypeLED5 = new OptionSingleValued<bool>();
            _loadTypeAdvanced = new OptionSingleValued<bool>();
            _dimPermitsSaveScene = new OptionSingleValued<bool>();
            _dimPermitsChangeScene = new OptionSingleValued<bool>();
            _dimDisableHWProtection = new OptionSingleValued<bool>();
            _isFunctionDimmerConstantLight = new OptionSingleValued<bool>();
            _constantLightMaxLux = new OptionRangeValued<int>();
            _relativeMax = new OptionRangeValued<int>();
            _relativeMin = new OptionRangeValued<int>();
            _powerOnLevel = new OptionRangeValued<int>();
            _failDaliLevel = new OptionRangeValued<int>();
            _startFromMaxValue = new OptionSingleValued<bool>();
            _startOnLevel = new OptionSingleValued<int>();
            _startFromPercentage = new OptionSingleValued<bool>();
            _outputLevelIfDaliFaulty = new OptionRangeValued<int>();
            _constantLightDownRegulationTime = new OptionRangeValued<int>();
            _curveDaliType8Value = new OptionRangeValued<int>();
            _daliAdjustmentTime = new OptionRangeValued<double>();
            _softStartS1 = new OptionRangeValued<int>();
            _softStartS2 = new OptionRangeValued<int>();
            _softStartS3 = new OptionRangeValued<int>();
            _softStartS4 = new OptionRangeValued<int>();
            _softStartS5 = new OptionRangeValued<int>();
            _softStopS1 = new OptionRangeValued<int>();
            _softStopS2 = new OptionRangeValued<int>();
            _softStopS3 = new OptionRangeValued<int>();
            _softStopS4 = new OptionRangeValued<int>();
            _softStopS5 = new OptionRangeValued<int>();

            // This call must stay in the constructor. It is the only place ObsCustomPoints and the
            // two label dictionaries are created, and UpdateCustomCurve would hit a null
            // collection without it.
            PopulateDictionaty();
        }
        #endregion Override Methods

        #region Public  Methods

        /// <summary>
        /// Builds the lookup tables that pair each enum value with a localized label. Labels are
        /// computed once here and this class never refreshes them. Calling it again would replace
        /// the dictionaries and discard every custom point.
        /// </summary>
        private void PopulateDictionaty()
        {
            // A fresh dictionary is assigned before the adds, so each key goes in only once per
            // call and Dictionary.Add never meets a duplicate key here.
            DicAngleType = new Dictionary<AngleType, string>();
            // The angle-type map gets three entries: Auto, Leading and Trailing.
            DicAngleType.Add(AngleType.Auto, ModelLabels.Auto.Localize());
            DicAngleType.Add(AngleType.Leading, ModelLabels.Leading.Localize());
            DicAngleType.Add(AngleType.Trailing, ModelLabels.Trailing.Localize());
            // The curve map gets sixteen entries. Nine are the Min..._max150 variants, six are the
            // wired load-specific curves, and the last is Custom.
            DicDimmerCurveType = new Dictionary<DimmingCurve, string>();
            DicDimmerCurveType.Add(DimmingCurve.Min20_max150, ModelLabels.Min20Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min25_max150, ModelLabels.Min25Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min30_max150, ModelLabels.Min30Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min35_max150, ModelLabels.Min35Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min40_max150, ModelLabels.Min40Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min45_max150, ModelLabels.Min45Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min50_max150, ModelLabels.Min50Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min55_max150, ModelLabels.Min55Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Min60_max150, ModelLabels.Min60Max150.Localize());
            DicDimmerCurveType.Add(DimmingCurve.RlcTrailingWired, ModelLabels.RlcTrailingWired.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Led1WiredHalersTrailing, ModelLabels.Led1Wired.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Led2RlcLeadingWiredPhilips, ModelLabels.Led2RlcLeadingWiredPhilips.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Led3WiredOsramLeading, ModelLabels.Led3WiredOsramLeading.Localize());
            DicDimmerCurveType.Add(DimmingCurve.LedBeWiredLeading, ModelLabels.LedBeWiredLeading.Localize());
            DicDimmerCurveType.Add(DimmingCurve.LedUkWiredTraling, ModelLabels.LedUkWiredTraling.Localize());
            DicDimmerCurveType.Add(DimmingCurve.Custom, ModelLabels.Custom.Localize());
            // The custom-point collection starts empty. Points appear only through
            // UpdateCustomCurve or through code that touches the public property directly.
            ObsCustomPoints = new ObservableCollection<CustomPoints>();
        }

        /// <summary>
        /// Stores one point of the custom curve, keeping at most one point per index. A value above
        /// 180 is first lowered to 180. Only an index from 10 to 90 inclusive changes the
        /// collection. For example, (50, 200) removes any point with Index 50 and appends {Index
        /// 50, PointValue 180}. For (5, 100), nothing changes.
        /// </summary>
        public void UpdateCustomCurve(int index, int value)
        {
            // Only the upper bound is clamped. Zero and negative values pass through unchanged, so
            // (20, -5) stores PointValue -5.
            if (value > 180)
                value = 180;
            // Both ends are inclusive, so indexes 10 and 90 are accepted and 9 or 91 are ignored
            // silently, without an exception.
            if (index <= 90 && index >= 10)
            {
                // ToList snapshots the matches before any removal. Removing items while
                // enumerating the live Where query over the ObservableCollection would throw
                // InvalidOperationException. The loop also removes every match, so duplicates
                // added by other code are cleared too.
                foreach (var sub in ObsCustomPoints.Where(sub => sub.Index == index).ToList())
                {
                    ObsCustomPoints.Remove(sub);
                }

                // The new point is appended at the end, so the collection keeps insertion order,
                // not index order. Re-setting an index moves that point to the end. Each removal
                // and the add raise separate collection-change notifications.
                ObsCustomPoints.Add(new CustomPoints(){Index = index,PointValue = value});
            }
        }

        /// <summary>
        /// No validation is done here, so calling this never changes any error state.
        /// </summary>
        public override void UpdateErrors()
        {
        }


        #endregion Public Methods

        #region Public properties
        /// <summary>
        /// Every option property follows the same pattern. The getter returns the field, and the
        /// setter assigns and notifies only when != reports a difference. For option objects that
        /// comparison is reference-based unless the option types overload the operator. The
        /// notification string must match the property name, or listeners keyed on the name will
        /// miss the change.
        /// </summary>
        public OptionRangeValued<int> SoftStartS1
        {
            get
            {
                return _softStartS1;
            }
            set
            {
                if (_softStartS1 != value)
                {
                    _softStartS1 = value;
                    OnPropertyChanged("SoftStartS1");
                }
            }
        }
        /// <summary>
        /// Each of the five soft-start stages has its own independent option object. Nothing in
        /// this class links or orders the S1 to S5 values.
        /// </summary>
        public OptionRangeValued<int> SoftStartS2
        {
            get
            {
                return _softStartS2;
            }
            set
            {
                if (_softStartS2 != value)
                {
                    _softStartS2 = value;
                    OnPropertyChanged("SoftStartS2");
                }
            }
        }
        public OptionRangeValued<int> SoftStartS3
        {
            get
            {
                return _softStartS3;
            }
            set
            {
                if (_softStartS3 != value)
                {
                    _softStartS3 = value;
                    OnPropertyChanged("SoftStartS3");
                }
            }
        }
        public OptionRangeValued<int> SoftStartS4
        {
            get
            {
                return _softStartS4;
            }
            set
            {
                if (_softStartS4 != value)
                {
                    _softStartS4 = value;
                    OnPropertyChanged("SoftStartS4");
                }
            }
        }
        public OptionRangeValued<int> SoftStartS5
        {
            get
            {
                return _softStartS5;
            }
            set
            {
                if (_softStartS5 != value)
                {
                    _softStartS5 = value;
                    OnPropertyChanged("SoftStartS5");
                }
            }
        }

        /// <summary>
        /// The soft-stop stages S1 to S5 mirror the soft-start ones and are likewise independent.
        /// Reset leaves all ten soft-start and soft-stop options untouched.
        /// </summary>
        public OptionRangeValued<int> SoftStopS1
        {
            get
            {
                return _softStopS1;
            }
            set
            {
                if (_softStopS1 != value)
                {
                    _softStopS1 = value;
                    OnPropertyChanged("SoftStopS1");
                }
            }
        }
        public OptionRangeValued<int> SoftStopS2
        {
            get
            {
                return _softStopS2;
            }
            set
            {
                if (_softStopS2 != value)
                {
                    _softStopS2 = value;
                    OnPropertyChanged("SoftStopS2");
                }
            }
        }
        public OptionRangeValued<int> SoftStopS3
        {
            get
            {
                return _softStopS3;
            }
            set
            {
                if (_softStopS3 != value)
                {
                    _softStopS3 = value;
                    OnPropertyChanged("SoftStopS3");
                }
            }
        }
        public OptionRangeValued<int> SoftStopS4
        {
            get
            {
                return _softStopS4;
            }
            set
            {
                if (_softStopS4 != value)
                {
                    _softStopS4 = value;
                    OnPropertyChanged("SoftStopS4");
                }
            }
        }
        public OptionRangeValued<int> SoftStopS5
        {
            get
            {
                return _softStopS5;
            }
            set
            {
                if (_softStopS5 != value)
                {
                    _softStopS5 = value;
                    OnPropertyChanged("SoftStopS5");
                }
            }
        }
        /// <summary>
        /// RelativeMax and RelativeMin are separate ranges. This class never checks that the
        /// maximum stays above the minimum.
        /// </summary>
        public OptionRangeValued<int> RelativeMax
        {
            get
            {
                return _relativeMax;
            }
            set
            {
                if (_relativeMax != value)
                {
                    _relativeMax = value;
                    OnPropertyChanged("RelativeMax");
                }
            }
        }
        public OptionRangeValued<int> RelativeMin
        {
            get
            {
                return _relativeMin;
            }
            set
            {
                if (_relativeMin != value)
                {
                    _relativeMin = value;
                    OnPropertyChanged("RelativeMin");
                }
            }
        }
        /// <summary>
        /// PowerOnLevel, FailDaliLevel and OutputLevelIfDaliFaulty are independent range options
        /// that Reset does not touch.
        /// </summary>
        public OptionRangeValued<int> PowerOnLevel
        {
            get
            {
                return _powerOnLevel;
            }
            set
            {
                if (_powerOnLevel != value)
                {
                    _powerOnLevel = value;
                    OnPropertyChanged("PowerOnLevel");
                }
            }
        }
        public OptionRangeValued<int> FailDaliLevel
        {
            get
            {
                return _failDaliLevel;
            }
            set
            {
                if (_failDaliLevel != value)
                {
                    _failDaliLevel = value;
                    OnPropertyChanged("FailDaliLevel");
                }
            }
        }
        public OptionRangeValued<int> OutputLevelIfDaliFaulty
        {
            get
            {
                return _outputLevelIfDaliFaulty;
            }
            set
            {
                if (_outputLevelIfDaliFaulty != value)
                {
                    _outputLevelIfDaliFaulty = value;
                    OnPropertyChanged("OutputLevelIfDaliFaulty");
                }
            }
        }
        /// <summary>
        /// ConstantLightMaxLux is one of the two range options that Reset clears, the other being
        /// ConstantLightDownRegulationTime.
        /// </summary>
        public OptionRangeValued<int> ConstantLightMaxLux
        {
            get
            {
                return _constantLightMaxLux;
            }
            set
            {
                if (_constantLightMaxLux != value)
                {
                    _constantLightMaxLux = value;
                    OnPropertyChanged("ConstantLightMaxLux");
                }
            }
        }
        /// <summary>
        /// This flag is stored alongside the constant-light ranges, but this class does not tie
        /// their behaviour to it.
        /// </summary>
        public OptionSingleValued<bool> IsFunctionDimmerConstantLight
        {
            get
            {
                return _isFunctionDimmerConstantLight;
            }
            set
            {
                if (_isFunctionDimmerConstantLight != value)
                {
                    _isFunctionDimmerConstantLight = value;
                    OnPropertyChanged("IsFunctionDimmerConstantLight");
                }
            }
        }
        /// <summary>
        /// The three start settings are stored separately. Nothing here keeps StartFromMaxValue and
        /// StartFromPercentage consistent with StartOnLevel.
        /// </summary>
        public OptionSingleValued<bool> StartFromMaxValue
        {
            get
            {
                return _startFromMaxValue;
            }
            set
            {
                if (_startFromMaxValue != value)
                {
                    _startFromMaxValue = value;
                    OnPropertyChanged("StartFromMaxValue");
                }
            }
        }
        /// <summary>
        /// Unlike the other levels, StartOnLevel is single-valued rather than range-valued, so it
        /// carries no range of its own.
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
        /// <summary>
        /// The property name drops the field's _dim prefix, and the notification uses the property
        /// name, not the field name.
        /// </summary>
        public OptionSingleValued<bool> DisableHWProtection
        {
            get
            {
                return _dimDisableHWProtection;
            }
            set
            {
                if (_dimDisableHWProtection != value)
                {
                    _dimDisableHWProtection = value;
                    OnPropertyChanged("DisableHWProtection");
                }
            }
        }
        /// <summary>
        /// RampTime is the first option that Reset clears, right after the base reset.
        /// </summary>
        public OptionRangeValued<int> RampTime
        {
            get
            {
                return _rampTime;
            }
            set
            {
                if (_rampTime != value)
                {
                    _rampTime = value;
                    OnPropertyChanged("RampTime");
                }
            }
        }
        /// <summary>
        /// The two scene permissions are independent booleans, and Reset clears both.
        /// </summary>
        public OptionSingleValued<bool> DimPermitsSaveScene
        {
            get
            {
                return _dimPermitsSaveScene;
            }
            set
            {
                if (_dimPermitsSaveScene != value)
                {
                    _dimPermitsSaveScene = value;
                    OnPropertyChanged("DimPermitsSaveScene");
                }
            }
        }

        public OptionSingleValued<bool> DimPermitsChangeScene
        {
            get
            {
                return _dimPermitsChangeScene;
            }
            set
            {
                if (_dimPermitsChangeScene != value)
                {
                    _dimPermitsChangeScene = value;
                    OnPropertyChanged("DimPermitsChangeScene");
                }
            }
        }
        /// <summary>
        /// The load-type properties map to the _dimLoadType fields. This class enforces no mutual
        /// exclusion between RLC, LED1 to LED5 and Advanced.
        /// </summary>
        public OptionSingleValued<bool> LoadTypeRLC
        {
            get
            {
                return _dimLoadTypeRLC;
            }
            set
            {
                if (_dimLoadTypeRLC != value)
                {
                    _dimLoadTypeRLC = value;
                    OnPropertyChanged("LoadTypeRLC");
                }
            }
        }

        public OptionSingleValued<bool> LoadTypeLED1
        {
            get
            {
                return _dimLoadTypeLED1;
            }
            set
            {
                if (_dimLoadTypeLED1 != value)
                {
                    _dimLoadTypeLED1 = value;
                    OnPropertyChanged("LoadTypeLED1");
                }
            }
        }
        public OptionSingleValued<bool> LoadTypeLED2
        {
            get
            {
                return _dimLoadTypeLED2;
            }
            set
            {
                if (_dimLoadTypeLED2 != value)
                {
                    _dimLoadTypeLED2 = value;
                    OnPropertyChanged("LoadTypeLED2");
                }
            }
        }
        public OptionSingleValued<bool> LoadTypeLED3
        {
            get
            {
                return _dimLoadTypeLED3;
            }
            set
            {
                if (_dimLoadTypeLED3 != value)
                {
                    _dimLoadTypeLED3 = value;
                    OnPropertyChanged("LoadTypeLED3");
                }
            }
        }
        /// <summary>
        /// Reset clears LoadTypeRLC and LoadTypeLED1 to LED3. LED4, LED5 and LoadTypeAdvanced keep
        /// their values.
        /// </summary>
        public OptionSingleValued<bool> LoadTypeLED4
        {
            get
            {
                return _dimLoadTypeLED4;
            }
            set
            {
                if (_dimLoadTypeLED4 != value)
                {
                    _dimLoadTypeLED4 = value;
                    OnPropertyChanged("LoadTypeLED4");
                }
            }
        }
        public OptionSingleValued<bool> LoadTypeLED5
        {
            get
            {
                return _dimLoadTypeLED5;
            }
            set
            {
                if (_dimLoadTypeLED5 != value)
                {
                    _dimLoadTypeLED5 = value;
                    OnPropertyChanged("LoadTypeLED5");
                }
            }
        }

        public OptionSingleValued<bool> LoadTypeAdvanced
        {
            get
            {
                return _loadTypeAdvanced;
            }
            set
            {
                if (_loadTypeAdvanced != value)
                {
                    _loadTypeAdvanced = value;
                    OnPropertyChanged("LoadTypeAdvanced");
                }
            }
        }


        /// <summary>
        /// The three fail-state flags are separate options with no exclusivity enforced here. Reset
        /// clears all three.
        /// </summary>
        public OptionSingleValued<bool> Dim_Fail_StateAlwaysOn
        {
            get
            {
                return _dim_Fail_StateAlwaysOn;
            }
            set
            {
                if (_dim_Fail_StateAlwaysOn != value)
                {
                    _dim_Fail_StateAlwaysOn = value;
                    OnPropertyChanged("Dim_Fail_StateAlwaysOn");
                }
            }
        }
        public OptionSingleValued<bool> Dim_Fail_StateAlwaysOff
        {
            get
            {
                return _dim_Fail_StateAlwaysOff;
            }
            set
            {
                if (_dim_Fail_StateAlwaysOff != value)
                {
                    _dim_Fail_StateAlwaysOff = value;
                    OnPropertyChanged("Dim_Fail_StateAlwaysOff");
                }
            }
        }
        public OptionSingleValued<bool> Dim_Fail_StateWithMemory
        {
            get
            {
                return _dim_Fail_StateWithMemory;
            }
            set
            {
                if (_dim_Fail_StateWithMemory != value)
                {
                    _dim_Fail_StateWithMemory = value;
                    OnPropertyChanged("Dim_Fail_StateWithMemory");
                }
            }
        }

        /// <summary>
        /// This range is reset together with ConstantLightMaxLux.
        /// </summary>
        public OptionRangeValued<int> ConstantLightDownRegulationTime
        {
            get
            {
                return _constantLightDownRegulationTime;
            }
            set
            {
                if (_constantLightDownRegulationTime != value)
                {
                    _constantLightDownRegulationTime = value;
                    OnPropertyChanged("ConstantLightDownRegulationTime");
                }
            }
        }
        /// <summary>
        /// CurveDaliType8Value is a plain range option, separate from SelectedDimmingCurve and from
        /// the custom points. Reset does not touch it.
        /// </summary>
        public OptionRangeValued<int> CurveDaliType8Value
        {
            get
            {
                return _curveDaliType8Value;
            }
            set
            {
                if (_curveDaliType8Value != value)
                {
                    _curveDaliType8Value = value;
                    OnPropertyChanged("CurveDaliType8Value");
                }
            }
        }
        /// <summary>
        /// DaliAdjustmentTime uses a double range, so fractional values are possible. Reset does
        /// not clear it.
        /// </summary>
        public OptionRangeValued<double> DaliAdjustmentTime
        {
            get
            {
                return _daliAdjustmentTime;
            }
            set
            {
                if (_daliAdjustmentTime != value)
                {
                    _daliAdjustmentTime = value;
                    OnPropertyChanged("DaliAdjustmentTime");
                }
            }
        }

        /// <summary>
        /// These dictionaries have public setters. Replacing one bypasses PopulateDictionaty and
        /// raises no change notification.
        /// </summary>
        public Dictionary<DimmingCurve, string> DicDimmerCurveType { get; set; }
        public Dictionary<AngleType, string> DicAngleType{get;set;}
        /// <summary>
        /// Replacing the collection through this setter raises no property-change notification.
        /// UpdateCustomCurve then works on the new instance, and a null value would make it throw.
        /// </summary>
        public ObservableCollection<CustomPoints> ObsCustomPoints { get; set; }
        /// <summary>
        /// The setter compares enum values directly and does not check that the value is a key in
        /// DicDimmerCurveType.
        /// </summary>
        public DimmingCurve SelectedDimmingCurve
        {
            get
            {
                return _selectedDimmingCurve;
            }
            set
            {
                if (_selectedDimmingCurve != value)
                {
                    _selectedDimmingCurve = value;
                    OnPropertyChanged("SelectedDimmingCurve");
                }
            }
        }
        /// <summary>
        /// As with the curve, any AngleType value is accepted whether or not DicAngleType has a
        /// label for it.
        /// </summary>
        public AngleType SelectedAngleType
        {
            get
            {
                return _selectedAngleType;
            }
            set
            {
                if (_selectedAngleType != value)
                {
                    _selectedAngleType = value;
                    OnPropertyChanged("SelectedAngleType");
                }
            }
        }
        #endregion Public properties

        #region Overrdide Methods
        /// <summary>
        /// Reset runs the base reset first, then calls Reset on fourteen option fields in place.
        /// Every field it touches must be non-null. SelectedDimmingCurve, SelectedAngleType, the
        /// custom points and the options not listed keep their current values.
        /// </summary>
        public override void Reset()
        {
            // The base reset runs before this class's options, so any base logic sees the options
            // still holding their old values.
            base.Reset();
            _rampTime.Reset();
            _dim_Fail_StateAlwaysOn.Reset();
            _dim_Fail_StateAlwaysOff.Reset();
            _dim_Fail_StateWithMemory.Reset();
            _dimLoadTypeRLC.Reset();
            _dimLoadTypeLED1.Reset();
            _dimLoadTypeLED2.Reset();
            _dimLoadTypeLED3.Reset();
            _dimPermitsSaveScene.Reset();
            _dimPermitsChangeScene.Reset();
            _dimDisableHWProtection.Reset();
            _isFunctionDimmerConstantLight.Reset();
            _constantLightMaxLux.Reset();
            _constantLightDownRegulationTime.Reset();
        }
        #endregion Overrdide Methods
    }
}
