/*
 * Edits the settings of an analog alarm link: comparator mode, decimal resolution, high and low
 * levels, their hysteresis percentages, and on and off delays. Values come in from the link
 * (constructor, OnReload), from the function's default link (OnDefault) or from another editor
 * (OnCopyFrom), and go back to the link only through OnSave. Changing mode, resolution, a level or
 * a hysteresis calls ModeUpdate. ModeUpdate picks which input fields are visible, sets the spinner
 * step, rounds the levels and recomputes the hysteresis tooltips. The load paths raise
 * _disableUpdate around their assignments so that ModeUpdate runs once, after all values are in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.UI.PanelEditors;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.PanelEditors.Link;
using Keys = FENTATIA.Localization.Keys.Function.Common.EditorAnalog;

namespace FENTATIA.UI.PanelEditors.Link.AlarmAnalog
{
    public class AlarmAnalogViewModel : LinkPanelBaseViewModel
    {

        /// <summary>
        /// Maps each mode number to a localized label; the keys 0 to 5 are the values that
        /// ModeUpdate's first switch tests.
        /// </summary>
        private IDictionary<int, string> _modeList;
        public IDictionary<int, string> ModeList
        {

            get => _modeList;

            set
            {
                // For the Dictionary instances built in the constructor this is a reference
                // comparison, so assigning a new dictionary with the same entries still raises a
                // change.
                if (Equals(_modeList, value))
                { return; }
                _modeList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Key i stands for i decimal places; ModeUpdate uses the same number as the digit count
        /// for Math.Round.
        /// </summary>
        private IDictionary<int, string> _resolutionList;
        public IDictionary<int, string> ResolutionList
        {

            get => _resolutionList;

            set
            {
                if (Equals(_resolutionList, value))
                { return; }
                _resolutionList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// While true, ModeUpdate returns at once, so a bulk load does not recompute visibility,
        /// rounding and tooltips after every single field.
        /// </summary>
        bool _disableUpdate = false;

        int _mode;
        public int Mode
        {
            get => _mode;
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    OnPropertyChanged();
                    ModeUpdate();
                }
            }
        }
        int _resolution;
        public int Resolution
        {
            get => _resolution;
            set
            {
                if (_resolution != value)
                {
                    _resolution = value;
                    OnPropertyChanged();
                    ModeUpdate();
                }
            }
        }
        double _high;
        public double High
        {
            get => _high;
            set
            {
                if (_high != value)
                {
                    // Changes smaller than 0.00001 are dropped, so 12.5 followed by 12.500001
                    // raises nothing. This tolerance also ends the re-entry that occurs when
                    // ModeUpdate writes back a rounded High.
                    if (Math.Abs(_high - value) > 0.00001)
                    {
                        _high = value;
                        OnPropertyChanged();
                        // Re-entry trace: set High to 1.234 with resolution 1. ModeUpdate assigns
                        // 1.2, which differs by more than the tolerance, so it nests one more
                        // ModeUpdate. In that call, rounding 1.2 gives 1.2 and nothing is set, so
                        // the nesting ends there.
                        ModeUpdate();
                    }
                }
            }
        }
        double _low;
        public double Low
        {
            get => _low;
            set
            {
                if (_low != value)
                {
                    if (Math.Abs(_low - value) > 0.00001)
                    {
                        _low = value;
                        OnPropertyChanged();
                        ModeUpdate();
                    }
                }
            }
        }

        double _highHys;
        public double HighHys
        {
            get => _highHys;
            set
            {
                if (_highHys != value)
                {
                    if (Math.Abs(_highHys - value) > 0.00001)
                    {
                        _highHys = value;
                        OnPropertyChanged();
                        ModeUpdate();
                    }
                }
            }
        }
        double _lowHys;
        public double LowHys
        {
            get => _lowHys;
            set
            {
                if (_lowHys != value)
                {
                    if (Math.Abs(_lowHys - value) > 0.00001)
                    {
                        _lowHys = value;
                        OnPropertyChanged();
                        ModeUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// The setter accepts any int and does not call ModeUpdate; the limits are published
        /// separately through DelayMin and DelayMax.
        /// </summary>
        int _delayOn;
        public int DelayOn
        {
            get => _delayOn;

            set
            {
                if (_delayOn == value)
                { return; }
                _delayOn = value;
                OnPropertyChanged();
            }
        }

        int _delayOff;
        public int DelayOff
        {
            get => _delayOff;

            set
            {
                if (_delayOff == value)
                { return; }
                _delayOff = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Spinner step set only by ModeUpdate from the resolution: 1, 0.1, 0.01 or 0.001. It stays
        /// 0 until ModeUpdate first runs.
        /// </summary>
        double _increment;

        public double Increment
        {
            get => _increment;

            set
            {
                if (_increment == value)
                { return; }
                _increment = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// SetMax and the five limits after it are given in the constructor: levels from -10000 to
        /// 10000, hysteresis from 0 to 20, delays from 0 to 99. Nothing else in this class changes
        /// them.
        /// </summary>
        int _setMax;

        public int SetMax
        {
            get => _setMax;

            set
            {
                if (_setMax == value)
                { return; }
                _setMax = value;
                OnPropertyChanged();
            }
        }
        int _setMin;

        public int SetMin
        {
            get => _setMin;

            set
            {
                if (_setMin == value)
                { return; }
                _setMin = value;
                OnPropertyChanged();
            }
        }
        int _hysMax;

        public int HysMax
        {
            get => _hysMax;

            set
            {
                if (_hysMax == value)
                { return; }
                _hysMax = value;
                OnPropertyChanged();
            }
        }
        int _hysMin;

        public int HysMin
        {
            get => _hysMin;

            set
            {
                if (_hysMin == value)
                { return; }
                _hysMin = value;
                OnPropertyChanged();
            }
        }
        int _delayMax;

        public int DelayMax
        {
            get => _delayMax;

            set
            {
                if (_delayMax == value)
                { return; }
                _delayMax = value;
                OnPropertyChanged();
            }
        }
        int _delayMin;

        public int DelayMin
        {
            get => _delayMin;

            set
            {
                if (_delayMin == value)
                { return; }
                _delayMin = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// All four visibilities start as Visible but are set to Hidden by the constructor; only
        /// ModeUpdate shows them again.
        /// </summary>
        Visibility _visibilityHigh = Visibility.Visible;


        public Visibility VisibilityHigh
        {
            get => _visibilityHigh;

            set
            {
                if (_visibilityHigh == value)
                { return; }
                _visibilityHigh = value;
                OnPropertyChanged();
            }
        }
        Visibility _visibilityLow = Visibility.Visible;


        public Visibility VisibilityLow
        {
            get => _visibilityLow;

            set
            {
                if (_visibilityLow == value)
                { return; }
                _visibilityLow = value;
                OnPropertyChanged();
            }
        }
        Visibility _visibilityHighHys = Visibility.Visible;


        public Visibility VisibilityHighHys
        {
            get => _visibilityHighHys;

            set
            {
                if (_visibilityHighHys == value)
                { return; }
                _visibilityHighHys = value;
                OnPropertyChanged();
            }
        }
        Visibility _visibilityLowHys = Visibility.Visible;


        public Visibility VisibilityLowHys
        {
            get => _visibilityLowHys;

            set
            {
                if (_visibilityLowHys == value)
                { return; }
                _visibilityLowHys = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// If the link is not a LinkAlarmAnalog, ModeUpdate never runs here, so all four fields
        /// stay hidden, Increment stays 0 and both tooltips stay null.
        /// </summary>
        public AlarmAnalogViewModel(BaseLink link, FnBase fun) : base(link, fun, null)
        {
            SetMax = 10000;
            SetMin = -10000;
            HysMax = 20;
            HysMin = 0;
            DelayMax = 99;
            DelayMin = 0;
            VisibilityHigh = Visibility.Hidden;
            VisibilityLow = Visibility.Hidden;
            VisibilityHighHys = Visibility.Hidden;
            VisibilityLowHys = Visibility.Hidden;

            //List mode
            ModeList = new Dictionary<int, string>();
            // The insertion order fixes the mode numbers that ModeUpdate's first switch relies on.
            ModeList.Add(0, (string)Keys.ModeHigheHysPercentage);
            ModeList.Add(1, (string)Keys.ModeHigherHysLowLevel);
            ModeList.Add(2, (string)Keys.ModeLowerHysPercentage);
            ModeList.Add(3, (string)Keys.ModeLowerHysHighLevel);
            ModeList.Add(4, (string)Keys.ModeInside);
            ModeList.Add(5, (string)Keys.ModeOutside);
            //List resolution
            ResolutionList = new Dictionary<int, string>();
            ResolutionList.Add(0, (string)Keys.Dp0);
            ResolutionList.Add(1, (string)Keys.Dp1);
            ResolutionList.Add(2, (string)Keys.Dp2);
            ResolutionList.Add(3, (string)Keys.Dp3);

            //Update
            if (link is LinkAlarmAnalog lk)
            {
                _disableUpdate = true;

                Mode = lk.Mode;
                Resolution = lk.Resolution;
                High = lk.High;
                Low = lk.Low;
                HighHys = lk.HighHys;
                LowHys = lk.LowHys;
                DelayOn = lk.DelayOn;
                DelayOff = lk.DelayOff;

                _disableUpdate = false;
                // Runs once with the complete set of loaded values, since _disableUpdate blocked
                // every call made by the setters above.
                ModeUpdate();
            }
        }

        /// <summary>
        /// Rereads every field from the bound link, discarding edits that were not saved.
        /// </summary>
        protected override void OnReload()
        {
            if (_LinkBase is not LinkAlarmAnalog lk)
            { return; }

            _disableUpdate = true;

            Mode = lk.Mode;
            Resolution = lk.Resolution;
            High = lk.High;
            Low = lk.Low;
            HighHys = lk.HighHys;
            LowHys = lk.LowHys;
            DelayOn = lk.DelayOn;
            DelayOff = lk.DelayOff;

            _disableUpdate = false;
            ModeUpdate();
        }
        protected override void OnDefault()
        {
            // Leaves everything unchanged when _fun is null or its default is not a
            // LinkAlarmAnalog. The defaults only reach the link after a later OnSave.
            if (_fun?.GeDefaultLinkAlarmAnalog() is not LinkAlarmAnalog lk)
            { return; }

            _disableUpdate = true;

            Mode = lk.Mode;
            Resolution = lk.Resolution;
            High = lk.High;
            Low = lk.Low;
            HighHys = lk.HighHys;
            LowHys = lk.LowHys;
            DelayOn = lk.DelayOn;
            DelayOff = lk.DelayOff;

            _disableUpdate = false;
            ModeUpdate();
        }
        protected override void OnRefresh()
        {
        }

        /// <summary>
        /// Unlike the load paths, this leaves _disableUpdate off, so ModeUpdate reruns after each
        /// of the first six assignments that actually change a value.
        /// </summary>
        protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
        {
            if (vb is not AlarmAnalogViewModel lk)
            { return; }
            //Copy data

            Mode = lk.Mode;
            Resolution = lk.Resolution;
            High = lk.High;
            Low = lk.Low;
            HighHys = lk.HighHys;
            LowHys = lk.LowHys;
            DelayOn = lk.DelayOn;
            DelayOff = lk.DelayOff;
        }
        /// <summary>
        /// Writes all eight values into the link, whether or not they changed.
        /// </summary>
        protected override void OnSave()
        {
            if (_LinkBase is not LinkAlarmAnalog lk)
            { return; }

            lk.Mode = Mode;
            lk.Resolution = Resolution;
            lk.High = High;
            lk.Low = Low;
            lk.HighHys = HighHys;
            lk.LowHys = LowHys;
            lk.DelayOn = DelayOn;
            lk.DelayOff = DelayOff;
        }

        /// <summary>
        /// Runs in four steps: field visibility from the mode, spinner step and rounding from the
        /// resolution, then the two hysteresis thresholds and their tooltip strings.
        /// </summary>
        void ModeUpdate()
        {
            if (_disableUpdate)
                return;

            // Mode 0 and any unlisted value show High and HighHys. Modes 1 and 3 show both levels
            // without hysteresis. Mode 2 shows Low and LowHys. Modes 4 and 5 show all four fields.
            switch (_mode)
            {
                default:
                    VisibilityHigh = Visibility.Visible;
                    VisibilityHighHys = Visibility.Visible;
                    VisibilityLow = Visibility.Hidden;
                    VisibilityLowHys = Visibility.Hidden; break;
                case 1:
                    VisibilityHigh = Visibility.Visible;
                    VisibilityHighHys = Visibility.Hidden;
                    VisibilityLow = Visibility.Visible;
                    VisibilityLowHys = Visibility.Hidden; break;
                case 2:
                    VisibilityHigh = Visibility.Hidden;
                    VisibilityHighHys = Visibility.Hidden;
                    VisibilityLow = Visibility.Visible;
                    VisibilityLowHys = Visibility.Visible; break;
                case 3:
                    VisibilityHigh = Visibility.Visible;
                    VisibilityHighHys = Visibility.Hidden;
                    VisibilityLow = Visibility.Visible;
                    VisibilityLowHys = Visibility.Hidden; break;
                case 4:
                case 5:
                    VisibilityHigh = Visibility.Visible;
                    VisibilityHighHys = Visibility.Visible;
                    VisibilityLow = Visibility.Visible;
                    VisibilityLowHys = Visibility.Visible; break;
            }

            // Resolution 0 and any unlisted value use a step of 1 and integer rounding.
            switch (_resolution)
            {
                default:
                    Increment = 1;
                    // Assigning through the property re-enters the High setter, and through it
                    // ModeUpdate, whenever rounding changes the value by more than the tolerance.
                    High = Math.Round(High, 0);
                    Low = Math.Round(Low, 0);
                    break;
                case 1:
                    Increment = 0.1;
                    High = Math.Round(High, 1);
                    Low = Math.Round(Low, 1);
                    break;
                case 2:
                    Increment = 0.01;
                    High = Math.Round(High, 2);
                    Low = Math.Round(Low, 2);
                    break;
                case 3:
                    High = Math.Round(High, 3);
                    Low = Math.Round(Low, 3);
                    Increment = 0.001;
                    break;
            }


            // The high threshold is lowered by HighHys percent of High and then rounded to the
            // resolution. For example, High 50 with HighHys 10 gives 50 - 5 = 45.
            if (_high != 0 && _highHys != 0)
            {
                _highHysCalc = _high - (_high * _highHys / 100);
                _highHysCalc = Math.Round(_highHysCalc, _resolution);
            }
            else
            {
                // When either operand is zero, the threshold is the level itself.
                _highHysCalc = _high;
            }
            // Invariant culture keeps the decimal separator as '.' whatever the UI culture is.
            TooltipHighHys = _highHysCalc.ToString(CultureInfo.InvariantCulture);

            if (_low != 0 && _lowHys != 0)
            {
                // The low threshold is raised by LowHys percent of Low, so Low 20 with LowHys 5
                // gives 21. A negative level moves the other way: Low -20 with LowHys 5 gives -21.
                _lowHysCalc = _low + (_low * _lowHys / 100);
                _lowHysCalc = Math.Round(_lowHysCalc, _resolution);
            }
            else
            {
                _lowHysCalc = _low;
            }
            TooltipLowHys = _lowHysCalc.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Working value for ModeUpdate; it is shown only through the TooltipHighHys string.
        /// </summary>
        double _highHysCalc;

        string _tooltipHighHys;
        public string TooltipHighHys
        {
            get => _tooltipHighHys;
            set
            {
                if (string.Equals(_tooltipHighHys, value, StringComparison.Ordinal))
                { return; }
                _tooltipHighHys = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Working value for ModeUpdate; it is shown only through the TooltipLowHys string.
        /// </summary>
        double _lowHysCalc;

        string _tooltipLowHys;
        public string TooltipLowHys
        {
            get => _tooltipLowHys;
            set
            {
                if (string.Equals(_tooltipLowHys, value, StringComparison.Ordinal))
                { return; }
                _tooltipLowHys = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These labels are localized again on every read and raise no change notification of their
        /// own.
        /// </summary>
        public string TextMode => Keys.ComparatorMode.Localize();
        public string TextResolution => Keys.DpPosition.Localize();
        public string TextHigh => Keys.LevelHigh.Localize();
        public string TextLow => Keys.LevelLow.Localize();
        public string TextHighHys => Keys.HysteresysHigh.Localize();
        public string TextLowHys => Keys.HysteresysLow.Localize();
        public string TextDelayOn => Keys.DelayOn.Localize();
        public string TextDelayOff => Keys.DelayOff.Localize();
    }
}
