/*
 * Holds the text and visibility values that a tooltip binds to in order to show a network's
 * channel counts, module address, power consumption and live voltage and current readings. The
 * constructor fixes the network name, makes the image visible, creates a ToolTipOpeningCommand
 * that is handed this instance, and decides whether an address label appears. Label properties
 * read localized model labels on every get. The data properties are plain settable strings that
 * raise a change notification only when the new value really differs, and nothing in this class
 * assigns them.
 */
using System;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainViewsV2.ViewLocations.Commands.Row;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.MainViewsV2.ViewLocations
{
    public class UcConsumedTooltipViewModel : BaseViewModel
    {

        #region NetworkName Property
        private string _NetworkName;
        public string NetworkName
        {
            get { return _NetworkName; }
            // The setter is private, so only the constructor writes the name and it stays fixed
            // for the life of the instance; the ordinal comparison treats "a" and "A" as different
            // values.
            private set
            {
                if (string.Equals(_NetworkName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _NetworkName = value;
                OnPropertyChanged(nameof(NetworkName));
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// networkEnum is a string, and below it is compared with the ToString names of
        /// CANNetworkEnum members rather than parsed into the enum.
        /// </summary>
        public UcConsumedTooltipViewModel(string networkEnum)
        {
            NetworkName = networkEnum;

            // default(Visibility) is already Visible, so this assignment hits the early return in
            // the setter and raises no notification; it only makes the starting state explicit.
            ImageVisibility = Visibility.Visible;

            // The command is given this view model, so the command object can reach the properties
            // below.
            ToolTipOpening = new ToolTipOpeningCommand(this);

            // Only the seven NetworkSimple names take the empty branch. For example,
            // "NetworkSimple_3" gives an empty ModuleAddressLabel, while any other string,
            // including null or a differently cased name, gets the localized Address label.
            if (networkEnum == CANNetworkEnum.NetworkSimple_1.ToString() ||networkEnum == CANNetworkEnum.NetworkSimple_2.ToString() || networkEnum == CANNetworkEnum.NetworkSimple_3.ToString()
                ||networkEnum == CANNetworkEnum.NetworkSimple_4.ToString() ||networkEnum == CANNetworkEnum.NetworkSimple_5.ToString() ||networkEnum == CANNetworkEnum.NetworkSimple_6.ToString()
                || networkEnum == CANNetworkEnum.NetworkSimple_7.ToString())
            {
                ModuleAddressLabel = string.Empty;
            }
            else
            {
                ModuleAddressLabel = ModelLabels.Address.Localize();
            }
        }

        #endregion

        #region ToolTipOpening Property
        private ToolTipOpeningCommand _ToolTipOpening;
        public ToolTipOpeningCommand ToolTipOpening
        {
            get { return _ToolTipOpening; }
            set
            {
                // object.Equals returns true for the same instance and for null on both sides, so
                // re-assigning either of those raises no notification.
                if (object.Equals(_ToolTipOpening, value))
                {
                    return;
                }

                _ToolTipOpening = value;
                OnPropertyChanged(nameof(ToolTipOpening));
            }
        }
        #endregion

        #region IsLiveDataEnabledVisibility
        public Visibility IsLiveDataEnabledVisibility
        {
            get
            {
                // The flag is read from the Installation singleton on every get, and no change
                // notification exists for this property, so a binding shows a changed flag only
                // when it reads the property again.
                if (Installation.GetInstance().IsLiveDataEnabled)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        #endregion

        #region ImageVisibility Property
        private Visibility _ImageVisibility;
        public Visibility ImageVisibility
        {
            get { return _ImageVisibility; }
            set
            {
                if (_ImageVisibility.Equals(value))
                {
                    return;
                }
                _ImageVisibility = value;
                OnPropertyChanged(nameof(ImageVisibility));
            }
        }
        #endregion

        #region ImageSource Property
        private string _ImageSource;
        public string ImageSource
        {
            get { return _ImageSource; }
            set
            {
                // The string != operator compares values ordinally, so this has the same effect as
                // the string.Equals guards in the other setters.
                if (_ImageSource != value)
                {
                    _ImageSource = value;
                    OnPropertyChanged(nameof(ImageSource));
                }
            }
        }
        #endregion

        #region 'NetworkNameLabel' Property

        private string _NetworkNameLabel;
        public string NetworkNameLabel
        {
            get { return _NetworkNameLabel; }
            set
            {
                if (string.Equals(_NetworkNameLabel, value, StringComparison.Ordinal))
                {
                    return;
                }

                _NetworkNameLabel = value;
                OnPropertyChanged(nameof(NetworkNameLabel));
            }
        }

        #endregion

        #region 'InputChannelsLabel' Property

        /// <summary>
        /// There is no backing field and no notification, so the localized text is produced on each
        /// read, and a language change appears only when the binding re-reads the property.
        /// </summary>
        public string InputChannelsLabel => ModelLabels.ChannelInputCountLabel.Localize();

        #endregion

        #region 'OutputChannelLabel' Property

        public string OutputChannelLabel => ModelLabels.ChannelOutputCountLabel.Localize();

        #endregion

        #region 'ModuleAddressLabel' Property

        /// <summary>
        /// Set once in the constructor to either empty or the localized Address text; the public
        /// setter still allows later changes with the same equality guard.
        /// </summary>
        private string _ModuleAddressLabel;
        public string ModuleAddressLabel
        {
            get { return _ModuleAddressLabel; }
            set
            {
                if (string.Equals(_ModuleAddressLabel, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ModuleAddressLabel = value;
                OnPropertyChanged(nameof(ModuleAddressLabel));
            }
        }

        #endregion

        #region 'NetworkPowerConsumptionLabel' Property

        public string NetworkPowerConsumptionLabel => ModelLabels.NetworkPowerConsumptionLabel.Localize();

        #endregion

        #region 'InputChannelsData' Property

        /// <summary>
        /// Like the other data setters, this accepts null. Assigning null while the field is
        /// already null returns early because string.Equals(null, null) is true.
        /// </summary>
        private string _InputChannelsData;
        public string InputChannelsData
        {
            get { return _InputChannelsData; }
            set
            {
                if (string.Equals(_InputChannelsData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _InputChannelsData = value;
                OnPropertyChanged(nameof(InputChannelsData));
            }
        }

        #endregion

        #region 'OutputChannelData' Property

        private string _OutputChannelData;
        public string OutputChannelData
        {
            get { return _OutputChannelData; }
            set
            {
                if (string.Equals(_OutputChannelData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _OutputChannelData = value;
                OnPropertyChanged(nameof(OutputChannelData));
            }
        }

        #endregion

        #region 'ModuleAddressData' Property

        private string _ModuleAddressData;
        public string ModuleAddressData
        {
            get { return _ModuleAddressData; }
            set
            {
                if (string.Equals(_ModuleAddressData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ModuleAddressData = value;
                OnPropertyChanged(nameof(ModuleAddressData));
            }
        }

        #endregion

        #region 'NetworkPowerConsumptionData' Property

        /// <summary>
        /// Stored as ready-made text, so any units or number formatting must already be applied by
        /// whoever sets it.
        /// </summary>
        private string _NetworkPowerConsumptionData;
        public string NetworkPowerConsumptionData
        {
            get { return _NetworkPowerConsumptionData; }
            set
            {
                if (string.Equals(_NetworkPowerConsumptionData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _NetworkPowerConsumptionData = value;
                OnPropertyChanged(nameof(NetworkPowerConsumptionData));
            }
        }

        #endregion

        #region 'LiveConsumptionLabel' Property

        /// <summary>
        /// The live labels have no backing state and re-localize on each read, like the static
        /// labels above.
        /// </summary>
        public string LiveConsumptionLabel => ModelLabels.LiveConsumption.Localize();

        #endregion

        #region 'LiveVoltageVoltLabel' Property

        public string LiveVoltageVoltLabel => ModelLabels.VoltageVolt.Localize();

        #endregion

        #region 'LiveCurrentLabel' Property

        public string LiveCurrentLabel => ModelLabels.CurrentMA.Localize();

        #endregion

        #region 'LiveVoltConsumptionData' Property

        /// <summary>
        /// Holds the voltage reading as display text that sits next to LiveVoltageVoltLabel. No
        /// parsing or range check happens here.
        /// </summary>
        private string _LiveVoltConsumptionData;
        public string LiveVoltConsumptionData
        {
            get { return _LiveVoltConsumptionData; }
            set
            {
                if (string.Equals(_LiveVoltConsumptionData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _LiveVoltConsumptionData = value;
                OnPropertyChanged(nameof(LiveVoltConsumptionData));
            }
        }

        #endregion

        #region 'LiveCurrentConsumptionData' Property        

        /// <summary>
        /// Holds the current reading as display text that sits next to LiveCurrentLabel. An
        /// unchanged value causes no notification, so repeated identical readings do not refresh
        /// the binding.
        /// </summary>
        private string _LiveCurrentConsumptionData;
        public string LiveCurrentConsumptionData
        {
            get { return _LiveCurrentConsumptionData; }
            set
            {
                if (string.Equals(_LiveCurrentConsumptionData, value, StringComparison.Ordinal))
                {
                    return;
                }

                _LiveCurrentConsumptionData = value;
                OnPropertyChanged(nameof(LiveCurrentConsumptionData));
            }
        }

        #endregion
    }
}
