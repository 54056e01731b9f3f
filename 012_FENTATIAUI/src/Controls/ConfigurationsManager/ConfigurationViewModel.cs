/*
 * Holds one row of the configurations manager grid: either the master project or one sub-project,
 * with its index, label, active flag, project name, MAC, WAN and LAN addresses, and two visibility
 * flags. Each setter stores the value and raises PropertyChanged only when the value differs, so
 * bindings refresh without redundant notifications. Rows built with the manager view model also
 * get an UpdateEthAddressesCommand that is bound to both the manager and this row. Equality,
 * hashing and the == operator compare ConfigurationId alone, so two row objects with the same id
 * count as the same row.
 */
using System;
using System.Windows;
using FENTATIA.UI.Controls.ConfigurationsManager.Commands.Configuration;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConfigurationsManager
{
    public class ConfigurationViewModel : BaseViewModel
    {
        #region Commands

        /// <summary>
        /// Stays null for rows built with the parameterless constructor.
        /// </summary>
        private UpdateEthAddressesCommand _updateEthAddresses;
        /// <summary>
        /// The Object.Equals guard skips both the assignment and the notification when the same
        /// command is set again.
        /// </summary>
        public UpdateEthAddressesCommand UpdateEthAddresses { get { return _updateEthAddresses; } set { if (Object.Equals(_updateEthAddresses, value)) return; _updateEthAddresses = value; OnPropertyChanged("UpdateEthAddresses"); } }

        #endregion

        #region Properties

        /// <summary>
        /// Copied from the settings Identifier.Id; this is the only value that Equals, GetHashCode
        /// and == look at.
        /// </summary>
        private int _configurationId;
        public int ConfigurationId
        {
            get => _configurationId;
            set
            {
                if (_configurationId != value)
                {
                    _configurationId = value;
                    OnPropertyChanged("ConfigurationId");
                }
            }
        }

        /// <summary>
        /// Display label: sub-project rows get the localized word for configuration followed by
        /// their index, while the master row gets a fixed literal.
        /// </summary>
        private string _configurationIndexString;
        public string ConfigurationIndexString
        {
            get => _configurationIndexString;
            set
            {
                if (_configurationIndexString != value)
                {
                    _configurationIndexString = value;
                    OnPropertyChanged("ConfigurationIndexString");
                }
            }
        }

        /// <summary>
        /// Index 0 marks the master row; ConfirmCommand and the Ethernet-address reply both use
        /// this value to decide which row or model entry to update.
        /// </summary>
        private int _configurationIndex;
        public int ConfigurationIndex
        {
            get => _configurationIndex;
            set
            {
                if (_configurationIndex != value)
                {
                    _configurationIndex = value;
                    OnPropertyChanged("ConfigurationIndex");
                }
            }
        }

        /// <summary>
        /// The manager selects the first row with this flag set when it loads.
        /// </summary>
        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    OnPropertyChanged("IsActive");
                }
            }
        }

        private string _currentProjectName;
        public string CurrentProjectName
        {
            get => _currentProjectName;
            set
            {
                if (_currentProjectName != value)
                {
                    _currentProjectName = value;
                    OnPropertyChanged("CurrentProjectName");
                }
            }
        }

        /// <summary>
        /// The manager compares each incoming MAC against this value on every row and drops any
        /// reply whose MAC is already present.
        /// </summary>
        private string _macAddress;
        public string MacAddress
        {
            get => _macAddress;
            set
            {
                if (_macAddress != value)
                {
                    _macAddress = value;
                    OnPropertyChanged("MacAddress");
                }
            }
        }

        private string _wanIpAddress;
        public string WanIpAddress
        {
            get => _wanIpAddress;
            set
            {
                if (_wanIpAddress != value)
                {
                    _wanIpAddress = value;
                    OnPropertyChanged("WanIpAddress");
                }
            }
        }

        /// <summary>
        /// Filled from the reply's IP address only when it is null or empty; otherwise it keeps its
        /// value.
        /// </summary>
        private string _lanIpAddress;
        public string LanIpAddress
        {
            get => _lanIpAddress;
            set
            {
                if (_lanIpAddress != value)
                {
                    _lanIpAddress = value;
                    OnPropertyChanged("LanIpAddress");
                }
            }
        }

        /// <summary>
        /// Collapsed for the master row and for sub-projects whose IsNecessaryCompiling is true;
        /// Visible otherwise.
        /// </summary>
        private Visibility _compiledVisibility;
        public Visibility CompiledVisibility
        {
            get => _compiledVisibility;
            set
            {
                if (_compiledVisibility != value)
                {
                    _compiledVisibility = value;
                    OnPropertyChanged("CompiledVisibility");
                }
            }
        }

        /// <summary>
        /// Visible on sub-project rows and collapsed on the master row.
        /// </summary>
        private Visibility _updateEthAddressesVisibility;
        public Visibility UpdateEthAddressesVisibility
        {
            get => _updateEthAddressesVisibility;
            set
            {
                if (_updateEthAddressesVisibility != value)
                {
                    _updateEthAddressesVisibility = value;
                    OnPropertyChanged("UpdateEthAddressesVisibility");
                }
            }
        }

        #endregion

        #region Constructors & Destructor

        public ConfigurationViewModel()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor, then gives the row its own command, which holds
        /// both the manager and this row.
        /// </summary>
        public ConfigurationViewModel(ConfigurationsManagerViewModel configurationsManagerViewModel)
            : this()
        {
            UpdateEthAddresses = new UpdateEthAddressesCommand(configurationsManagerViewModel, this);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns false for null or for any object that is not a ConfigurationViewModel; otherwise
        /// it compares ids only.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var objAsLocator = obj as ConfigurationViewModel;
            if (objAsLocator == null)
                return false;

            return ConfigurationId == objAsLocator.ConfigurationId;
        }

        public override int GetHashCode()
        {
            // Equal ids give equal hashes, as Equals requires; for example, id 3 hashes to 30.
            return ConfigurationId.GetHashCode() * 10;
        }

        public static bool operator ==(ConfigurationViewModel a, ConfigurationViewModel b)
        {
            // Checking ReferenceEquals first handles the case where both are null or both are the
            // same instance; the later casts to object stop the null test from calling this
            // operator again.
            if (ReferenceEquals(a, b))
                return true;

            if (((object)a == null) || ((object)b == null))
                return false;

            return a.ConfigurationId == b.ConfigurationId;
        }

        public static bool operator !=(ConfigurationViewModel obj1, ConfigurationViewModel obj2)
        {
            // Defined as the negation of == so the two operators always agree; the manager's
            // SelectedConfiguration setter uses !=, so assigning a different row object with the
            // same id raises no notification.
            return !(obj1 == obj2);
        }

        #endregion
    }
}
