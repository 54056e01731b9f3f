/*
 * A view model for one set-point group. It mirrors the current, minimum, maximum and dead-band
 * values and a label from a SetPointParameters object, lets the view edit them, and writes them
 * back on Save. Reload copies in the stored current values with instant updates suppressed, then
 * calls Refresh, which clamps, rounds and retitles according to the function's dynamic settings.
 * Outside a reload, a change to Min or Max is pushed straight into the function's dynamic
 * settings, and the temperature-zone view model is reloaded. IsChanged compares the edited values
 * with the stored current values within a small tolerance.
 */
using System;
using System.Linq;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.Controls;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorSetPoints.Set
{
    public class TemperatureSetViewModel : BaseViewModel
    {
        /// <summary>
        /// _tzvm and _fx may be null. Every use goes through ?., so without them an instant update
        /// or Refresh simply does nothing.
        /// </summary>
        private readonly TemperatureZoneViewModel _tzvm;
        private readonly FnTemperatureZone _fx;
        /// <summary>
        /// When this is null, Reload, Default, Refresh and Save return at once and the text
        /// properties stay unset.
        /// </summary>
        private readonly SetPointParameters _opt;

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                if (String.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private double _set;
        public double Set
        {
            get { return _set; }
            set
            {
                if (_set == value) return;
                _set = value;
                OnPropertyChanged(nameof(Set));
            }
        }

        private string _setTxt;
        public string SetTxt
        {
            get { return _setTxt; }
            set
            {
                if (String.Equals(_setTxt, value, StringComparison.Ordinal)) return;
                _setTxt = value;
                OnPropertyChanged(nameof(SetTxt));
            }
        }

        private double _min;
        public double Min
        {
            get { return _min; }
            set
            {
                if (_min == value) return;
                // After the exact-equality check, any change of 0.00001 or less is dropped and the
                // field keeps its old value. For example, 21.0 to 21.000005 is ignored, while 21.0
                // to 21.5 is stored and propagated.
                if (Math.Abs(_min - value) > 0.00001)
                {
                    _min = value;
                    OnPropertyChanged(nameof(Min));
                    // Reload sets _disableUpdate, so copying the stored values in does not write
                    // them back into the dynamic settings or reload the zone view model.
                    if (_disableUpdate == false)
                    {
                        // instant update
                        _fx?.SetDynamicSettingsSpMin(_opt, Min);
                        _tzvm?.Reload();
                    }
                }
            }
        }

        private string _minTxt;
        public string MinTxt
        {
            get { return _minTxt; }
            set
            {
                if (String.Equals(_minTxt, value, StringComparison.Ordinal)) return;
                _minTxt = value;
                OnPropertyChanged(nameof(MinTxt));
            }
        }

        private double _max;
        public double Max
        {
            get { return _max; }
            set
            {
                if (_max == value) return;
                // This follows the same tolerance and instant-update rule as Min.
                if (Math.Abs(_max - value) > 0.00001)
                {
                    _max = value;
                    OnPropertyChanged(nameof(Max));
                    if (_disableUpdate == false)
                    {
                        // instant update
                        _fx?.SetDynamicSettingsSpMax(_opt, Max);
                        _tzvm?.Reload();
                    }
                }
            }
        }

        private string _maxTxt;
        public string MaxTxt
        {
            get { return _maxTxt; }
            set
            {
                if (String.Equals(_maxTxt, value, StringComparison.Ordinal)) return;
                _maxTxt = value;
                OnPropertyChanged(nameof(MaxTxt));
            }
        }

        private double _deadBand;
        public double DeadBand
        {
            get { return _deadBand; }
            set
            {
                if (_deadBand == value) return;
                _deadBand = value;
                OnPropertyChanged(nameof(DeadBand));
            }
        }

        private string _deadBandTxt;
        public string DeadBandTxt
        {
            get { return _deadBandTxt; }
            set
            {
                if (String.Equals(_deadBandTxt, value, StringComparison.Ordinal)) return;
                _deadBandTxt = value;
                OnPropertyChanged(nameof(DeadBandTxt));
            }
        }

        private string _label;

        public string Label
        {
            get { return _label; }
            set
            {
                if (String.Equals(_label, value, StringComparison.Ordinal)) return;
                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        private double _increment;
        public double Increment
        {
            get { return _increment; }
            set
            {
                if (_increment == value) return;
                _increment = value;
                OnPropertyChanged(nameof(Increment));
            }
        }

        private double _limitMin;
        public double LimitMin
        {
            get { return _limitMin; }
            set
            {
                if (_limitMin == value) return;
                _limitMin = value;
                OnPropertyChanged(nameof(LimitMin));
            }
        }

        private double _limitMax;
        public double LimitMax
        {
            get { return _limitMax; }
            set
            {
                if (_limitMax == value) return;
                _limitMax = value;
                OnPropertyChanged(nameof(LimitMax));
            }
        }

        private double _deadBandMin;
        public double DeadBandMin
        {
            get { return _deadBandMin; }
            set
            {
                if (_deadBandMin == value) return;
                _deadBandMin = value;
                OnPropertyChanged(nameof(DeadBandMin));
            }
        }
        private double _deadBandMax;
        public double DeadBandMax
        {
            get { return _deadBandMax; }
            set
            {
                if (_deadBandMax == value) return;
                _deadBandMax = value;
                OnPropertyChanged(nameof(DeadBandMax));
            }
        }

        public TemperatureSetViewModel(SetPointParameters opt, FnTemperatureZone fx, TemperatureZoneViewModel tzvm)
        {
            // These defaults apply until Refresh decides otherwise: a range of -20 to 250, a dead
            // band of 0 to 5, and a step of 1.
            LimitMin = -20;
            LimitMax = 250;

            DeadBandMin = 0;
            DeadBandMax = 5;

            Increment = 1;

            _fx = fx;
            _tzvm = tzvm;

            _opt = opt;

            // The limits, step and references are assigned before this return, so even without
            // parameters the view gets a usable range.
            if (_opt == null) return;

            // The unit-bearing texts are read only here. Refresh may later replace Title for the
            // three heating set points.
            Title = _opt.LocalizationKey?.Localize();
            SetTxt = _opt.SpCur.GetLabelWithUnit();
            MinTxt = _opt.SpMin.GetLabelWithUnit();
            MaxTxt = _opt.SpMax.GetLabelWithUnit();
            DeadBandTxt = _opt.SpDead.GetLabelWithUnit();

        }

        private bool _disableUpdate;

        public void Reload()
        {
            if (_opt == null) return;
            _disableUpdate = true;
            // Set has no instant update. Min and Max skip their push here because _disableUpdate
            // is true.
            Set = _opt.SpCur.CurrentValue;
            Min = _opt.SpMin.CurrentValue;
            Max = _opt.SpMax.CurrentValue;
            DeadBand = _opt.SpDead.CurrentValue;
            Label = _opt.SpTitle.CurrentValue;
            // The flag is cleared before Refresh, so any change Refresh makes to Min or Max by
            // clamping or rounding is pushed to the dynamic settings.
            _disableUpdate = false;
            Refresh();
        }
        public void Default()
        {
            if (_opt == null) return;

            // Unlike Reload, this does not set _disableUpdate. Default Min or Max values that
            // differ from the current ones are pushed at once and reload the zone view model,
            // while the parameter values themselves change only on Save.
            Set = _opt.SpCur.Default;
            Min = _opt.SpMin.Default;
            Max = _opt.SpMax.Default;
            DeadBand = _opt.SpDead.Default;
            Label = _opt.SpTitle.Default;
            Refresh();
        }

        public void Refresh()
        {
            if (_opt == null) return;

            // Without temperature-zone dynamic settings, nothing is clamped, rounded or retitled,
            // and the limits keep their last values.
            if (_fx?.GetDynamicSettings() is not DynamicSettingsTemperatureZone dynamicSettings) return;

            // With zone display, the range narrows to 0 to 50, and Min, Max and then Set are
            // clamped in that order. For example, Min -5, Max 60, Set 55 becomes Min 0, Max 50,
            // Set 50.
            if (dynamicSettings.ZoneDisplay)
            {
                LimitMin = 0;
                LimitMax = 50;
                Min = Math.Min(Math.Max(Min, LimitMin), LimitMax);
                Max = Math.Max(Math.Min(Max, LimitMax), LimitMin);
                // Set is clamped against the Min and Max just computed, and the Min test is
                // checked first.
                Set = Set < Min ? Min : Set > Max ? Max : Set;
            }
            else
            {
                // Restoring the wide range does not widen back values that an earlier zone-display
                // refresh clamped.
                LimitMin = -20;
                LimitMax = 250;
            }

            // The step and all four roundings are derived from the same ConfigFlags value.
            Increment = TemperatureZoneEnum.GetSetPointIncrement(dynamicSettings.ConfigFlags);

            Set = TemperatureZoneEnum.GetSetPointRounded(Set, dynamicSettings.ConfigFlags);
            Min = TemperatureZoneEnum.GetSetPointRounded(Min, dynamicSettings.ConfigFlags);
            Max = TemperatureZoneEnum.GetSetPointRounded(Max, dynamicSettings.ConfigFlags);
            DeadBand = TemperatureZoneEnum.GetSetPointRounded(DeadBand, dynamicSettings.ConfigFlags);
            // The shared flag sets VisibilityShared. For the three heating set points, matched by
            // system name, it also chooses between the shared and the heating title; other set
            // points keep the title from the constructor.
            bool shared = TemperatureZoneEnum.GetIsShared(dynamicSettings.ConfigFlags);

            VisibilityShared = TemperatureZoneEnum.GetIsShared(dynamicSettings.ConfigFlags) ? Visibility.Visible : Visibility.Collapsed;
            if (_opt.Identifier.SystemName == "SpHeatingS1")
            {
                Title = shared ? Function.TemperatureZone.Parameters.SpSharedS1.Localize() : Function.TemperatureZone.Parameters.SpHeatingS1.Localize();
            }
            if (_opt.Identifier.SystemName == "SpHeatingS2")
            {
                Title = shared ? Function.TemperatureZone.Parameters.SpSharedS2.Localize() : Function.TemperatureZone.Parameters.SpHeatingS2.Localize();
            }
            if (_opt.Identifier.SystemName == "SpHeatingS3")
            {
                Title = shared ? Function.TemperatureZone.Parameters.SpSharedS3.Localize() : Function.TemperatureZone.Parameters.SpHeatingS3.Localize();
            }
        }

        public void Save()
        {
            // Save assigns Value, while Reload and IsChanged read CurrentValue. Only the five
            // edited values are written, not the limits or the step.
            if (_opt == null) return;

            _opt.SpCur.Value = Set;
            _opt.SpMin.Value = Min;
            _opt.SpMax.Value = Max;
            _opt.SpDead.Value = DeadBand;
            _opt.SpTitle.Value = Label;
        }

        public bool IsChanged()
        {
            // The non-short-circuit | evaluates every comparison. Doubles are compared within
            // 0.00001, and the label by exact string inequality.
            return Math.Abs(Set - _opt.SpCur.CurrentValue) > 0.00001 |
                   Math.Abs(Min - _opt.SpMin.CurrentValue) > 0.00001 |
                   Math.Abs(Max - _opt.SpMax.CurrentValue) > 0.00001 |
                   Math.Abs(DeadBand - _opt.SpDead.CurrentValue) > 0.00001 |
                   Label != _opt.SpTitle.CurrentValue;
        }

        private Visibility _spVisibility;
        public Visibility SpVisibility
        {
            get { return _spVisibility; }
            set
            {
                if (_spVisibility == value) return;
                _spVisibility = value;
                OnPropertyChanged(nameof(SpVisibility));
            }
        }

        /// <summary>
        /// VisibilityShared is Visible by default until Refresh runs with temperature-zone
        /// settings.
        /// </summary>
        private Visibility _visibilityShared;
        public Visibility VisibilityShared
        {
            get { return _visibilityShared; }
            set
            {
                if (_visibilityShared == value) return;
                _visibilityShared = value;
                OnPropertyChanged(nameof(VisibilityShared));
            }
        }
    }
}
