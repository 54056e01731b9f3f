

/*
 * Holds one row of the intelligent LLP addressing grid: a location's identity, family, image, part
 * number, module count, delay and LLP text, plus an enabled flag. Every setter raises
 * PropertyChanged only when the value actually changes. IsEnabled drives two derived values.
 * IsEnabledIndex is a 0/1 index that the IsEnabled setter keeps in step. IsVisible is computed on
 * each read and announced by the IsEnabled setter, because IsVisible has no setter of its own.
 */
namespace FENTATIA.UI.Controls.IntelligentLlpAddressing
{
    public class IntelligentLlpAddressingViewModel : BaseViewModel
    {
        #region Attributes
        /// <summary>
        /// These are the index values exposed through IsEnabledIndex: 0 when enabled, 1 when not.
        /// </summary>
        private const int IsEnabledConstIndex = 0;
        private const int IsNotEnabledConstIndex = 1;
        string _name;
        FENTATIA.Model.Common.ElementFamilies _family;
        int _id = 0;
        int _parentId;
        string _imagePath;
        string _partNumber;
        bool _isEnabled = false;
        int _isEnabledIndex = 0;
        int _numberOfModules = 0;
        int _delaySec = 0;
        string _llp;
        #endregion

        #region Constructor(s)
        public IntelligentLlpAddressingViewModel()
        {
            // Brings the index in line with IsEnabled, which starts false. Without this, a
            // disabled row would report index 0, the enabled value, because the IsEnabled setter
            // updates the index only on a change.
            IsEnabledIndex = FENTATIA.UI.Controls.IntelligentLlpAddressing.IntelligentLlpAddressingViewModel.IsNotEnabledConstIndex;
        }
        #endregion

        #region Properties

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        public FENTATIA.Model.Common.ElementFamilies Family
        {
            get { return _family; }
            set
            {
                if (_family != value)
                {
                    _family = value;
                    OnPropertyChanged("Family");
                }
            }
        }
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        public int ParentId
        {
            get
            {
                return _parentId;
            }
            set
            {
                if (_parentId != value)
                {
                    _parentId = value;
                    OnPropertyChanged("ParentId");
                }
            }
        }
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                if (_imagePath != value)
                {
                    _imagePath = value;
                    OnPropertyChanged("ImagePath");
                }
            }
        }

        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                if (_partNumber != value)
                {
                    _partNumber = value;
                    OnPropertyChanged("PartNumber");
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    // Example: setting IsEnabled to true gives IsEnabledIndex 0 and IsVisible
                    // Visible; setting it back to false gives 1 and Collapsed. The index is set
                    // before the IsEnabled notification, so bindings that read it on that event
                    // see the new value.
                    IsEnabledIndex = (_isEnabled == false ? FENTATIA.UI.Controls.IntelligentLlpAddressing.IntelligentLlpAddressingViewModel.IsNotEnabledConstIndex : FENTATIA.UI.Controls.IntelligentLlpAddressing.IntelligentLlpAddressingViewModel.IsEnabledConstIndex);
                    OnPropertyChanged("IsEnabled");
                    // IsVisible has no setter, so this is its only change notification.
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public System.Windows.Visibility IsVisible
        {
            get
            {
                // Collapsed rather than Hidden, so the bound element of a disabled row takes no
                // layout space.
                if (IsEnabled == false) return System.Windows.Visibility.Collapsed;
                return System.Windows.Visibility.Visible;
            }
        }

        public int IsEnabledIndex
        {
            get
            {
                return _isEnabledIndex;
            }
            // The setter is private so that only IsEnabled can change the index, which keeps the
            // two in step.
            private set
            {
                if (_isEnabledIndex != value)
                {
                    _isEnabledIndex = value;
                    OnPropertyChanged("IsEnabledIndex");
                }
            }
        }
        public int NumberOfModules
        {
            get
            {
                return _numberOfModules;
            }
            set
            {
                if (_numberOfModules != value)
                {
                    _numberOfModules = value;
                    OnPropertyChanged("NumberOfModules");
                }
            }
        }

        public int DelaySec
        {
            get
            {
                return _delaySec;
            }
            set
            {
                if (_delaySec != value)
                {
                    _delaySec = value;
                    OnPropertyChanged("DelaySec");
                }
            }
        }

        /// <summary>
        /// Holds the LLP as text. The addressing view model fills it with lane, line and position
        /// joined by commas, and leaves it null when no LLP is found.
        /// </summary>
        public string Llp
        {
            get
            {
                return _llp;
            }
            set
            {
                if (_llp != value)
                {
                    _llp = value;
                    OnPropertyChanged("Llp");
                }
            }
        }
        #endregion

    }

}
