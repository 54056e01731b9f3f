/*
 * Fills a consumption tooltip view model with address, channel, power, voltage and current figures
 * for the network named in that view model, when the tooltip opens. Execute looks the network up
 * in the installation's network repository, asks for its address manager info, and copies each
 * available value into the view model as a string. CanExecute depends only on a view model being
 * present, and this class raises no CanExecuteChanged itself.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Remote;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Wizards;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.Row
{
    public class ToolTipOpeningCommand : ICommand
    {
        private readonly UcConsumedTooltipViewModel _ucConsumedTooltipViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucConsumedTooltipViewModel == null) return false;

            // No other state is checked, so the command is always runnable once constructed with a
            // view model.
            return true;
        }

        public ToolTipOpeningCommand(UcConsumedTooltipViewModel ucConsumedTooltipViewModel)
        {
            // Uses the application dispatcher when available, else the dispatcher of the
            // constructing thread.
            _dispatcher = System.Windows.Application.Current != null ?
                            System.Windows.Application.Current.Dispatcher :
                            System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucConsumedTooltipViewModel = ucConsumedTooltipViewModel;
        }

        public void Execute(object parameter)
        {
            INetwork network = CurrInstallation.NetRepos.GetNetwork(_ucConsumedTooltipViewModel.NetworkName);

            // An unknown network name leaves every tooltip field untouched.
            if (network != null)
            {
                var info = Model.Extensions.NetworkExtensions.GetAddressManagerInfo(network);
                
                // The label and all data fields, including the network's own power consumption,
                // are filled only when address manager info exists.
                if(info != null)
                { 
                    _ucConsumedTooltipViewModel.NetworkNameLabel = Model.Extensions.LocalizationExtensions.LocalizeNetwork(_ucConsumedTooltipViewModel.NetworkName);
                    // Fields are assigned only when their source is non-null and are never
                    // cleared, so a value from an earlier opening stays shown if its source is now
                    // null.
                    if (info.InfoModuleAddress != null)
                        _ucConsumedTooltipViewModel.ModuleAddressData = info.InfoModuleAddress.GetAsString;

                    if (info.InfoInputChannels != null)
                        _ucConsumedTooltipViewModel.InputChannelsData = info.InfoInputChannels.GetAsString;

                    if (info.InfoOutputChannels != null)
                        _ucConsumedTooltipViewModel.OutputChannelData = info.InfoOutputChannels.GetAsString;

                    if (network.PowerConsumption != null)
                        _ucConsumedTooltipViewModel.NetworkPowerConsumptionData = network.PowerConsumption.GetAsString;

                    if (info.InfoLiveVoltage != null)
                        _ucConsumedTooltipViewModel.LiveVoltConsumptionData = info.InfoLiveVoltage.GetAsString;

                    if (info.InfoLiveCurrent != null)
                        _ucConsumedTooltipViewModel.LiveCurrentConsumptionData = info.InfoLiveCurrent.GetAsString;
                }
            }
        }

        /// <summary>
        /// Fetched on each use, so the lookup always targets the installation instance current at
        /// that moment.
        /// </summary>
        private Model.Installation.Installation CurrInstallation
        {
            get { return Model.Installation.Installation.GetInstance(); }
        }
    }
}
