/*
 * Loads the compass settings of an astronomical clock function from the installation model into
 * bindable properties, and writes edited values back before asking the controller to receive them.
 * GetModel resolves the function by id, and a null live-data event then triggers
 * OnLiveDataUpdated. That method caches the compass parameter group, sets the input ranges and
 * copies the current values in. Longitude and latitude are each kept as a decimal value and as
 * separate degree, minute and second integers, and setting either side recomputes the other
 * through GeoCoordinatesHelper. Hemisphere zones, sunrise/sunset offsets and angles are stored
 * separately, and SendToController copies everything into the cached parameters.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Gauges;
using System;
using FENTATIA.UI.Core;
using FENTATIA.UI.LiveDataControls.Functions;
using FENTATIA.Model.PredefinedFunctions;
using System.Windows.Threading;
using MenuItem = System.Windows.Controls.MenuItem;
using FENTATIA;
using FENTATIA.Events;
using FENTATIA.Model.Annotations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using FENTATIA.UI.LiveDataControls.Functions.AstronomicalClock.Command;
using FENTATIA.UI.Wizards.Functions.AstronomicalClock;

namespace FENTATIA.UI.LiveDataControls.Functions.AstronomicalClock.GrpCompass
{
    /// <summary>
    /// Overrides the GetModel, OnInstallationChanged and OnNotifyLiveData hooks of
    /// LiveDataViewModelBase; when they are called is decided by the base class. Most setters
    /// notify only on a real change, but the public minute and second setters, the latitude degree
    /// setter and CompassLatitude notify on every assignment.
    /// </summary>
    public class FnAstronomicalClockGrpCompassViewModel : LiveDataViewModelBase
    {
        /// <summary>
        /// Null until GetModel runs, and also null when the installation item is not this function
        /// type, because of the `as` cast; OnLiveDataUpdated then does nothing.
        /// </summary>
        private FENTATIA.Model.PredefinedFunctions.FnAstronomicalClock _modelFx;

        /// <summary>
        /// Assigned only in OnLiveDataUpdated from _modelFx.Compass. SendToController dereferences
        /// it without a check, so at least one OnLiveDataUpdated with a loaded model must happen
        /// before sending.
        /// </summary>
        private AstronomicalClockCompass _astronomicalClockCompass; 

        #region Constructor
        /// <summary>
        /// Both commands are given this instance and exist before any model is loaded, so bindings
        /// to Close and CloseAndSend never see null from construction.
        /// </summary>
        public FnAstronomicalClockGrpCompassViewModel()
        {
            Close = new CloseCommand(this);
            CloseAndSend = new CloseAndSendCommand(this);
        }
        #endregion
        
        #region Properties (Bindings)
        #region Commands
        private CloseCommand _close;

        public CloseCommand Close
        {
            get => _close;
            set
            {
                if (Equals(_close, value))
                    return;
                _close = value;
                OnPropertyChanged();
            }
        }
        private CloseAndSendCommand _closeAndSend;

        public CloseAndSendCommand CloseAndSend
        {
            get => _closeAndSend;
            set
            {
                if (Equals(_closeAndSend, value))
                    return;
                _closeAndSend = value;
                OnPropertyChanged();
            }
        }
        #endregion
        
        /// <summary>
        /// While true, changing CompassLongitude no longer rewrites the degree, minute and second
        /// parts from the decimal value. The part setters still push their result into
        /// CompassLongitude. OnLiveDataUpdated raises it for the duration of loading.
        /// </summary>
        private bool _disableLongitudeUpdate;

        public bool DisableLongitudeUpdate
        {
            get { return _disableLongitudeUpdate; }
            set
            {
                if (_disableLongitudeUpdate == value)
                    return;

                _disableLongitudeUpdate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Latitude counterpart of DisableLongitudeUpdate, checked by the CompassLatitude setter.
        /// </summary>
        private bool _disableLatitudeUpdate;

        public bool DisableLatitudeUpdate
        {
            get { return _disableLatitudeUpdate; }
            set
            {
                if (_disableLatitudeUpdate == value)
                    return;

                _disableLatitudeUpdate = value;
                OnPropertyChanged();
            }
        }

        #region CompassLongitude
        /// <summary>
        /// East and West are independent flags; only OnLiveDataUpdated sets them as an opposite
        /// pair. SendToController reads East alone, so if both are false the zone sent is 1.
        /// </summary>
        private bool _compassLongitudeEast;
        private bool _compassLongitudeWest;
        public bool CompassLongitudeEast {
            get => _compassLongitudeEast;
            set
            {
                if (_compassLongitudeEast == value)
                    return;

                _compassLongitudeEast = value;
                OnPropertyChanged();
            }
        }

        public bool CompassLongitudeWest
        {
            get => _compassLongitudeWest;
            set
            {
                if (_compassLongitudeWest == value)
                    return;

                _compassLongitudeWest = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the longitude magnitude without a sign; the hemisphere lives in the East/West
        /// flags. SendToController does not send this value, only the degree, minute and second
        /// parts.
        /// </summary>
        private double _compassLongitude;

        public double CompassLongitude
        {
            get { return _compassLongitude; }
            set
            {
                if (_compassLongitude != value)
                {
                    _compassLongitude = value;
                    OnPropertyChanged();

                    // Converts the new decimal back into parts unless the degree setter flagged
                    // the last change or loading has disabled updates. The part setters re-enter
                    // this setter, and the re-entry stops at the equality checks once the values
                    // agree.
                    if (!_long_deg_updated && !DisableLongitudeUpdate)
                    {
                        GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDecimal(CompassLongitude);
                        CompassLongitudeDegrees = geodata.Deg;
                        CompassLongitudeMinutes = geodata.Min;
                        CompassLongitudeSeconds = geodata.Sec;
                    }
                    // Cleared whether or not the block ran, so a flag suppresses at most one
                    // decimal change.
                    _long_deg_updated = false;

                    // Same conversion as the block above, gated by the minutes flag; when the
                    // first block already ran, these assignments find equal values and stop at the
                    // part setters' equality checks.
                    if (!_long_min_updated && !DisableLongitudeUpdate)
                    {
                        GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDecimal(CompassLongitude);
                        CompassLongitudeDegrees = geodata.Deg;
                        CompassLongitudeMinutes = geodata.Min;
                        CompassLongitudeSeconds = geodata.Sec;
                    }
                    _long_min_updated = false;

                    if (!_long_sec_updated && !DisableLongitudeUpdate)
                    {
                        GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDecimal(CompassLongitude);
                        CompassLongitudeDegrees = geodata.Deg;
                        CompassLongitudeMinutes = geodata.Min;
                        CompassLongitudeSeconds = geodata.Sec;
                    }
                    _long_sec_updated = false;

                }
            }
        }

        /// <summary>
        /// Set by the part setters only after their nested CompassLongitude assignment has
        /// returned, so a raised flag applies to the next decimal change and is cleared there.
        /// </summary>
        private bool _long_deg_updated;
        private bool _long_min_updated;
        private bool _long_sec_updated;

        /// <summary>
        /// OnLiveDataUpdated fixes this range at 0 to 180; the setter itself does not clamp
        /// CompassLongitude against it.
        /// </summary>
        private double _compassLongitudeMin ;

        public double CompassLongitudeMin
        {
            get { return _compassLongitudeMin; }
            set { if(Equals(_compassLongitudeMin,value))
                    return;

                _compassLongitudeMin = value;
                OnPropertyChanged();
            }
        }

        private double _compassLongitudeMax ;

        public double CompassLongitudeMax
        {
            get { return _compassLongitudeMax; }
            set { if (Equals(_compassLongitudeMax, value))
                    return;

                _compassLongitudeMax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plain field, unlike minutes and seconds, which go through a private notifying wrapper.
        /// </summary>
        private int _compassLongitudeDegrees;

        public int CompassLongitudeDegrees
        {
            get { return _compassLongitudeDegrees; }
            set
            {
                if (_compassLongitudeDegrees != value)
                {
                    _compassLongitudeDegrees = value;
                    OnPropertyChanged();
                    // Combines the new degrees with the minutes and seconds held at this moment,
                    // so while loading sets the parts one by one the intermediate decimal mixes
                    // new and old parts.
                    GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDMS(CompassLongitudeDegrees, CompassLongitudeMinutes, CompassLongitudeSeconds);
                    CompassLongitude = geodata.Decimal;
                    // Raised after CompassLongitude has already reacted, see the note on the
                    // flags.
                    _long_deg_updated = true;
                }
            }
        }


        /// <summary>
        /// Set to 0 and 180 during loading; only exposed for binding, not enforced here.
        /// </summary>
        private int _compassLongitudeDegreesMin ;

        public int CompassLongitudeDegreesMin
        {
            get { return _compassLongitudeDegreesMin; }
            set { if(Equals(_compassLongitudeDegreesMin, value))
                    return;

                _compassLongitudeDegreesMin = value;
                OnPropertyChanged();
            }
        }


        private int _compassLongitudeDegreesMax ;

        public int CompassLongitudeDegreesMax
        {
            get { return _compassLongitudeDegreesMax; }
            set { if(Equals(_compassLongitudeDegreesMax, value))
                    return;

                _compassLongitudeDegreesMax = value;
                OnPropertyChanged();
            }
        }

        private int _longitudeMinutesValue;

        /// <summary>
        /// Wrapper that stores the value and raises notifications under both the public and its own
        /// name, so a change reaches bindings even before the public setter finishes.
        /// </summary>
        private int _compassLongitudeMinutes
        {
            get => _longitudeMinutesValue;

            set
            {
                if (_longitudeMinutesValue == value)
                    return;

                _longitudeMinutesValue = value;
                OnPropertyChanged("CompassLongitudeMinutes");
                OnPropertyChanged("_compassLongitudeMinutes");
            }
        }

        /// <summary>
        /// Notifies at the end of every assignment, even an unchanged one. Example trace: minutes
        /// 30 to 31 stores 31, recomputes the decimal from degrees, 31 and seconds, lets
        /// CompassLongitude rewrite the parts from it, then sets the minutes flag.
        /// </summary>
        public int CompassLongitudeMinutes
        {
            get { return _compassLongitudeMinutes; }
            set
            {
                if (_compassLongitudeMinutes != value)
                {
                    _compassLongitudeMinutes = value;
                    GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDMS(CompassLongitudeDegrees, CompassLongitudeMinutes, CompassLongitudeSeconds);
                    CompassLongitude = geodata.Decimal;
                    _long_min_updated = true;

                }
                OnPropertyChanged();

            }
        }


        /// <summary>
        /// Set to 0 and 59 during loading.
        /// </summary>
        private int _compassLongitudeMinutesMin ;

        public int CompassLongitudeMinutesMin
        {
            get { return _compassLongitudeMinutesMin; }
            set { if(Equals(_compassLongitudeMinutesMin,value))
                    return;

                _compassLongitudeMinutesMin = value;
                OnPropertyChanged();
            }
        }

        private int _compassLongitudeMinutesMax ;

        public int CompassLongitudeMinutesMax
        {
            get { return _compassLongitudeMinutesMax; }
            set { if(Equals(_compassLongitudeMinutesMax, value))
                    return;

                _compassLongitudeMinutesMax = value;
                OnPropertyChanged();
            }
        }

        private int _longitudeSecondsValue;

        /// <summary>
        /// Same double-notifying wrapper as for minutes.
        /// </summary>
        private int _compassLongitudeSeconds
        {
            get => _longitudeSecondsValue;

            set
            {
                if (_longitudeSecondsValue == value)
                    return;

                _longitudeSecondsValue = value;
                OnPropertyChanged("CompassLongitudeSeconds");
                OnPropertyChanged("_compassLongitudeSeconds");
            }
        }

        /// <summary>
        /// Mirrors CompassLongitudeMinutes: it recomputes the decimal from all three parts and then
        /// sets the seconds flag, notifying on every assignment.
        /// </summary>
        public int CompassLongitudeSeconds
        {
            get { return _compassLongitudeSeconds; }
            set
            {
                if (_compassLongitudeSeconds != value)
                {
                    _compassLongitudeSeconds = value;
                    GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDMS(CompassLongitudeDegrees, CompassLongitudeMinutes, CompassLongitudeSeconds);
                    CompassLongitude = geodata.Decimal;
                    _long_sec_updated = true;

                }
                OnPropertyChanged();

            }
        }


        /// <summary>
        /// Set to 0 and 59 during loading.
        /// </summary>
        private int _compassLongitudeSecondsMin ;

        public int CompassLongitudeSecondsMin
        {
            get { return _compassLongitudeSecondsMin; }
            set { if(Equals(_compassLongitudeSecondsMin, value))
                    return;

                _compassLongitudeSecondsMin = value;
                OnPropertyChanged();
            }
        }

        private int _compassLongitudeSecondsMax ;

        public int CompassLongitudeSecondsMax
        {
            get { return _compassLongitudeSecondsMax; }
            set { if(Equals(_compassLongitudeSecondsMax, value))
                    return;

                _compassLongitudeSecondsMax = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region CompassLatitude
        /// <summary>
        /// Same independent pair as East/West; SendToController reads only North, so both false
        /// sends zone 1.
        /// </summary>
        private bool _compassLatitudeNorth;
        private bool _compassLatitudeSouth;

        public bool CompassLatitudeNorth {
            get => _compassLatitudeNorth; 
            set
            {
                if (_compassLatitudeNorth == value)
                    return;

                _compassLatitudeNorth = value;
                OnPropertyChanged();
            }
        }
        public bool CompassLatitudeSouth {
            get => _compassLatitudeSouth;
            set
            {
                if (_compassLatitudeSouth == value)
                    return;

                _compassLatitudeSouth = value;
                OnPropertyChanged();
            }
        }

        private double _latitudeValue;

        /// <summary>
        /// Unlike longitude, the latitude decimal goes through a wrapper that notifies under
        /// "CompassLatitude" itself, and the public setter notifies again at the end.
        /// </summary>
        private double _compassLatitude
        {
            get => _latitudeValue;
            set
            {
                if (_latitudeValue == value)
                    return;

                _latitudeValue = value;
                OnPropertyChanged("CompassLatitude");
                OnPropertyChanged("_compassLatitude");
            }
        }


        /// <summary>
        /// Same part-rewriting scheme as CompassLongitude, gated by DisableLatitudeUpdate and the
        /// three latitude flags; it notifies on every assignment, changed or not.
        /// </summary>
        public double CompassLatitude
        {
            get { return _compassLatitude; }
            set
            {
                if (_compassLatitude != value)
                {
                    _compassLatitude = value;
                    // Skipped when the degree setter flagged the previous change or loading
                    // disabled updates; otherwise the decimal is split back into degrees, minutes
                    // and seconds.
                    if (!_calvarex_deg_updated && !DisableLatitudeUpdate)
                    {
                        GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDecimal(CompassLatitude);
                        CompassLatitudeDegrees = geodata.Deg;
                        CompassLatitudeMinutes = geodata.Min;
                        CompassLatitudeSeconds = geodata.Sec;
                    }
                    // Cleared unconditionally, so the flag affects a single decimal change.
                    _calvarex_deg_updated = false;

                    if (!_calvarex_min_updated && !DisableLatitudeUpdate)
                    {
                        GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDecimal(CompassLatitude);
                        CompassLatitudeDegrees = geodata.Deg;
                        CompassLatitudeMinutes = geodata.Min;
                        CompassLatitudeSeconds = geodata.Sec;
                    }
                    _calvarex_min_updated = false;

                    if (!_calvarex_sec_updated && !DisableLatitudeUpdate)
                    {
                        GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDecimal(CompassLatitude);
                        CompassLatitudeDegrees = geodata.Deg;
                        CompassLatitudeMinutes = geodata.Min;
                        CompassLatitudeSeconds = geodata.Sec;
                    }
                    _calvarex_sec_updated = false;


                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Latitude counterparts of the longitude flags, raised by the part setters after their
        /// nested CompassLatitude assignment returns.
        /// </summary>
        private bool _calvarex_deg_updated;
        private bool _calvarex_min_updated;
        private bool _calvarex_sec_updated;

        /// <summary>
        /// Loading sets this range to 0 to 90; CompassLatitude itself is not clamped here.
        /// </summary>
        private double _compassLatitudeMin ;

        public double CompassLatitudeMin
        {
            get { return _compassLatitudeMin; }
            set { if(Equals(_compassLatitudeMin, value))
                    return;

                _compassLatitudeMin = value;
                OnPropertyChanged();
            }
        }

        private double _compassLatitudeMax ;

        public double CompassLatitudeMax
        {
            get { return _compassLatitudeMax; }
            set { if(Equals(_compassLatitudeMax, value))
                    return;

                _compassLatitudeMax = value;
                OnPropertyChanged();
            }
        }


        private int _latitudeDegreesValue;

        /// <summary>
        /// Wrapper storing the latitude degrees and notifying under both names, which longitude
        /// degrees does without.
        /// </summary>
        private int _compassLatitudeDegrees
        {
            get => _latitudeDegreesValue;
            set
            {
                if (_latitudeDegreesValue == value)
                    return;

                _latitudeDegreesValue = value;
                OnPropertyChanged("CompassLatitudeDegrees");
                OnPropertyChanged("_compassLatitudeDegrees");
            }
        }

        /// <summary>
        /// Writes through the wrapper, recomputes the decimal from all three current parts, then
        /// sets the degree flag; it notifies on every assignment.
        /// </summary>
        public int CompassLatitudeDegrees
        {
            get { return _compassLatitudeDegrees; }
            set
            {
                if (_compassLatitudeDegrees != value)
                {
                    _compassLatitudeDegrees = value;
                    GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDMS(CompassLatitudeDegrees, CompassLatitudeMinutes, CompassLatitudeSeconds);
                    CompassLatitude = geodata.Decimal;
                    _calvarex_deg_updated = true;

                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Loading uses 0 and 89 for the degree bounds while the decimal bound is 90.
        /// </summary>
        private int _compassLatitudeDegreesMin ;

        public int CompassLatitudeDegreesMin
        {
            get { return _compassLatitudeDegreesMin; }
            set { if(Equals(_compassLatitudeDegreesMin, value))
                    return;

                _compassLatitudeDegreesMin = value;
                OnPropertyChanged();
            }
        }
        private int _compassLatitudeDegreesMax ;

        public int CompassLatitudeDegreesMax
        {
            get { return _compassLatitudeDegreesMax; }
            set { if(Equals(_compassLatitudeDegreesMax, value))
                    return;

                _compassLatitudeDegreesMax = value;
                OnPropertyChanged();
            }
        }

        private int _latitudeMinutesValue;

        /// <summary>
        /// Same double-notifying wrapper as latitude degrees.
        /// </summary>
        private int _compassLatitudeMinutes
        {
            get => _latitudeMinutesValue;
            set
            {
                if (_latitudeMinutesValue == value)
                    return;

                _latitudeMinutesValue = value;
                OnPropertyChanged("CompassLatitudeMinutes");
                OnPropertyChanged("_compassLatitudeMinutes");
            }
        }

        /// <summary>
        /// Same flow as CompassLatitudeDegrees, ending with the minutes flag.
        /// </summary>
        public int CompassLatitudeMinutes
        {
            get { return _compassLatitudeMinutes; }
            set
            {
                if (_compassLatitudeMinutes != value)
                {
                    _compassLatitudeMinutes = value;
                    GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDMS(CompassLatitudeDegrees, CompassLatitudeMinutes, CompassLatitudeSeconds);
                    CompassLatitude = geodata.Decimal;
                    _calvarex_min_updated = true;

                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to 0 and 59 during loading.
        /// </summary>
        private int _compassLatitudeMinutesMin ;

        public int CompassLatitudeMinutesMin
        {
            get { return _compassLatitudeMinutesMin; }
            set { if(Equals(_compassLatitudeMinutesMin, value))
                    return;

                _compassLatitudeMinutesMin = value;
                OnPropertyChanged();
            }
        }

        private int _compassLatitudeMinutesMax ;

        public int CompassLatitudeMinutesMax
        {
            get { return _compassLatitudeMinutesMax; }
            set { if(Equals(_compassLatitudeMinutesMax, value))
                    return;

                _compassLatitudeMinutesMax = value;
                OnPropertyChanged();
            }
        }


        private int _latitudeSecondsValue;

        /// <summary>
        /// Same double-notifying wrapper as the other latitude parts.
        /// </summary>
        private int _compassLatitudeSeconds
        {
            get => _latitudeSecondsValue;
            set
            {
                if (_latitudeSecondsValue == value)
                    return;

                _latitudeSecondsValue = value;
                OnPropertyChanged("CompassLatitudeSeconds");
                OnPropertyChanged("_compassLatitudeSeconds");
            }
        }

        /// <summary>
        /// Same flow as the other latitude part setters, ending with the seconds flag.
        /// </summary>
        public int CompassLatitudeSeconds
        {
            get { return _compassLatitudeSeconds; }
            set
            {
                if (_compassLatitudeSeconds != value)
                {
                    _compassLatitudeSeconds = value;
                    GeoCoordinatesHelper.GeoData geodata = GeoCoordinatesHelper.GetGeoDataFromDMS(CompassLatitudeDegrees, CompassLatitudeMinutes, CompassLatitudeSeconds);
                    CompassLatitude = geodata.Decimal;
                    _calvarex_sec_updated = true;

                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to 0 and 59 during loading.
        /// </summary>
        private int _compassLatitudeSecondsMin ;

        public int CompassLatitudeSecondsMin
        {
            get { return _compassLatitudeSecondsMin; }
            set { if(Equals(_compassLatitudeSecondsMin, value))
                    return;

                _compassLatitudeSecondsMin = value;
                OnPropertyChanged();
            }
        }

        private int _compassLatitudeSecondsMax ;

        public int CompassLatitudeSecondsMax
        {
            get { return _compassLatitudeSecondsMax; }
            set { if(Equals(_compassLatitudeSecondsMax, value))
                    return;

                _compassLatitudeSecondsMax = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region CompassOffset

        /// <summary>
        /// Offsets take no conversion; value and bounds come straight from the OffsetSunrise and
        /// OffsetSunset parameters.
        /// </summary>
        private int _compassOffsetSunrise;

        public int CompassOffsetSunrise
        {
            get { return _compassOffsetSunrise; }
            set {if(Equals(_compassOffsetSunrise, value))
                    return;

                _compassOffsetSunrise = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copied from OffsetSunrise.Min at load; not enforced by the setter above.
        /// </summary>
        private int _compassOffsetSunriseMin;

        public int CompassOffsetSunriseMin
        {
            get { return _compassOffsetSunriseMin; }
            set
            {
                if (Equals(_compassOffsetSunriseMin, value))
                    return;

                _compassOffsetSunriseMin = value;
                OnPropertyChanged();
            }
        }

        private int _compassOffsetSunriseMax;

        public int CompassOffsetSunriseMax
        {
            get { return _compassOffsetSunriseMax; }
            set
            {
                if (Equals(_compassOffsetSunriseMax, value))
                    return;

                _compassOffsetSunriseMax = value;
                OnPropertyChanged();
            }
        }

        private int _compassOffsetSunset;

        public int CompassOffsetSunset
        {
            get { return _compassOffsetSunset; }
            set {if(Equals(_compassOffsetSunset, value))
                    return;

                _compassOffsetSunset = value;
                OnPropertyChanged();
            }
        }

        private int _compassOffsetSunsetMin;

        public int CompassOffsetSunsetMin
        {
            get { return _compassOffsetSunsetMin; }
            set
            {
                if (Equals(_compassOffsetSunsetMin, value))
                    return;

                _compassOffsetSunsetMin = value;
                OnPropertyChanged();
            }
        }

        private int _compassOffsetSunsetMax;

        public int CompassOffsetSunsetMax
        {
            get { return _compassOffsetSunsetMax; }
            set
            {
                if (Equals(_compassOffsetSunsetMax, value))
                    return;

                _compassOffsetSunsetMax = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region CompassAngle

        /// <summary>
        /// Angles are doubles copied from AngleSunrise and AngleSunset, with bounds from the same
        /// parameters.
        /// </summary>
        private double _compassAngleSunrise;

        public double CompassAngleSunrise
        {
            get { return _compassAngleSunrise; }
            set { if(Equals(_compassAngleSunrise, value))
                    return;

                _compassAngleSunrise = value;
                OnPropertyChanged();
            }
        }


        private double _compassAngleSunriseMin;

        public double CompassAngleSunriseMin
        {
            get { return _compassAngleSunriseMin; }
            set
            {
                if (Equals(_compassAngleSunriseMin, value))
                    return;

                _compassAngleSunriseMin = value;
                OnPropertyChanged();
            }
        }

        private double _compassAngleSunriseMax;

        public double CompassAngleSunriseMax
        {
            get { return _compassAngleSunriseMax; }
            set
            {
                if (Equals(_compassAngleSunriseMax, value))
                    return;

                _compassAngleSunriseMax = value;
                OnPropertyChanged();
            }
        }



        private double _compassAngleSunset;

        public double CompassAngleSunset
        {
            get { return _compassAngleSunset; }
            set { if(Equals(_compassAngleSunset, value))
                    return;

                _compassAngleSunset = value;
                OnPropertyChanged();
            }
        }

        private double _compassAngleSunsetMin;

        public double CompassAngleSunsetMin
        {
            get { return _compassAngleSunsetMin; }
            set
            {
                if (Equals(_compassAngleSunsetMin, value))
                    return;

                _compassAngleSunsetMin = value;
                OnPropertyChanged();
            }
        }

        private double _compassAngleSunsetMax;

        public double CompassAngleSunsetMax
        {
            get { return _compassAngleSunsetMax; }
            set
            {
                if (Equals(_compassAngleSunsetMax, value))
                    return;

                _compassAngleSunsetMax = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// Looks up the installation item by id and converts it to a predefined function; any other
        /// function type leaves _modelFx null through the `as` cast.
        /// </summary>
        protected override void GetModel(int id)
        {
            _modelFx = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(FENTATIA.Model.Installation.Installation.GetInstance()[id] as IFunction) as FENTATIA.Model.PredefinedFunctions.FnAstronomicalClock;
        }

        /// <summary>
        /// Taken from the compass group's ParameterId at load and passed to OptionManager when
        /// sending.
        /// </summary>
        private int _parameterId;

        public int ParameterId
        {
            get { return _parameterId; }
            set
            {
                if(Equals(_parameterId, value))
                    return;

                _parameterId = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Requires OnLiveDataUpdated to have cached _astronomicalClockCompass. It writes the
        /// edited values into the parameters' Value and then sends by parameter id, so the copying
        /// must finish before the send call.
        /// </summary>
        public void SendToController()
        {
            // Zone encoding: 0 for East or North, 1 otherwise, matching how OnLiveDataUpdated
            // reads the zones.
            if (_compassLongitudeEast)
                _astronomicalClockCompass.LongitudeZone.Value = 0;
            else
                _astronomicalClockCompass.LongitudeZone.Value = 1;
            if (_compassLatitudeNorth)
                _astronomicalClockCompass.LatitudeZone.Value = 0;
            else
                _astronomicalClockCompass.LatitudeZone.Value = 1;
            // Reads backing fields, which hold the same values as the public properties; the
            // decimal CompassLongitude and CompassLatitude are not sent.
            _astronomicalClockCompass.LongitudeDegrees.Value = _compassLongitudeDegrees;
            _astronomicalClockCompass.LongitudeMinutes.Value = _compassLongitudeMinutes;
            _astronomicalClockCompass.LongitudeSeconds.Value = _compassLongitudeSeconds;
            _astronomicalClockCompass.LatitudeDegrees.Value = _compassLatitudeDegrees;
            _astronomicalClockCompass.LatitudeMinutes.Value = _compassLatitudeMinutes;
            _astronomicalClockCompass.LatitudeSeconds.Value = _compassLatitudeSeconds;
            _astronomicalClockCompass.OffsetSunrise.Value = _compassOffsetSunrise;
            _astronomicalClockCompass.OffsetSunset.Value = _compassOffsetSunset;
            _astronomicalClockCompass.AngleSunrise.Value = _compassAngleSunrise;
            _astronomicalClockCompass.AngleSunset.Value = _compassAngleSunset;
            // Sends by the id stored at load; ParameterId changes only in OnLiveDataUpdated.
            OptionManager.Instance.SendParameterDataToController(_parameterId);
        }

        protected override void OnInstallationChanged(InstallationChanged installationChanged)
        {
        }

        /// <summary>
        /// Only a null event reloads the values; any non-null event is ignored here.
        /// </summary>
        protected override void OnNotifyLiveData(LiveDataOptionBaseEvent liveDataEvent)
        {
            if (liveDataEvent == null)
                OnLiveDataUpdated(null);
        }
        

        /// <summary>
        /// The evt argument is not read. Every value comes from the cached compass group's
        /// CurrentValue, Min and Max.
        /// </summary>
        private void OnLiveDataUpdated(LiveDataOptionUpdatedParameters evt)
        {
            // Without a resolved model nothing is cached, and the properties keep their previous
            // values.
            if(_modelFx == null)
                return;
            _astronomicalClockCompass = _modelFx.Compass;
            ParameterId = _astronomicalClockCompass.ParameterId.Value;
            
            // Blocks decimal-to-parts rewriting while the parts are loaded one by one, so
            // intermediate decimals cannot overwrite parts not yet set.
            DisableLongitudeUpdate = true;
            DisableLatitudeUpdate = true;
            // Range properties are set before the values that bind against them.
            CompassLongitudeDegreesMin = 0;
            CompassLongitudeDegreesMax = 180;
            CompassLongitudeMinutesMin = 0;
            CompassLongitudeMinutesMax = 59;
            CompassLongitudeSecondsMin = 0;
            CompassLongitudeSecondsMax = 59;
            // Each part setter still updates CompassLongitude, so after the seconds line the
            // decimal reflects all three loaded parts.
            CompassLongitudeDegrees= _astronomicalClockCompass.LongitudeDegrees.CurrentValue;
            CompassLongitudeMinutes= _astronomicalClockCompass.LongitudeMinutes.CurrentValue;
            CompassLongitudeSeconds= _astronomicalClockCompass.LongitudeSeconds.CurrentValue;
            // Decimal computed directly from the controller's current parts, assigned below while
            // updates are still disabled.
            GeoCoordinatesHelper.GeoData geodata1 = GeoCoordinatesHelper.GetGeoDataFromDMS(_astronomicalClockCompass.LongitudeDegrees.CurrentValue, _astronomicalClockCompass.LongitudeMinutes.CurrentValue, _astronomicalClockCompass.LongitudeSeconds.CurrentValue);
            
            CompassLatitudeDegreesMin = 0;
            CompassLatitudeDegreesMax = 89;
            CompassLatitudeMinutesMin = 0;
            CompassLatitudeMinutesMax = 59;
            CompassLatitudeSecondsMin = 0;
            CompassLatitudeSecondsMax = 59;
            CompassLatitudeDegrees= _astronomicalClockCompass.LatitudeDegrees.CurrentValue;
            CompassLatitudeMinutes= _astronomicalClockCompass.LatitudeMinutes.CurrentValue;
            CompassLatitudeSeconds= _astronomicalClockCompass.LatitudeSeconds.CurrentValue;
            GeoCoordinatesHelper.GeoData geodata2 = GeoCoordinatesHelper.GetGeoDataFromDMS(_astronomicalClockCompass.LatitudeDegrees.CurrentValue, _astronomicalClockCompass.LatitudeMinutes.CurrentValue, _astronomicalClockCompass.LatitudeSeconds.CurrentValue);

            // Decimal bounds: longitude 0 to 180, latitude 0 to 90.
            CompassLongitudeMin = 0.0;
            CompassLongitudeMax = 180.00;
            CompassLatitudeMin = 00.0;
            CompassLatitudeMax = 90.00;
            CompassLongitude = geodata1.Decimal;
            // Zone 0 means East; any other value selects West.
            if (_astronomicalClockCompass.LongitudeZone.CurrentValue == 0)
            {
                CompassLongitudeEast = true;
                CompassLongitudeWest = false;
            }
            else
            {
                CompassLongitudeEast = false;
                CompassLongitudeWest = true;
            }
            CompassLatitude = geodata2.Decimal;
            // Zone 0 means North; any other value selects South.
            if (_astronomicalClockCompass.LatitudeZone.CurrentValue == 0)
            {
                CompassLatitudeNorth = true;
                CompassLatitudeSouth = false;
            }
            else
            {
                CompassLatitudeNorth = false;
                CompassLatitudeSouth = true;
            }
            // Re-enabled only after both decimals are in place, so later user edits to a decimal
            // rewrite the parts again.
            DisableLongitudeUpdate = false;
            DisableLatitudeUpdate = false;

            // Offsets and angles are loaded after the coordinate block; they do not interact with
            // the disable flags.
            CompassOffsetSunrise= _astronomicalClockCompass.OffsetSunrise.CurrentValue;
            CompassOffsetSunriseMin = _astronomicalClockCompass.OffsetSunrise.Min;
            CompassOffsetSunriseMax = _astronomicalClockCompass.OffsetSunrise.Max;
            CompassOffsetSunset= _astronomicalClockCompass.OffsetSunset.CurrentValue;
            CompassOffsetSunsetMin = _astronomicalClockCompass.OffsetSunset.Min;
            CompassOffsetSunsetMax = _astronomicalClockCompass.OffsetSunset.Max;
            CompassAngleSunrise= _astronomicalClockCompass.AngleSunrise.CurrentValue;
            CompassAngleSunriseMin = _astronomicalClockCompass.AngleSunrise.Min;
            CompassAngleSunriseMax = _astronomicalClockCompass.AngleSunrise.Max;
            CompassAngleSunset= _astronomicalClockCompass.AngleSunset.CurrentValue;
            CompassAngleSunsetMin = _astronomicalClockCompass.AngleSunset.Min;
            CompassAngleSunsetMax = _astronomicalClockCompass.AngleSunset.Max;

        }
        #endregion
    }
}
