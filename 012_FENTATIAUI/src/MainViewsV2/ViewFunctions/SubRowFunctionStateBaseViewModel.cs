/*
 * Abstract base for sub-rows showing a function state: it holds the state's name, image, tooltips,
 * live signal id, measure unit and diagnostic family as bindable properties. Every setter compares
 * the new value with the stored one, using ordinal comparison for strings, and raises
 * OnPropertyChanged with the property name only on a real change. Setting the same value again
 * therefore causes no UI update.
 */
using System;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    /// <summary>
    /// Riga per stato funzione
    /// </summary>
    public abstract class SubRowFunctionStateBaseViewModel : SubRowFunctionBaseViewModel
    {
        private bool _isFunctionState;

        private string _imagePath;

        private string _imageToolTip;

        private string _name;

        /// <summary>
        /// The cache indexes state rows by this id when they are registered, so changing it
        /// afterwards does not move the row in that index.
        /// </summary>
        private int _signalId;

        private string _liveValueTooltip;

        private bool _isSignalVisible;

        private string _measureUnit;
        /// <summary>
        /// Derived rows may set this in their constructor; additional-state rows use
        /// DiagnosticFamily.AdditionalState.
        /// </summary>
        private FENTATIA.Model.Common.DiagnosticFamily _systemName;

        public SubRowFunctionStateBaseViewModel() : base()
        {
        }

        /// <summary>
        /// Indica se è stato funzione
        /// </summary>
        public bool IsFunctionState
        {
            get { return _isFunctionState; }
            set
            {
                // Plain value comparison; assigning the current value raises no event.
                if (_isFunctionState == value) return;
                _isFunctionState = value;
                // The name passed must match the property name exactly, or bindings to the
                // property will not update.
                OnPropertyChanged("IsFunctionState");
            }
        }

        /// <summary>
        /// Path immagine
        /// </summary>
        public string ImagePath
        {
            get { return _imagePath; }
            set
            {
                // Ordinal comparison counts any case difference as a change, and null equals null,
                // so assigning null twice raises nothing.
                if (string.Equals(_imagePath, value, StringComparison.Ordinal)) return;
                _imagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        /// <summary>
        /// Tooltip
        /// </summary>
        public string ImageToolTip
        {
            get { return _imageToolTip; }
            set
            {
                if (string.Equals(_imageToolTip, value, StringComparison.Ordinal)) return;
                _imageToolTip = value;
                OnPropertyChanged("ImageToolTip");
            }
        }

        /// <summary>
        /// Nome stato
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Id del segnale live associato allo stato
        /// </summary>
        public int SignalId
        {
            get { return _signalId; }
            set
            {
                // An unchanged id raises no event.
                if (_signalId == value) return;
                _signalId = value;
                OnPropertyChanged("SignalId");
            }
        }

        public string LiveValueTooltip
        {
            get { return _liveValueTooltip; }
            set
            {
                // Same ordinal rule as the other string properties; only a real change notifies.
                if (string.Equals(_liveValueTooltip, value, StringComparison.Ordinal)) return;
                _liveValueTooltip = value;
                OnPropertyChanged("LiveValueTooltip");
            }
        }

        public bool IsSignalVisible
        {
            get { return _isSignalVisible; }
            set
            {
                // Visibility flag for the signal; assigning the current value raises no event.
                if (_isSignalVisible == value) return;
                _isSignalVisible = value;
                OnPropertyChanged("IsSignalVisible");
            }
        }

        public string MeasureUnit
        {
            get { return _measureUnit; }
            set
            {
                // The unit string is compared ordinally, so case differences count as a change and
                // notify.
                if (string.Equals(_measureUnit, value, StringComparison.Ordinal)) return;
                _measureUnit = value;
                OnPropertyChanged("MeasureUnit");
            }
        }
        public FENTATIA.Model.Common.DiagnosticFamily SystemName
        {
            get { return _systemName; }
            set
            {
                // Enum values are compared directly; assigning the current family raises no event.
                if (_systemName == value) return;
                _systemName = value;
                OnPropertyChanged("SystemName");
            }
        }
    }
}
