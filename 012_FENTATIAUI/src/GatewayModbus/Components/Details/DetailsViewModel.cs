/*
 * Bindable view model exposing one register row's scaling details: multiplier, scaled minimum and
 * maximum, invalid marker, unit label, and whether the min/max and invalid fields are shown.
 * Reload copies all of them from the row's ModbusInfoObject.SizeInfo. RecalculateInvalid later
 * replaces only Invalid, using the row's selected data type. Each setter raises PropertyChanged
 * only when the value actually changes.
 */
using System;
using System.Windows;
using FENTATIA.Model.GatewayModbus.Map;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.Details
{
    public class DetailsViewModel : BaseViewModel
    {
        private GatewayModbusViewModel _gmvm;
        /// <summary>
        /// Row whose SizeInfo feeds every property; when it is null, Reload and RecalculateInvalid
        /// do nothing.
        /// </summary>
        private GatewayModbusRowViewModel _rowvm;

        /// <summary>
        /// Populates the properties at once, so bindings see the row's values as soon as the view
        /// model exists.
        /// </summary>
        public DetailsViewModel(GatewayModbusViewModel vm, GatewayModbusRowViewModel rowvm)
        {
            _gmvm    = vm;
            _rowvm   = rowvm;
            Reload();
        }

        /// <summary>
        /// Overwrites all seven properties from SizeInfo. With no row or no ModbusInfoObject
        /// nothing changes, so the properties keep their current values; on a fresh instance these
        /// are 0, null, and Visible for both visibilities, because Visible is the zero value of the
        /// Visibility enum.
        /// </summary>
        public void Reload()
        {
            if (_rowvm != null && _rowvm.ModbusInfoObject != null)
            {
                Multiplier      = _rowvm.ModbusInfoObject.SizeInfo.Multiplier;
                Max             = _rowvm.ModbusInfoObject.SizeInfo.MaxScaled;
                Min             = _rowvm.ModbusInfoObject.SizeInfo.MinScaled;
                Invalid         = _rowvm.ModbusInfoObject.SizeInfo.Invalid;
                UnitLabel       = _rowvm.ModbusInfoObject.SizeInfo.Label;
                // Collapsed rather than Hidden removes the fields from layout instead of leaving
                // blank space.
                MinMaxVisibility = _rowvm.ModbusInfoObject.SizeInfo.ManageMinMax ? Visibility.Visible : Visibility.Collapsed;
                InvalidVisibility = _rowvm.ModbusInfoObject.SizeInfo.ManageInvalid ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Recomputes only Invalid from the row's selected data type through SizeDynamicHelper. It
        /// does so only when SizeInfo manages an invalid value and RegDataType is set; the other
        /// properties keep what Reload put there.
        /// </summary>
        public void RecalculateInvalid()
        {
            if (_rowvm != null
                && _rowvm.ModbusInfoObject != null
                && _rowvm.ModbusInfoObject.SizeInfo.ManageInvalid
                && _rowvm.RegDataType != null)
                Invalid = SizeDynamicHelper.GetInvalid(_rowvm.RegDataType.DataTypeSelected);
        }

        private double _max;
        public double Max
        {
            get => _max;
            set
            {
                if (_max == value)
                    return;
                _max = value;
                OnPropertyChanged(nameof(Max));
            }
        }

        private double _min;
        public double Min
        {
            get => _min;
            set
            {
                if (_min == value)
                    return;
                _min = value;
                OnPropertyChanged(nameof(Min));
            }
        }

        private double _multiplier;
        public double Multiplier
        {
            get => _multiplier;
            set
            {
                if (_multiplier == value)
                    return;
                _multiplier = value;
                OnPropertyChanged(nameof(Multiplier));
            }
        }

        private string _UnitLabel;
        public string UnitLabel
        {
            get => _UnitLabel;
            set
            {
                // Ordinal comparison treats two nulls as equal, so assigning null to a null label
                // raises no notification.
                if (string.Equals(_UnitLabel, value, StringComparison.Ordinal))
                    return;
                _UnitLabel = value;
                OnPropertyChanged(nameof(UnitLabel));
            }
        }

        private double _invalid;
        public double Invalid
        {
            get => _invalid;
            set
            {
                if (_invalid == value)
                    return;
                _invalid = value;
                OnPropertyChanged(nameof(Invalid));
            }
        }

        private Visibility _minMaxVisibility;
        public Visibility MinMaxVisibility
        {
            get => _minMaxVisibility;
            set
            {
                if (_minMaxVisibility == value)
                    return;
                _minMaxVisibility = value;
                OnPropertyChanged(nameof(MinMaxVisibility));
            }
        }
        private Visibility _invalidVisibility;
        public Visibility InvalidVisibility
        {
            get => _invalidVisibility;
            set
            {
                if (_invalidVisibility == value)
                    return;
                _invalidVisibility = value;
                OnPropertyChanged(nameof(InvalidVisibility));
            }
        }
    }
}
