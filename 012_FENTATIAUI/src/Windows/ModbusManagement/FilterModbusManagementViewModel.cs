/*
 * Holds the filter settings for a Modbus management view as bindable properties: the filter text,
 * a flag saying whether filtering is active, and three boolean criteria. Each setter stores a
 * value and raises PropertyChanged only when the value actually differs, so bound controls are not
 * refreshed for nothing. FilterText also drives FilterOn, so callers set the text and read the
 * derived flag rather than keeping both in step themselves.
 */
namespace FENTATIA.UI.Windows.ModbusManagement
{
    public class FilterModbusManagementViewModel: System.ComponentModel.INotifyPropertyChanged
    {
        #region Properties

        public bool FilterOn
        {
            get => filterOn;
            set
            {
                if (filterOn == value) return;
                filterOn = value;
                OnPropertyChanged("FilterOn");
            }
        }

        /// <summary>
        /// FilterOn is re-derived on every assignment, even when the text is unchanged. For
        /// example, setting "abc" turns FilterOn on, and setting "" or null turns it off; FilterOn
        /// then raises its own notification only if its value actually flips.
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                if (value != _filterText)
                {
                    _filterText = value;
                    OnPropertyChanged("FilterText");
                }
                if (!string.IsNullOrEmpty(_filterText))
                {
                    FilterOn = true;
                }
                else
                {
                    FilterOn = false;
                }
            }
        }

        public bool IsPublished
        {
            get => _isPublished;
            set
            {
                if (value != _isPublished)
                {
                    _isPublished = value;
                    OnPropertyChanged(nameof(IsPublished));
                }
            }
        }
        public bool IsInError
        {
            get => _isInError;
            set
            {
                if (value != _isInError)
                {
                    _isInError = value;
                    OnPropertyChanged(nameof(IsInError));
                }
            }
        }

        public bool Sin
        {
            get => _sin;
            set
            {
                if (value != _sin)
                {
                    _sin = value;
                    OnPropertyChanged(nameof(Sin));
                }
            }
        }
            #endregion
        #region Private
        private bool filterOn;
        private string _filterText;
        private bool _isPublished;
        private bool _isInError;
        private bool _sin;
        #endregion

        #region Protected Methods

        /// <summary>
        /// With no subscribers this does nothing. The names passed in are a mix of string literals
        /// and nameof, so a renamed property must have its literal updated by hand.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion
    }

}
