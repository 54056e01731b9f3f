/*
 * Holds an editable copy of a fan-coil parameter set: the number of fan speeds, three speed
 * offsets and a delay. The constructor seeds fixed limits and captures the parameter set, the
 * owning model and the zone view model. It then loads the stored values and works out which fields
 * to show. Changing SpeedNumber, whether by the user, Reload or a default, runs UpdateVisibility.
 * That shows one, two or three offset fields and pushes the speed count into the model's dynamic
 * settings before reloading the zone view model. IsChanged compares the copy with the stored
 * current values, and Save writes the copy back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.Controls;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum;


namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorFanCoil.FanCoil
{
    public class FanCoilViewModel : BaseViewModel
    {
        /// <summary>
        /// Model, zone view model and parameter set; UpdateVisibility pushes dynamic settings only
        /// when all three are non-null.
        /// </summary>
        protected FnTemperatureZone _FxModel;
        private TemperatureZoneViewModel _tvm;
        private FanCoilParameters _opt;
        /// <summary>
        /// Decides only VisibilityFunctionManager.
        /// </summary>
        private bool _FunctionManagerMode = false;
        private IDictionary<int, string> _SpeedNumberList;
        private string _Title;
        private int _speedNumber;
        /// <summary>
        /// Editable copies of the stored values, which can differ from the parameter set until Save
        /// writes them back.
        /// </summary>
        private double _SpeedOffset1;
        private double _SpeedOffset2;
        private double _SpeedOffset3;
        private int _Delay;
        private string _SpeedOffsetTxt1;
        private string _SpeedOffsetTxt2;
        private string _SpeedOffsetTxt3;
        private string _DelayTxt;
        /// <summary>
        /// Bounds and step exposed for binding: offsets run from 0 to 10 in steps of 0.1, and the
        /// delay from 0 to 10. All are set once in the constructor.
        /// </summary>
        private double _Increment;
        private double _LimitMin;
        private double _LimitMax;
        private double _DelayMin;
        private double _DelayMax;
        private Visibility _VisibilityFunctionManager;
        private Visibility _VisibilitySpeed1;
        private Visibility _VisibilitySpeed2;
        private Visibility _VisibilitySpeed3;

        public FanCoilViewModel(FanCoilParameters opt, FnTemperatureZone fxModel, bool functionManagerMode, TemperatureZoneViewModel tvm = null)
        {
            // These assignments run before the fields below are stored. So when the SpeedNumber
            // setter calls UpdateVisibility, it sees null model fields and skips the
            // dynamic-settings push. It also collapses VisibilityFunctionManager, because the mode
            // flag is still false at that point.
            SpeedNumberList = TemperatureZoneEnum.GetMapFanSpeedNumber();
            SpeedNumber = 1;
            LimitMin = 0;
            LimitMax = 10;
            Increment = 0.1;
            DelayMin = 0;
            DelayMax = 10;
            _FxModel = fxModel;
            _tvm = tvm;
            _opt = opt;
            _FunctionManagerMode = functionManagerMode;
            // With no parameter set, the editor keeps the seeded values and gets no title or
            // labels. Reload, Default and IsChanged read the parameter set directly, so they
            // expect one to be present.
            if (_opt == null) return;
            Title = _opt.LocalizationKey.Localize(null);
            SpeedOffsetTxt1 = _opt.SpeedOffset1.GetLabelWithUnit();
            SpeedOffsetTxt2 = _opt.SpeedOffset2.GetLabelWithUnit();
            SpeedOffsetTxt3 = _opt.SpeedOffset3.GetLabelWithUnit();
            DelayTxt = _opt.FanCoilDelay.GetLabelWithUnit();
            // Reload copies the stored values and ends with UpdateVisibility, which now runs with
            // every field set. The dynamic settings therefore receive the stored speed count, and
            // the function-manager section follows the real mode flag.
            Reload();
            UpdateVisibility();
        }


        public IDictionary<int, string> SpeedNumberList
        {
            get { return _SpeedNumberList; }
            set
            {
                if (Equals(_SpeedNumberList, value)) return;
                _SpeedNumberList = value;
                OnPropertyChanged("SpeedNumberList");
            }
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                if (String.Equals(_Title, value)) return;
                _Title = value;
                OnPropertyChanged("Title");
            }
        }
        /// <summary>
        /// A new speed count immediately updates visibility and the model's dynamic settings;
        /// assigning the same value does nothing.
        /// </summary>
        public int SpeedNumber
        {
            get { return _speedNumber; }
            set
            {
                if (_speedNumber != value)
                {
                    _speedNumber = value;
                    OnPropertyChanged("SpeedNumber");
                    UpdateVisibility();
                }
            }
        }
        public double SpeedOffset1
        {
            get { return _SpeedOffset1; }
            set
            {
                if (_SpeedOffset1 == value) return;
                _SpeedOffset1 = value;
                OnPropertyChanged("SpeedOffset1");
            }
        }
        public double SpeedOffset2
        {
            get { return _SpeedOffset2; }
            set
            {
                if (_SpeedOffset2 == value) return;
                _SpeedOffset2 = value;
                OnPropertyChanged("SpeedOffset2");
            }
        }
        public double SpeedOffset3
        {
            get { return _SpeedOffset3; }
            set
            {
                if (_SpeedOffset3 == value) return;
                _SpeedOffset3 = value;
                OnPropertyChanged("SpeedOffset3");
            }
        }
        public int Delay
        {
            get { return _Delay; }
            set
            {
                if (_Delay == value) return;
                _Delay = value;
                OnPropertyChanged("Delay");
            }
        }
        public string SpeedOffsetTxt1
        {
            get { return _SpeedOffsetTxt1; }
            set
            {
                if (String.Equals(_SpeedOffsetTxt1, value)) return;
                _SpeedOffsetTxt1 = value;
                OnPropertyChanged("SpeedOffsetTxt1");
            }
        }
        public string SpeedOffsetTxt2
        {
            get { return _SpeedOffsetTxt2; }
            set
            {
                if (String.Equals(_SpeedOffsetTxt2, value)) return;
                _SpeedOffsetTxt2 = value;
                OnPropertyChanged("SpeedOffsetTxt2");
            }
        }
        public string SpeedOffsetTxt3
        {
            get { return _SpeedOffsetTxt3; }
            set
            {
                if (String.Equals(_SpeedOffsetTxt3, value)) return;
                _SpeedOffsetTxt3 = value;
                OnPropertyChanged("SpeedOffsetTxt3");
            }
        }
        public string DelayTxt
        {
            get { return _DelayTxt; }
            set
            {
                if (String.Equals(_DelayTxt, value)) return;
                _DelayTxt = value;
                OnPropertyChanged("DelayTxt");
            }
        }
        public double Increment
        {
            get { return _Increment; }
            set
            {
                if (_Increment == value) return;
                _Increment = value;
                OnPropertyChanged("Increment");
            }
        }
        public double LimitMin
        {
            get { return _LimitMin; }
            set
            {
                if (_LimitMin == value) return;
                _LimitMin = value;
                OnPropertyChanged("LimitMin");
            }
        }
        public double LimitMax
        {
            get { return _LimitMax; }
            set
            {
                if (_LimitMax == value) return;
                _LimitMax = value;
                OnPropertyChanged("LimitMax");
            }
        }

        public double DelayMin
        {
            get { return _DelayMin; }
            set
            {
                if (_DelayMin == value) return;
                _DelayMin = value;
                OnPropertyChanged("DelayMin");
            }
        }
        public double DelayMax
        {
            get { return _DelayMax; }
            set
            {
                if (_DelayMax == value) return;
                _DelayMax = value;
                OnPropertyChanged("DelayMax");
            }
        }



        public Visibility VisibilityFunctionManager { get=>_VisibilityFunctionManager; set { if (_VisibilityFunctionManager == value) return; _VisibilityFunctionManager = value; OnPropertyChanged("VisibilityFunctionManager"); } }
        public Visibility VisibilitySpeed1 { get=>_VisibilitySpeed1; set { if (_VisibilitySpeed1 == value) return; _VisibilitySpeed1 = value; OnPropertyChanged("VisibilitySpeed1"); } }
        public Visibility VisibilitySpeed2 { get=>_VisibilitySpeed2; set { if (_VisibilitySpeed2 == value) return; _VisibilitySpeed2 = value; OnPropertyChanged("VisibilitySpeed2"); } }
        public Visibility VisibilitySpeed3 { get=> _VisibilitySpeed3; set { if (_VisibilitySpeed3 == value) return; _VisibilitySpeed3 = value; OnPropertyChanged("VisibilitySpeed3"); } }

        /// <summary>
        /// The mode flag decides the function-manager section. The speed count, cast to
        /// SpeedNumberEnum, decides how many offset fields appear, and the cases are cumulative:
        /// the two-speed case shows offsets 1 and 2.
        /// </summary>
        private void UpdateVisibility()
        {
            VisibilityFunctionManager = _FunctionManagerMode ? Visibility.Visible : Visibility.Collapsed;
            switch ((SpeedNumberEnum)SpeedNumber)
            {
                case SpeedNumberEnum.AtLeastOnSpeed:
                    VisibilitySpeed1 = Visibility.Visible;
                    VisibilitySpeed2 = Visibility.Collapsed;
                    VisibilitySpeed3 = Visibility.Collapsed;
                    break;
                case SpeedNumberEnum.AtLeastTwoSpeeds:
                    VisibilitySpeed1 = Visibility.Visible;
                    VisibilitySpeed2 = Visibility.Visible;
                    VisibilitySpeed3 = Visibility.Collapsed;
                    break;
                case SpeedNumberEnum.AtLeastThreeSpeeds:
                    VisibilitySpeed1 = Visibility.Visible;
                    VisibilitySpeed2 = Visibility.Visible;
                    VisibilitySpeed3 = Visibility.Visible;
                    break;
                // Any count that matches none of the three cases collapses all three offset
                // fields.
                default:
                    VisibilitySpeed1 = Visibility.Collapsed;
                    VisibilitySpeed2 = Visibility.Collapsed;
                    VisibilitySpeed3 = Visibility.Collapsed;
                    break;
            }

            // Controller Dynamic Setting Update
            if (_FxModel != null && _tvm != null && _opt != null)
            {
                // Writes the current, still unsaved speed count into the model's dynamic settings
                // for this parameter set, then reloads the zone view model so it picks up the
                // change.
                _FxModel.SetDynamicSettingsSpeed(_opt, SpeedNumber);
                _tvm.Reload();
            }
        }

        /// <summary>
        /// Discards edits by copying each stored current value back. UpdateVisibility is called at
        /// the end even though the SpeedNumber setter may already have run it, because the setter
        /// skips it when the count is unchanged.
        /// </summary>
        public void Reload()
        {

            SpeedNumber = _opt.SpeedNumber.CurrentValue;
            SpeedOffset1 = _opt.SpeedOffset1.CurrentValue;
            SpeedOffset2 = _opt.SpeedOffset2.CurrentValue;
            SpeedOffset3 = _opt.SpeedOffset3.CurrentValue;
            Delay = _opt.FanCoilDelay.CurrentValue;
            UpdateVisibility();
        }

        /// <summary>
        /// Same as Reload, but takes each value from the parameter defaults.
        /// </summary>
        public void Default()
        {
            SpeedNumber = _opt.SpeedNumber.Default;
            SpeedOffset1 = _opt.SpeedOffset1.Default;
            SpeedOffset2 = _opt.SpeedOffset2.Default;
            SpeedOffset3 = _opt.SpeedOffset3.Default;
            Delay = _opt.FanCoilDelay.Default;
            UpdateVisibility();
        }

        /// <summary>
        /// Speed count and delay are compared exactly. Offsets count as changed only when they
        /// differ by more than 0.00001, so 1.5 against 1.500000001 is unchanged, while 1.5 against
        /// 1.6 is changed.
        /// </summary>
        public bool IsChanged()
        {
            return (SpeedNumber != _opt.SpeedNumber.CurrentValue) ||
                   Math.Abs(SpeedOffset1 - _opt.SpeedOffset1.CurrentValue) > 0.00001 ||
                   Math.Abs(SpeedOffset2 - _opt.SpeedOffset2.CurrentValue) > 0.00001 ||
                   Math.Abs(SpeedOffset3 - _opt.SpeedOffset3.CurrentValue) > 0.00001 ||
                   (Delay != _opt.FanCoilDelay.CurrentValue);
        }

        /// <summary>
        /// Writes each copy to the matching parameter's Value and does nothing without a parameter
        /// set; nothing here sends data to the controller.
        /// </summary>
        public void Save()
        {
            if (_opt != null)
            {
                _opt.SpeedNumber.Value = SpeedNumber;
                _opt.SpeedOffset1.Value = SpeedOffset1;
                _opt.SpeedOffset2.Value = SpeedOffset2;
                _opt.SpeedOffset3.Value = SpeedOffset3;
                _opt.FanCoilDelay.Value = Delay;
            }
        }
        /// <summary>
        /// Loads defaults like Default, but tolerates a missing parameter set. In that case only
        /// UpdateVisibility runs, using the current values.
        /// </summary>
        public void SetDefault()
        {
            if (_opt != null)
            {
                SpeedNumber = _opt.SpeedNumber.Default;
                SpeedOffset1 = _opt.SpeedOffset1.Default;
                SpeedOffset2 = _opt.SpeedOffset2.Default;
                SpeedOffset3 = _opt.SpeedOffset3.Default;
                Delay = _opt.FanCoilDelay.Default;
            }

            UpdateVisibility();
        }

    }
}
