using System;
using System.Collections.Generic;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// The settings of a wireless Dupline submaster's radio network, written to the submaster in its
    /// configuration command, and the channels it may work on.
    /// </summary>
    [Serializable]
    public class SubMasterWirelessInfo : SubMasterBusInfo
    {
        private int _currentChannelWorkModality;
        private int _securityLevel;
        private int _txRadioPower;
        private int _configurationRetryNumber;
        private int _checkConfigurationTime;
        private int _diagnosticTimeout;
        private int _orphanTimeout;
        private int _fastOutputRefreshTime;

        public SubMasterWirelessInfo()
        {
            ChannelListItems = new List<int>();
        }

        /// <summary>
        /// The channels the user may choose among.
        /// </summary>
        public IList<int> ChannelListItems { get; private set; }

        /// <summary>
        /// The radio channel the submaster works on.
        /// </summary>
        public int CurrentChannelWorkModality
        {
            get { return _currentChannelWorkModality; }
            set
            {
                if (_currentChannelWorkModality == value)
                    return;
                _currentChannelWorkModality = value;
                OnPropertyChanged(nameof(CurrentChannelWorkModality));
            }
        }

        /// <summary>
        /// The security level of the radio link.
        /// </summary>
        public int SecurityLevel
        {
            get { return _securityLevel; }
            set
            {
                if (_securityLevel == value)
                    return;
                _securityLevel = value;
                OnPropertyChanged(nameof(SecurityLevel));
            }
        }

        /// <summary>
        /// The transmission power.
        /// </summary>
        public int TxRadioPower
        {
            get { return _txRadioPower; }
            set
            {
                if (_txRadioPower == value)
                    return;
                _txRadioPower = value;
                OnPropertyChanged(nameof(TxRadioPower));
            }
        }

        /// <summary>
        /// How many times a configuration is sent again.
        /// </summary>
        public int ConfigurationRetryNumber
        {
            get { return _configurationRetryNumber; }
            set
            {
                if (_configurationRetryNumber == value)
                    return;
                _configurationRetryNumber = value;
                OnPropertyChanged(nameof(ConfigurationRetryNumber));
            }
        }

        /// <summary>
        /// How often the configuration of the modules is checked.
        /// </summary>
        public int CheckConfigurationTime
        {
            get { return _checkConfigurationTime; }
            set
            {
                if (_checkConfigurationTime == value)
                    return;
                _checkConfigurationTime = value;
                OnPropertyChanged(nameof(CheckConfigurationTime));
            }
        }

        /// <summary>
        /// After how long a silent module is reported.
        /// </summary>
        public int DiagnosticTimeout
        {
            get { return _diagnosticTimeout; }
            set
            {
                if (_diagnosticTimeout == value)
                    return;
                _diagnosticTimeout = value;
                OnPropertyChanged(nameof(DiagnosticTimeout));
            }
        }

        /// <summary>
        /// After how long a module without a parent is reported.
        /// </summary>
        public int OrphanTimeout
        {
            get { return _orphanTimeout; }
            set
            {
                if (_orphanTimeout == value)
                    return;
                _orphanTimeout = value;
                OnPropertyChanged(nameof(OrphanTimeout));
            }
        }

        /// <summary>
        /// How often fast outputs are refreshed.
        /// </summary>
        public int FastOutputRefreshTime
        {
            get { return _fastOutputRefreshTime; }
            set
            {
                if (_fastOutputRefreshTime == value)
                    return;
                _fastOutputRefreshTime = value;
                OnPropertyChanged(nameof(FastOutputRefreshTime));
            }
        }
    }
}
