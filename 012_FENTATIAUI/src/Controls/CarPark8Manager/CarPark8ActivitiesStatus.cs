/*
 * Tracks which of seven long-running car park operations are active, as independent boolean flags
 * a view can bind to. Each flag setter raises a change notification for itself and for the derived
 * IsInProgress, and only when the value actually changes. IsInProgress is not stored: it is
 * recomputed on each read as the OR of all flags. Reset sets every flag to one value in a single
 * call. ActivityStatusString turns the active flags into text by appending one localized entry per
 * set flag, in a fixed order.
 */
using NLog;
using System;
using System.Security.AccessControl;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.CarPark8Manager
{
    public class CarPark8ActivitiesStatus : BaseViewModel
    {
        UcCarPark8ViewModel _vm;
        public CarPark8ActivitiesStatus(UcCarPark8ViewModel vm)
        {
            _vm = vm;
            // Calling Reset here with the default false raises no notifications, because every
            // backing field already starts at false and each setter skips unchanged values.
            Reset();
        }

        private bool _iscalibrating;
        public bool IsCalibrating
        {
            get
            {
                return _iscalibrating;
            }
            set
            {
                // The equality check keeps repeated assignments of the same value silent, so
                // bindings and Reset do not trigger redundant updates.
                if (_iscalibrating != value)
                {
                    _iscalibrating = value;
                    // IsInProgress has no setter of its own, so every flag setter must notify it.
                    // A new flag added to this class also has to be added to IsInProgress, Reset
                    // and ActivityStatusString.
                    OnPropertyChanged(nameof(IsInProgress));
                    OnPropertyChanged(nameof(IsCalibrating));
                }
            }
        }

        private bool _isReadingSettings;

        public bool IsReadingSettings
        {
            get
            {
                return _isReadingSettings;
            }
            set
            {
                if (_isReadingSettings != value)
                {
                    _isReadingSettings = value;
                    OnPropertyChanged(nameof(IsInProgress));
                    OnPropertyChanged(nameof(IsReadingSettings));
                }
            }
        }

        private bool _isWritingSettings;

        public bool IsWritingSettings
        {
            get
            {
                return _isWritingSettings;
            }
            set
            {
                if (_isWritingSettings != value)
                {
                    _isWritingSettings = value;
                    OnPropertyChanged(nameof(IsInProgress));
                    OnPropertyChanged(nameof(IsWritingSettings));
                }
            }
        }


        private bool _isReadingChart;

        public bool IsReadingChart
        {
            get
            {
                return _isReadingChart;
            }
            set
            {
                if (_isReadingChart != value)
                {
                    _isReadingChart = value;
                    OnPropertyChanged(nameof(IsInProgress));
                    OnPropertyChanged(nameof(IsReadingChart));
                }
            }
        }

        private bool _isReadingDiagnostic;

        public bool IsReadingDiagnostic
        {
            get
            {
                return _isReadingDiagnostic;
            }
            set
            {
                if (_isReadingDiagnostic != value)
                {
                    _isReadingDiagnostic = value;
                    OnPropertyChanged(nameof(IsInProgress));
                    OnPropertyChanged(nameof(IsReadingDiagnostic));
                }
            }
        }


        private bool _isReadingPeak;

        public bool IsReadingPeak
        {
            get
            {
                return _isReadingPeak;
            }
            set
            {
                if (_isReadingPeak != value)
                {
                    _isReadingPeak = value;
                    OnPropertyChanged(nameof(IsInProgress));
                    OnPropertyChanged(nameof(IsReadingPeak));
                }
            }
        }

        private bool _isSmartDuplineFrame;

        public bool IsSmartDuplineFrame
        {
            get
            {
                return _isSmartDuplineFrame;
            }
            set
            {
                if (_isSmartDuplineFrame != value)
                {
                    _isSmartDuplineFrame = value;
                    OnPropertyChanged(nameof(IsInProgress));
                    OnPropertyChanged(nameof(IsSmartDuplineFrame));
                }
            }
        }

        public bool IsInProgress
        {
            get
            {
                // True when at least one flag is set. With all seven false, as right after
                // construction, it is false.
                return IsCalibrating || IsReadingSettings || IsWritingSettings || IsReadingChart || IsReadingDiagnostic || IsReadingPeak
                    || IsSmartDuplineFrame;
            }
        }
        

        /// <summary>
        /// Resets every field of the ActivitiesStatus object to false.
        /// </summary>
        public void Reset(bool resetValue = false)
        {
            // Each assignment goes through the property setter, so a change from true to false
            // raises the flag's notification and an IsInProgress notification. Resetting three
            // active flags therefore raises IsInProgress three times, while flags that already
            // hold resetValue raise nothing.
            IsCalibrating = resetValue;
            IsReadingSettings = resetValue;
            IsWritingSettings = resetValue;
            IsReadingChart = resetValue;
            IsReadingDiagnostic = resetValue;
            IsReadingPeak = resetValue;
            IsSmartDuplineFrame = resetValue;
        }

        /// <summary>
        /// Creates a string of activities currently taking place.
        /// </summary>
        /// <returns></returns>
        public string ActivityStatusString()
        {
            // Entries are appended directly with no separator, in the order the checks appear.
            // With IsReadingSettings and IsReadingPeak set, the result is the settings text
            // followed immediately by the peak text. With no flag set, the empty string is
            // returned.
            string statusString = String.Empty;
            if (IsCalibrating)
            {
                statusString += Carpark.Info.IsCalibrating;
            }
            if (IsReadingSettings)
            {
                statusString += Carpark.Info.IsReadingSettings;
            }
            if (IsWritingSettings)
            {
                statusString += Carpark.Info.IsWritingSettings;
            }
            if (IsReadingChart)
            {
                statusString += Carpark.Info.IsReadingChart;
            }
            if (IsReadingDiagnostic)
            {
                statusString += Carpark.Info.IsReadingDiagnostic;
            }
            if (IsReadingPeak)
            {
                statusString += Carpark.Info.IsReadingPeak;
            }
            if (IsSmartDuplineFrame)
            {
                statusString += Carpark.Info.IsSmartDuplineFrame;
            }

            return statusString;
        }
    }
}
