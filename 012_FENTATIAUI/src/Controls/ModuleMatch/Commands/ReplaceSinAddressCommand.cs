using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.ModuleMatch.Events;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    /// <summary>
    /// Sets a module's SIN address from a string written as low.med.high.
    /// </summary>
    public class ReplaceSinAddressCommand : ICommand
    {
        private readonly LocationsModulesViewModel _locationsModulesViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public ReplaceSinAddressCommand(LocationsModulesViewModel locationsModulesViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _locationsModulesViewModel = locationsModulesViewModel;
            _locationsModulesViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        void _moduleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            return _locationsModulesViewModel != null;
        }

        public void Execute(object parameter)
        {
            // A null parameter leaves everything unchanged.
            if(parameter != null)
            {
                var selectedItem = parameter.ToString();

                // The row text is set before parsing. It keeps the new string when the element is
                // not a module, and goes back to the module's address when the string is no address.
                _locationsModulesViewModel.SinAddress = selectedItem;

                var module = CurrInstallation[_locationsModulesViewModel.Id] as Model.Interfaces.IModule;

                if (module != null)
                {
                    // For example, "12.3.200" gives SinLow 12, SinMed 3 and SinHigh 200.
                    var sinAdrr = selectedItem.Split('.');

                    // Each part must be a number from 0 to 255.
                    if (sinAdrr.Length == 3 && byte.TryParse(sinAdrr[0], out byte low) && byte.TryParse(sinAdrr[1], out byte med) && byte.TryParse(sinAdrr[2], out byte high))
                    {
                        module.SinLow = low;
                        module.SinMed = med;
                        module.SinHigh = high;

                        // Only a valid address is written to the installation.
                        CurrInstallation.Update(module, null, false, false);
                    }
                    else
                    {
                        // The row goes back to the module's address, which is unchanged.
                        _locationsModulesViewModel.SinAddress = module.FormattedSin;
                    }

                    // Published even when the string was no address, in which case the module is
                    // unchanged.
                    EvtService.Publish(new UpdateModuleMatchEventModel(module, _locationsModulesViewModel));
                }
            }
        }

        private Installation CurrInstallation { get { return Installation.GetInstance(); } }
        protected IEventService EvtService { get { return FactoryEventService.GetEventService(); } }
    }
}
