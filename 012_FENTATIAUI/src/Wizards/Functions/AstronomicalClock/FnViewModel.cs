/*
 * Holds the editable state of an astronomical-clock function as change-notifying properties that
 * wizard views bind to, wrapping the FnAstronomicalClock model given to the constructor. Longitude
 * and latitude each exist twice, as one decimal value and as degrees, minutes and seconds. Setting
 * either form converts through GeoCoordinatesHelper and writes the other, while per-part flags and
 * two disable switches limit the back-and-forth. Debug-print choices are kept as a list of boxed
 * PrintfEnum values and read or written as one combined flag value, next to a fixed collection of
 * eight selectable items. Two steps can be marked as involved by step name, and the remaining
 * members are plain value and bound properties.
 */
using Keys = FENTATIA.Localization.Keys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.Functions.Pages;

namespace FENTATIA.UI.Wizards.Functions.AstronomicalClock
{
    /// <summary>
    /// Extends FnViewModelBase by supplying RawFunction from the wrapped model and by answering
    /// step-involvement queries for the step names in StepsName. Every setter here raises
    /// OnPropertyChanged, which this class calls but does not define, so bound views refresh when a
    /// value changes.
    /// </summary>
    public class FnViewModel : FnViewModelBase
    {
        #region Fields

        /// <summary>
        /// Backing store for FunctionName; the constructor does not fill it from the model, so it
        /// stays null until FunctionName is first set.
        /// </summary>
        private string _functionName;
        private FnAstronomicalClock fxModel;
        /// <summary>
        /// Both involvement flags start false, so IsInvolvedStepGet reports steps 90 and 91 as not
        /// involved until IsInvolvedStepSet or the properties change them.
        /// </summary>
        private bool step90IsInvolved;
        private bool step91IsInvolved;
        private WizardController wizardController;
        /// <summary>
        /// While true, a change to the decimal longitude no longer rewrites degrees, minutes and
        /// seconds, but edits to those parts still write the decimal value.
        /// </summary>
        private bool step01DisableLongitudeUpdate;
        /// <summary>
        /// Same as the longitude switch above: it only stops the decimal-to-parts direction for
        /// latitude.
        /// </summary>
        private bool step01DisableLatitudeUpdate;
        private bool step01CompassLongitudeEast;
        private bool step01CompassLongitudeWest;
        /// <summary>
        /// Each flag is set true right after the matching degrees, minutes or seconds setter has
        /// pushed a new decimal longitude, and the next decimal change clears it again.
        /// </summary>
        private bool _long_deg_updated, _long_min_updated, _long_sec_updated;
        /// <summary>
        /// Decimal longitude behind Step01CompassLongitude, the value the three part properties are
        /// derived from and written back into.
        /// </summary>
        private double _step01CompassLongitude;
        private double step01CompassLongitudeMin;
        private double step01CompassLongitudeMax;
        private int _step01CompassLongitudeDegrees;
        private int step01CompassLongitudeDegreesMin;
        private int step01CompassLongitudeDegreesMax;
        private int step01CompassLongitudeMinutes;
        private int step01CompassLongitudeMinutesMin;
        private int step01CompassLongitudeMinutesMax;
        private int step01CompassLongitudeSeconds;
        private int step01CompassLongitudeSecondsMin;
        private int step01CompassLongitudeSecondsMax;
        private bool step01CompassLatitudeNorth;
        private bool step01CompassLatitudeSouth;
        /// <summary>
        /// Latitude counterparts of the longitude flags: set after a part setter writes the decimal
        /// latitude, cleared on the next decimal change.
        /// </summary>
        private bool _calvarex_deg_updated, _calvarex_min_updated, _calvarex_sec_updated;
        private double step01CompassLatitude;
        private double step01CompassLatitudeMin;
        private double step01CompassLatitudeMax;
        private int step01CompassLatitudeDegrees;
        private int step01CompassLatitudeDegreesMin;
        private int step01CompassLatitudeDegreesMax;
        private int step01CompassLatitudeMinutes;
        private int step01CompassLatitudeMinutesMin;
        private int step01CompassLatitudeMinutesMax;
        /// <summary>
        /// Backing value for the private property named step01CompassLatitudeSeconds; the field
        /// carries a different name because that property has taken the plain one.
        /// </summary>
        private int step01CompassLatitudeSecondsValue;
        private int step01CompassLatitudeSecondsMin;
        private int step01CompassLatitudeSecondsMax;
        private int step01CompassOffsetSunrise;
        private int step01CompassOffsetSunriseMin;
        private int step01CompassOffsetSunriseMax;
        private int step01CompassOffsetSunset;
        private int step01CompassOffsetSunsetMin;
        private int step01CompassOffsetSunsetMax;
        private double step01CompassAngleSunrise;
        private double step01CompassAngleSunriseMin;
        private double step01CompassAngleSunriseMax;
        private double step01CompassAngleSunset;
        private double step01CompassAngleSunsetMin;
        private double step01CompassAngleSunsetMax;
        /// <summary>
        /// Holds boxed PrintfEnum values, one per selected print flag; Step01Printf ORs them
        /// together, so every item must unbox to PrintfEnum.
        /// </summary>
        private List<object> step01printf;
        /// <summary>
        /// Fixed list of selectable print options, one per non-None PrintfEnum bit, built once in
        /// the constructor.
        /// </summary>
        private ObservableCollection<PrintfItem> _printfCollection;
        private int step22DisableTimeoutMinValue;
        private int step22DisableTimeoutMaxValue;
        private int step22DisableTimeoutCurrentValue;
        /// <summary>
        /// Created empty in the constructor, so bindings see a collection rather than null unless
        /// it is replaced later.
        /// </summary>
        private ObservableCollection<FunctionStateViewModel> step99ObsDiagnosticSignals;

        #endregion //Fields

        #region Constructor

        /// <summary>
        /// The order of steps matters: PrintfList must exist before Step01Printf is read or
        /// written, and starting it empty makes Step01Printf read PrintfEnum.None. FxModel is
        /// assigned last, which raises its change notification once the other collections are
        /// ready.
        /// </summary>
        public FnViewModel(FnAstronomicalClock model)
        {
            PrintfCollection = new ObservableCollection<PrintfItem>();
            PrintfList = new List<object>();
            // Items are added in bit order, P01 (0x01) through P08 (0x80), each pairing a flag
            // with its text from the Keys entries so a view can show the text and store the Key.
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P01_Config, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P01_Config });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P02_OnInputEvent, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P02_OnInputEvent });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P03_OnStateUpdate, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P03_OnStateUpdate });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P04_timerDisable, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P04_DisableTimer });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P05_Override, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P05_Override });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P06_Modbus_cmd, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P06_Modbus_cmd });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P07_Remote_cmd, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P07_Remote_cmd });
            PrintfCollection.Add(new PrintfItem() { Key = PrintfEnum.P08_Parameter, Text = Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P08_Parameter });
            Step99ObsDiagnosticSignals = new ObservableCollection<FunctionStateViewModel>();
            // Goes through the private setter, so FxModel raises a notification; passing null is
            // not rejected here, and RawFunction then returns null.
            FxModel = model;
        }

        #endregion //Constructor

        #region Public Properties

        /// <summary>
        /// The setter compares, stores and notifies only when the new name differs from the current
        /// one.
        /// </summary>
        public string FunctionName
        {
            get { return _functionName; }
            set
            {
                if (_functionName != value)
                {
                    _functionName = value;

                    if (String.IsNullOrEmpty(_functionName))
                    {
                        this.FxModel.RawFunction.Name = _functionName;
                        _functionName = this.FxModel.RawFunction.Name;
                    }

                    OnPropertyChanged(nameof(FunctionName));
                }
            }
        }

        /// <summary>
        /// Null-conditional access, so this returns null instead of throwing when no model is set.
        /// </summary>
        public override IFunction RawFunction => FxModel?.RawFunction;

        public FnAstronomicalClock FxModel
        {
            get { return fxModel; }
            private set
            {
                // Object.Equals treats two nulls as equal and otherwise uses the model's own
                // Equals, so assigning the same model raises no notification.
                if (Object.Equals(fxModel, value)) return;

                fxModel = value;
                OnPropertyChanged(nameof(FxModel));
            }
        }

        /// <summary>
        /// Like most properties in this class, the setter returns early on an equal value, so
        /// notifications fire only on a real change and a view writing back an unchanged value
        /// causes no extra event.
        /// </summary>
        public bool Step90IsInvolved
        {
            get { return step90IsInvolved; }
            set
            {
                if (step90IsInvolved == value) return;

                step90IsInvolved = value;
                OnPropertyChanged(nameof(Step90IsInvolved));
            }
        }

        public bool Step91IsInvolved
        {
            get { return step91IsInvolved; }
            set
            {
                if (step91IsInvolved == value) return;

                step91IsInvolved = value;
                OnPropertyChanged(nameof(Step91IsInvolved));
            }
        }

        /// <summary>
        /// Stored and announced like the other properties; this class only keeps the controller and
        /// does not call it.
        /// </summary>
        public WizardController WizardController
        {
            get { return wizardController; }
            set {
                if (Object.Equals(wizardController, value)) return;
                wizardController = value;
                OnPropertyChanged(nameof(WizardController));
            }
        }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Only the two step names in the switch are stored; any other name, including the
        /// remaining StepsName constants, is silently ignored.
        /// </summary>
        public override void IsInvolvedStepSet(string stepName, bool involved)
        {
            switch (stepName)
            {
                case StepsName.Step90SignalStatus:
                    Step90IsInvolved = involved;
                    break;
                case StepsName.Step91CurrentLocation:
                    Step91IsInvolved = involved;
                    break;
            }
        }

        /// <summary>
        /// Starts from true, so every step name other than Step90SignalStatus and
        /// Step91CurrentLocation, even an unknown one, is reported as involved.
        /// </summary>
        public override bool IsInvolvedStepGet(string stepName)
        {
            bool involved = true;

            switch (stepName)
            {
                case StepsName.Step90SignalStatus:
                    involved = Step90IsInvolved;
                    break;
                case StepsName.Step91CurrentLocation:
                    involved = Step91IsInvolved;
                    break;
            }

            return involved;
        }
        #endregion //Public Methods

        #region Step Names
        /// <summary>
        /// Each constant's value equals its own name, and IsInvolvedStepSet and IsInvolvedStepGet
        /// match incoming names against these values with an exact, case-sensitive string switch.
        /// </summary>
        public static class StepsName
        {
            // .. 01 ..
            public const string Step01FnOptionsView = "Step01FnOptionsView";

            // .. 08 ..
            public const string Step08FeedbackSignals = "Step08FeedbackSignals";

            // .. 23 ..
            public const string Step23DisableAutomation = "Step23DisableAutomation";

            // .. 24 ..
            public const string Step24DisableAutomationForceOutputFullyOn = "Step24DisableAutomationForceOutputFullyOn";

            // .. 25 ..
            public const string Step25DisableAutomationForceOutputFullyOff = "Step25DisableAutomationForceOutputFullyOff";

            // .. 90 ..
            public const string Step90SignalStatus = "Step90SignalStatus";

            // .. 91 ..
            public const string Step91CurrentLocation = "Step91CurrentLocation";

        }

        #endregion //Step Names

        #region Step 01
        public bool Step01DisableLongitudeUpdate
        {
            get { return step01DisableLongitudeUpdate; }
            set
            {
                if (step01DisableLongitudeUpdate == value) return;

                step01DisableLongitudeUpdate = value;
                OnPropertyChanged(nameof(Step01DisableLongitudeUpdate));
            }
        }
        
        public bool Step01DisableLatitudeUpdate
        {
            get { return step01DisableLatitudeUpdate; }
            set
            {
                if (step01DisableLatitudeUpdate == value) return;

                step01DisableLatitudeUpdate = value;
                OnPropertyChanged(nameof(Step01DisableLatitudeUpdate));
            }
        }

        /// <summary>
        /// East and west are separate flags; nothing in this class keeps them mutually exclusive or
        /// ties them to the sign of the decimal longitude.
        /// </summary>
        public bool Step01CompassLongitudeEast
        {
            get { return step01CompassLongitudeEast; }
            set {
                if (step01CompassLongitudeEast == value) return;
                step01CompassLongitudeEast = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeEast));
            }
        }

        public bool Step01CompassLongitudeWest
        {
            get { return step01CompassLongitudeWest; }
            set {
                if (step01CompassLongitudeWest == value) return;
                step01CompassLongitudeWest = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeWest));
            }
        }

        /// <summary>
        /// Decimal longitude that drives the parts. When it changes and the matching flag is clear
        /// and updates are not disabled, it splits the value with GetGeoDataFromDecimal and writes
        /// degrees, minutes and seconds. Those setters re-enter this one only when a recomputed
        /// part differs from the stored one; matching parts stop at their own equality checks.
        /// </summary>
        public double Step01CompassLongitude
        {
            get { return _step01CompassLongitude; }
            set
            {
                // An equal value skips both the notification and the conversion, which is what
                // ends the mutual calls between this setter and the part setters.
                if (_step01CompassLongitude != value)
                {
                    _step01CompassLongitude = value;
                    OnPropertyChanged(nameof(Step01CompassLongitude));
                    // When a degrees edit caused this change, the flag is still false here because
                    // the degrees setter sets it only after this call returns, so this block still
                    // runs for that first change.
                    if (!_long_deg_updated && !Step01DisableLongitudeUpdate)
                    {
                        var decimalValue = GeoCoordinatesHelper.GetGeoDataFromDecimal(Step01CompassLongitude);
                        Step01CompassLongitudeDegrees = decimalValue.Deg;
                        Step01CompassLongitudeMinutes = decimalValue.Min;
                        Step01CompassLongitudeSeconds = decimalValue.Sec;
                    }
                    // Clearing after each block means a flag suppresses at most one decimal
                    // change.
                    _long_deg_updated = false;
                    if (!_long_min_updated && !Step01DisableLongitudeUpdate)
                    {
                        var decimalValue = GeoCoordinatesHelper.GetGeoDataFromDecimal(Step01CompassLongitude);
                        Step01CompassLongitudeDegrees = decimalValue.Deg;
                        Step01CompassLongitudeMinutes = decimalValue.Min;
                        Step01CompassLongitudeSeconds = decimalValue.Sec;
                    }
                    _long_min_updated = false;
                    if(!_long_sec_updated && !Step01DisableLongitudeUpdate)
                    {
                        var decimalValue = GeoCoordinatesHelper.GetGeoDataFromDecimal(Step01CompassLongitude);
                        Step01CompassLongitudeDegrees = decimalValue.Deg;
                        Step01CompassLongitudeMinutes = decimalValue.Min;
                        Step01CompassLongitudeSeconds = decimalValue.Sec;
                    }
                    _long_sec_updated = false;
                }
            }
        }

        public double Step01CompassLongitudeMin
        {
            get { return step01CompassLongitudeMin; }
            set {
                if (step01CompassLongitudeMin == value) return;
                step01CompassLongitudeMin = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeMin));
            }
        }

        public double Step01CompassLongitudeMax
        {
            get { return step01CompassLongitudeMax; }
            set {
                if (step01CompassLongitudeMax == value) return;
                step01CompassLongitudeMax = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeMax));
            }
        }

        /// <summary>
        /// Unlike minutes and seconds, degrees uses a plain field, so it raises its own
        /// notification before converting. It rebuilds the decimal from the new degrees and the
        /// currently stored minutes and seconds, then marks the degrees flag.
        /// </summary>
        public int Step01CompassLongitudeDegrees
        {
            get { return _step01CompassLongitudeDegrees; }
            set {
                if (_step01CompassLongitudeDegrees != value)
                {
                    _step01CompassLongitudeDegrees = value;
                    OnPropertyChanged(nameof(Step01CompassLongitudeDegrees));
                    // Reads Minutes and Seconds through their properties, so the decimal reflects
                    // all three stored parts and not just the one that changed.
                    GeoCoordinatesHelper.GeoData geoData = GeoCoordinatesHelper.GetGeoDataFromDMS(Step01CompassLongitudeDegrees, Step01CompassLongitudeMinutes, Step01CompassLongitudeSeconds);
                    Step01CompassLongitude = geoData.Decimal;
                    // Set after Step01CompassLongitude has already returned, so it affects only
                    // the next decimal change, where it skips the first conversion block.
                    _long_deg_updated = true;
                }
            }
        }

        public int Step01CompassLongitudeDegreesMin
        {
            get { return step01CompassLongitudeDegreesMin; }
            set {
                if (step01CompassLongitudeDegreesMin == value) return;
                step01CompassLongitudeDegreesMin = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeDegreesMin));
            }
        }

        public int Step01CompassLongitudeDegreesMax
        {
            get { return step01CompassLongitudeDegreesMax; }
            set {
                if (step01CompassLongitudeDegreesMax == value) return;
                step01CompassLongitudeDegreesMax = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeDegreesMax));
            }
        }

        /// <summary>
        /// Private wrapper over the minutes field that raises the public
        /// Step01CompassLongitudeMinutes notification, so the change is announced even when only
        /// this wrapper is written.
        /// </summary>
        private int _step01CompassLongitudeMinutes
        {
            get { return step01CompassLongitudeMinutes; }
            set {
                if (step01CompassLongitudeMinutes == value) return;
                step01CompassLongitudeMinutes = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeMinutes));
                OnPropertyChanged(nameof(_step01CompassLongitudeMinutes));
            }
        }

        /// <summary>
        /// Stores the new minutes through the private wrapper, recomputes the decimal longitude
        /// from all three parts, then marks the minutes flag.
        /// </summary>
        public int Step01CompassLongitudeMinutes
        {
            get { return _step01CompassLongitudeMinutes; }
            set
            {
                if (_step01CompassLongitudeMinutes != value)
                {
                    _step01CompassLongitudeMinutes = value;
                    GeoCoordinatesHelper.GeoData geoData = GeoCoordinatesHelper.GetGeoDataFromDMS(Step01CompassLongitudeDegrees, Step01CompassLongitudeMinutes, Step01CompassLongitudeSeconds);
                    Step01CompassLongitude = geoData.Decimal;
                    _long_min_updated = true;
                }
                // Runs outside the change check, so this notification is raised even when the
                // value did not change; when it did change, the wrapper has already raised it
                // once.
                OnPropertyChanged(nameof(Step01CompassLongitudeMinutes));
            }
        }

        public int Step01CompassLongitudeMinutesMin
        {
            get { return step01CompassLongitudeMinutesMin; }
            set {
                if (step01CompassLongitudeMinutesMin == value) return;
                step01CompassLongitudeMinutesMin = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeMinutesMin));
            }
        }

        public int Step01CompassLongitudeMinutesMax
        {
            get { return step01CompassLongitudeMinutesMax; }
            set {
                if (step01CompassLongitudeMinutesMax == value) return;
                step01CompassLongitudeMinutesMax = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeMinutesMax));
            }
        }

        /// <summary>
        /// Private wrapper over the seconds field, built the same way as the minutes wrapper.
        /// </summary>
        private int _step01CompassLongitudeSeconds
        {
            get { return step01CompassLongitudeSeconds; }
            set {
                if (step01CompassLongitudeSeconds == value) return;
                step01CompassLongitudeSeconds = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeSeconds));
                OnPropertyChanged(nameof(_step01CompassLongitudeSeconds));
            }
        }

        /// <summary>
        /// Same order as minutes: store through the wrapper, rebuild the decimal, set the seconds
        /// flag, then notify even when unchanged.
        /// </summary>
        public int Step01CompassLongitudeSeconds
        {
            get { return _step01CompassLongitudeSeconds; }
            set
            {
                if (_step01CompassLongitudeSeconds != value)
                {
                    _step01CompassLongitudeSeconds = value;
                    GeoCoordinatesHelper.GeoData geoData = GeoCoordinatesHelper.GetGeoDataFromDMS(Step01CompassLongitudeDegrees, Step01CompassLongitudeMinutes, Step01CompassLongitudeSeconds);
                    Step01CompassLongitude = geoData.Decimal;
                    _long_sec_updated = true;
                }
                OnPropertyChanged(nameof(Step01CompassLongitudeSeconds));
            }
        }

        public int Step01CompassLongitudeSecondsMin
        {
            get { return step01CompassLongitudeSecondsMin; }
            set {
                if (step01CompassLongitudeSecondsMin == value) return;
                step01CompassLongitudeSecondsMin = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeSecondsMin));
            }
        }

        public int Step01CompassLongitudeSecondsMax
        {
            get { return step01CompassLongitudeSecondsMax; }
            set {
                if (step01CompassLongitudeSecondsMax == value) return;
                step01CompassLongitudeSecondsMax = value;
                OnPropertyChanged(nameof(Step01CompassLongitudeSecondsMax));
            }
        }

        /// <summary>
        /// North and south are independent flags, and this class does not derive them from the sign
        /// of the decimal latitude.
        /// </summary>
        public bool Step01CompassLatitudeNorth
        {
            get { return step01CompassLatitudeNorth; }
            set {
                if (step01CompassLatitudeNorth == value) return;
                step01CompassLatitudeNorth = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeNorth));
            }
        }

        public bool Step01CompassLatitudeSouth
        {
            get { return step01CompassLatitudeSouth; }
            set {
                if (step01CompassLatitudeSouth == value) return;
                step01CompassLatitudeSouth = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeSouth));
            }
        }

        /// <summary>
        /// Private wrapper that stores the decimal latitude and raises the public
        /// Step01CompassLatitude notification on a real change.
        /// </summary>
        private double _step01CompassLatitude
        {
            get { return step01CompassLatitude; }
            set {
                if (step01CompassLatitude == value) return;
                step01CompassLatitude = value;
                OnPropertyChanged(nameof(Step01CompassLatitude));
                OnPropertyChanged(nameof(_step01CompassLatitude));
            }
        }
        /// <summary>
        /// Counterpart of Step01CompassLongitude for latitude, using the _calvarex flags and
        /// Step01DisableLatitudeUpdate. One difference from longitude is the notification at the
        /// end, which runs whether or not the value changed.
        /// </summary>
        public double Step01CompassLatitude
        {
            get { return _step01CompassLatitude; }
            set
            {
                if (_step01CompassLatitude != value)
                {
                    _step01CompassLatitude = value;
                    // Mirrors the longitude logic: a DMS edit sets the matching _calvarex_*_updated
                    // flag only after this setter returns, and each flag is cleared after one
                    // decimal change.
                    if (!_calvarex_deg_updated && !Step01DisableLatitudeUpdate)
                    {
                        // Converts the new decimal into parts and writes them through the public
                        // setters, which rebuild the decimal only for parts whose values differ.
                        var decimalValue = GeoCoordinatesHelper.GetGeoDataFromDecimal(Step01CompassLatitude);
                        Step01CompassLatitudeDegrees = decimalValue.Deg;
                        Step01CompassLatitudeMinutes = decimalValue.Min;
                        Step01CompassLatitudeSeconds = decimalValue.Sec;
                    }
                    _calvarex_deg_updated = false;
                    if (!_calvarex_min_updated && !Step01DisableLatitudeUpdate)
                    {
                        var decimalValue = GeoCoordinatesHelper.GetGeoDataFromDecimal(Step01CompassLatitude);
                        Step01CompassLatitudeDegrees = decimalValue.Deg;
                        Step01CompassLatitudeMinutes = decimalValue.Min;
                        Step01CompassLatitudeSeconds = decimalValue.Sec;
                    }
                    _calvarex_min_updated = false;
                    if (!_calvarex_sec_updated && !Step01DisableLatitudeUpdate)
                    {
                        var decimalValue = GeoCoordinatesHelper.GetGeoDataFromDecimal(Step01CompassLatitude);
                        Step01CompassLatitudeDegrees = decimalValue.Deg;
                        Step01CompassLatitudeMinutes = decimalValue.Min;
                        Step01CompassLatitudeSeconds = decimalValue.Sec;
                    }
                    _calvarex_sec_updated = false;
                }
                // Outside the change check, so a changed value is announced twice (once by the
                // wrapper, once here) and an unchanged one once.
                OnPropertyChanged(nameof(Step01CompassLatitude));
            }
        }

        public double Step01CompassLatitudeMin
        {
            get { return step01CompassLatitudeMin; }
            set {
                if (step01CompassLatitudeMin == value) return;
                step01CompassLatitudeMin = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeMin));
            }
        }

        public double Step01CompassLatitudeMax
        {
            get { return step01CompassLatitudeMax; }
            set {
                if (step01CompassLatitudeMax == value) return;
                step01CompassLatitudeMax = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeMax));
            }
        }
        /// <summary>
        /// Latitude degrees, unlike longitude degrees, also go through a private wrapper that
        /// raises the public notification.
        /// </summary>
        private int _step01CompassLatitudeDegrees
        {
            get { return step01CompassLatitudeDegrees; }
            set {
                if (step01CompassLatitudeDegrees == value) return;
                step01CompassLatitudeDegrees = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeDegrees));
                OnPropertyChanged(nameof(_step01CompassLatitudeDegrees));
            }
        }

        /// <summary>
        /// Stores the degrees, rebuilds the decimal latitude from the stored degrees, minutes and
        /// seconds, marks the degrees flag, and notifies even when nothing changed.
        /// </summary>
        public int Step01CompassLatitudeDegrees
        {
            get { return _step01CompassLatitudeDegrees; }
            set
            {
                if (_step01CompassLatitudeDegrees != value)
                {
                    _step01CompassLatitudeDegrees = value;
                    GeoCoordinatesHelper.GeoData geoData = GeoCoordinatesHelper.GetGeoDataFromDMS(Step01CompassLatitudeDegrees, Step01CompassLatitudeMinutes, Step01CompassLatitudeSeconds);
                    Step01CompassLatitude = geoData.Decimal;
                    // Set after the decimal setter has returned, so it only skips the first
                    // conversion block on the next decimal change.
                    _calvarex_deg_updated = true;
                }
                OnPropertyChanged(nameof(Step01CompassLatitudeDegrees));
            }
        }

        public int Step01CompassLatitudeDegreesMin
        {
            get { return step01CompassLatitudeDegreesMin; }
            set {
                if (step01CompassLatitudeDegreesMin == value) return;
                step01CompassLatitudeDegreesMin = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeDegreesMin));
            }
        }

        public int Step01CompassLatitudeDegreesMax
        {
            get { return step01CompassLatitudeDegreesMax; }
            set {
                if (step01CompassLatitudeDegreesMax == value) return;
                step01CompassLatitudeDegreesMax = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeDegreesMax));
            }
        }
        /// <summary>
        /// Private wrapper over the latitude minutes field, announcing the public property on
        /// change.
        /// </summary>
        private int _step01CompassLatitudeMinutes
        {
            get { return step01CompassLatitudeMinutes; }
            set {
                if (step01CompassLatitudeMinutes == value) return;
                step01CompassLatitudeMinutes = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeMinutes));
                OnPropertyChanged(nameof(_step01CompassLatitudeMinutes));
            }
        }

        /// <summary>
        /// Same steps as latitude degrees, but sets the minutes flag.
        /// </summary>
        public int Step01CompassLatitudeMinutes
        {
            get { return _step01CompassLatitudeMinutes; }
            set
            {
                if (_step01CompassLatitudeMinutes != value)
                {
                    _step01CompassLatitudeMinutes = value;
                    GeoCoordinatesHelper.GeoData geoData = GeoCoordinatesHelper.GetGeoDataFromDMS(Step01CompassLatitudeDegrees, Step01CompassLatitudeMinutes, Step01CompassLatitudeSeconds);
                    Step01CompassLatitude = geoData.Decimal;
                    _calvarex_min_updated = true;
                }
                OnPropertyChanged(nameof(Step01CompassLatitudeMinutes));
            }
        }

        public int Step01CompassLatitudeMinutesMin
        {
            get { return step01CompassLatitudeMinutesMin; }
            set {
                if (step01CompassLatitudeMinutesMin == value) return;
                step01CompassLatitudeMinutesMin = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeMinutesMin));
            }
        }

        public int Step01CompassLatitudeMinutesMax
        {
            get { return step01CompassLatitudeMinutesMax; }
            set {
                if (step01CompassLatitudeMinutesMax == value) return;
                step01CompassLatitudeMinutesMax = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeMinutesMax));
            }
        }

        /// <summary>
        /// Wraps step01CompassLatitudeSecondsValue and announces both the public
        /// Step01CompassLatitudeSeconds and this wrapper's own name.
        /// </summary>
        private int step01CompassLatitudeSeconds
        {
            get { return step01CompassLatitudeSecondsValue; }
            set {
                if (step01CompassLatitudeSecondsValue == value) return;
                step01CompassLatitudeSecondsValue = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeSeconds));
                OnPropertyChanged(nameof(step01CompassLatitudeSeconds));
            }
        }

        /// <summary>
        /// Same steps as the other latitude parts, but sets the seconds flag.
        /// </summary>
        public int Step01CompassLatitudeSeconds
        {
            get { return step01CompassLatitudeSeconds; }
            set
            {
                if (step01CompassLatitudeSeconds != value)
                {
                    step01CompassLatitudeSeconds = value;
                    GeoCoordinatesHelper.GeoData geoData = GeoCoordinatesHelper.GetGeoDataFromDMS(Step01CompassLatitudeDegrees, Step01CompassLatitudeMinutes, Step01CompassLatitudeSeconds);
                    Step01CompassLatitude = geoData.Decimal;
                    _calvarex_sec_updated = true;
                }
                OnPropertyChanged(nameof(Step01CompassLatitudeSeconds));
            }
        }

        public int Step01CompassLatitudeSecondsMin
        {
            get { return step01CompassLatitudeSecondsMin; }
            set {
                if (step01CompassLatitudeSecondsMin == value) return;
                step01CompassLatitudeSecondsMin = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeSecondsMin));
            }
        }

        public int Step01CompassLatitudeSecondsMax
        {
            get { return step01CompassLatitudeSecondsMax; }
            set {
                if (step01CompassLatitudeSecondsMax == value) return;
                step01CompassLatitudeSecondsMax = value;
                OnPropertyChanged(nameof(Step01CompassLatitudeSecondsMax));
            }
        }

        /// <summary>
        /// Sunrise offset with its Min and Max siblings below; this class stores the bounds for the
        /// view but never clamps the offset to them.
        /// </summary>
        public int Step01CompassOffsetSunrise
        {
            get { return step01CompassOffsetSunrise; }
            set {
                if (step01CompassOffsetSunrise == value) return;
                step01CompassOffsetSunrise = value;
                OnPropertyChanged(nameof(Step01CompassOffsetSunrise));
            }
        }

        public int Step01CompassOffsetSunriseMin
        {
            get { return step01CompassOffsetSunriseMin; }
            set {
                if (step01CompassOffsetSunriseMin == value) return;
                step01CompassOffsetSunriseMin = value;
                OnPropertyChanged(nameof(Step01CompassOffsetSunriseMin));
            }
        }

        public int Step01CompassOffsetSunriseMax
        {
            get { return step01CompassOffsetSunriseMax; }
            set {
                if (step01CompassOffsetSunriseMax == value) return;
                step01CompassOffsetSunriseMax = value;
                OnPropertyChanged(nameof(Step01CompassOffsetSunriseMax));
            }
        }

        /// <summary>
        /// Sunset offset with its bound properties; as with sunrise, no range check is made here.
        /// </summary>
        public int Step01CompassOffsetSunset
        {
            get { return step01CompassOffsetSunset; }
            set {
                if (step01CompassOffsetSunset == value) return;
                step01CompassOffsetSunset = value;
                OnPropertyChanged(nameof(Step01CompassOffsetSunset));
            }
        }

        public int Step01CompassOffsetSunsetMin
        {
            get { return step01CompassOffsetSunsetMin; }
            set {
                if (step01CompassOffsetSunsetMin == value) return;
                step01CompassOffsetSunsetMin = value;
                OnPropertyChanged(nameof(Step01CompassOffsetSunsetMin));
            }
        }

        public int Step01CompassOffsetSunsetMax
        {
            get { return step01CompassOffsetSunsetMax; }
            set {
                if (step01CompassOffsetSunsetMax == value) return;
                step01CompassOffsetSunsetMax = value;
                OnPropertyChanged(nameof(Step01CompassOffsetSunsetMax));
            }
        }

        /// <summary>
        /// Sunrise angle as a double with its own Min and Max, which are stored but not enforced by
        /// this class.
        /// </summary>
        public double Step01CompassAngleSunrise
        {
            get { return step01CompassAngleSunrise; }
            set {
                if (step01CompassAngleSunrise == value) return;
                step01CompassAngleSunrise = value;
                OnPropertyChanged(nameof(Step01CompassAngleSunrise));
            }
        }

        public double Step01CompassAngleSunriseMin
        {
            get { return step01CompassAngleSunriseMin; }
            set {
                if (step01CompassAngleSunriseMin == value) return;
                step01CompassAngleSunriseMin = value;
                OnPropertyChanged(nameof(Step01CompassAngleSunriseMin));
            }
        }

        public double Step01CompassAngleSunriseMax
        {
            get { return step01CompassAngleSunriseMax; }
            set {
                if (step01CompassAngleSunriseMax == value) return;
                step01CompassAngleSunriseMax = value;
                OnPropertyChanged(nameof(Step01CompassAngleSunriseMax));
            }
        }

        /// <summary>
        /// Sunset angle, bounded only by whatever uses the Min and Max properties below.
        /// </summary>
        public double Step01CompassAngleSunset
        {
            get { return step01CompassAngleSunset; }
            set {
                if (step01CompassAngleSunset == value) return;
                step01CompassAngleSunset = value;
                OnPropertyChanged(nameof(Step01CompassAngleSunset));
            }
        }

        public double Step01CompassAngleSunsetMin
        {
            get { return step01CompassAngleSunsetMin; }
            set {
                if (step01CompassAngleSunsetMin == value) return;
                step01CompassAngleSunsetMin = value;
                OnPropertyChanged(nameof(Step01CompassAngleSunsetMin));
            }
        }

        public double Step01CompassAngleSunsetMax
        {
            get { return step01CompassAngleSunsetMax; }
            set {
                if (step01CompassAngleSunsetMax == value) return;
                step01CompassAngleSunsetMax = value;
                OnPropertyChanged(nameof(Step01CompassAngleSunsetMax));
            }
        }

        /// <summary>
        /// Computed on every read from the Installation singleton; nothing here raises a
        /// notification for it, so a bound view sees a debug-mode change only when the binding
        /// re-reads it.
        /// </summary>
        public Visibility PrintfVisibility
        {
            get
            {
                if (Installation.GetInstance().IsDebugMode)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Combined view of PrintfList. For example, a list holding P01_Config and
        /// P03_OnStateUpdate reads as 0x01 | 0x04 = 0x05, and setting 0x05 rebuilds the list with
        /// exactly those two items.
        /// </summary>
        public PrintfEnum Step01Printf
        {
            get
            {
                PrintfEnum printf = PrintfEnum.None;
                if (PrintfList == null)
                {
                    // A null list reads as no flags instead of throwing.
                    return printf;
                }
                foreach (object item in PrintfList)
                {
                    // Unboxing cast: a list item that is not a boxed PrintfEnum throws
                    // InvalidCastException here.
                    printf |= (PrintfEnum)item;
                }
                return printf;
            }
            set
            {
                // Compares against the value derived from the current list, so re-setting the same
                // combination leaves the list and notifications untouched.
                if (Equals(Step01Printf, value))
                {
                    return;
                }
                else
                {
                    // The list is cleared and refilled in place, so its identity does not change;
                    // that is why the notification below names Step01Printf, and PrintfList itself
                    // raises nothing.
                    PrintfList.Clear();
                    // Checks bits in ascending order, so the rebuilt list is always sorted P01 to
                    // P08 whatever order it had before. Bits outside the eight defined flags are
                    // dropped.
                    if (value.HasFlag(PrintfEnum.P01_Config))
                    {
                        PrintfList.Add(PrintfEnum.P01_Config);
                    }
                    if (value.HasFlag(PrintfEnum.P02_OnInputEvent))
                    {
                        PrintfList.Add(PrintfEnum.P02_OnInputEvent);
                    }
                    if (value.HasFlag(PrintfEnum.P03_OnStateUpdate))
                    {
                        PrintfList.Add(PrintfEnum.P03_OnStateUpdate);
                    }
                    if (value.HasFlag(PrintfEnum.P04_timerDisable))
                    {
                        PrintfList.Add(PrintfEnum.P04_timerDisable);
                    }
                    if (value.HasFlag(PrintfEnum.P05_Override))
                    {
                        PrintfList.Add(PrintfEnum.P05_Override);
                    }
                    if (value.HasFlag(PrintfEnum.P06_Modbus_cmd))
                    {
                        PrintfList.Add(PrintfEnum.P06_Modbus_cmd);
                    }
                    if (value.HasFlag(PrintfEnum.P07_Remote_cmd))
                    {
                        PrintfList.Add(PrintfEnum.P07_Remote_cmd);
                    }
                    if (value.HasFlag(PrintfEnum.P08_Parameter))
                    {
                        PrintfList.Add(PrintfEnum.P08_Parameter);
                    }
                    // Raised once after the list is rebuilt, not per added flag.
                    OnPropertyChanged(nameof(Step01Printf));
                }
            }
        }

        /// <summary>
        /// Replacing the list also announces Step01Printf, because that value is computed from it.
        /// Adding or removing items in the existing list raises no notification from this property.
        /// </summary>
        public List<object> PrintfList
        {
            get { return step01printf; }
            set {
                if (Object.Equals(step01printf, value)) return;
                step01printf = value;
                OnPropertyChanged(nameof(Step01Printf));
                OnPropertyChanged(nameof(PrintfList));
            }
        }

        /// <summary>
        /// Compared by reference, so assigning the same collection instance does nothing.
        /// </summary>
        public ObservableCollection<PrintfItem> PrintfCollection
        {
            get { return this._printfCollection; }
            set
            {
                if (this._printfCollection != value)
                {
                    this._printfCollection = value;
                    this.OnPropertyChanged(nameof(PrintfCollection));
                }
            }
        }

        /// <summary>
        /// One entry per flag for the print selector: Text is what is shown, and Key is the flag
        /// value that ends up in PrintfList.
        /// </summary>
        public class PrintfItem
        {
            public string Text { get; set; }
            public PrintfEnum Key { get; set; }
        }

        #endregion // Step 01

        #region Step 22

        /// <summary>
        /// Lower bound for the disable timeout; like the maximum below, it is only stored and
        /// announced, and the current value is not checked against it.
        /// </summary>
        public int Step22DisableTimeoutMinValue
        {
            get { return step22DisableTimeoutMinValue; }
            set {
                if (step22DisableTimeoutMinValue == value) return;
                step22DisableTimeoutMinValue = value;
                OnPropertyChanged(nameof(Step22DisableTimeoutMinValue));
            }
        }

        public int Step22DisableTimeoutMaxValue
        {
            get { return step22DisableTimeoutMaxValue; }
            set {
                if (step22DisableTimeoutMaxValue == value) return;
                step22DisableTimeoutMaxValue = value;
                OnPropertyChanged(nameof(Step22DisableTimeoutMaxValue));
            }
        }

        /// <summary>
        /// Current disable timeout, kept independent of the Min and Max properties in this class.
        /// </summary>
        public int Step22DisableTimeoutCurrentValue
        {
            get { return step22DisableTimeoutCurrentValue; }
            set {
                if (step22DisableTimeoutCurrentValue == value) return;
                step22DisableTimeoutCurrentValue = value;
                OnPropertyChanged(nameof(Step22DisableTimeoutCurrentValue));
            }
        }

        #endregion //Step 22

        #region Step99
        /// <summary>
        /// Diagnostic signal entries for the step-99 page; the constructor supplies an empty
        /// collection, and replacing it announces the new instance.
        /// </summary>
        public ObservableCollection<FunctionStateViewModel> Step99ObsDiagnosticSignals
        {
            get { return step99ObsDiagnosticSignals; }
            set {
                if (Object.Equals(step99ObsDiagnosticSignals, value)) return;
                step99ObsDiagnosticSignals = value;
                OnPropertyChanged(nameof(Step99ObsDiagnosticSignals));
            }
        }

        #endregion // Step 99

        /// <summary>
        /// Each member occupies one distinct bit from 0x01 to 0x80, so any combination fits in one
        /// byte and all eight together equal 0xFF. Step01Printf relies on this to convert between
        /// the combined value and the list.
        /// </summary>
        [Flags]
        public enum PrintfEnum
        {
            /// <summary>
            /// Zero value, returned when PrintfList is null or empty; it is never added to the
            /// list.
            /// </summary>
            None = 0x00,
            P01_Config = 0x01,
            P02_OnInputEvent = 0x02,
            P03_OnStateUpdate = 0x04,
            P04_timerDisable = 0x08,
            P05_Override = 0x10,
            P06_Modbus_cmd = 0x20,
            P07_Remote_cmd = 0x40,
            P08_Parameter = 0x80
        }
    }
}
