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

                // The row text is set before parsing. It shows the new string even if the element
                // is not a module or the string has not three parts.
                _locationsModulesViewModel.SinAddress = selectedItem;

                var module = CurrInstallation[_locationsModulesViewModel.Id] as Model.Interfaces.IModule;

                if (module != null)
                {
                    // For example, "12.3.200" gives SinLow 12, SinMed 3 and SinHigh 200.
                    var sinAdrr = selectedItem.Split('.');

                    if (sinAdrr.Length == 3)
                    {
                        // Convert.ToByte throws for non-numeric text or values outside 0 to 255.
                        // The row text is already set by then, but the module is not.
                        byte low = Convert.ToByte(sinAdrr[0]);
                        byte med = Convert.ToByte(sinAdrr[1]);
                        byte high = Convert.ToByte(sinAdrr[2]);

                        module.SinLow = low;
                        module.SinMed = med;
                        module.SinHigh = high;

                        // Only a three-part string is written to the installation.
                        CurrInstallation.Update(module, null, false, false);
                    }

                    // Published even when the string did not have three parts, in which case the
                    // module is unchanged.
                    EvtService.Publish(new UpdateModuleMatchEventModel(module, _locationsModulesViewModel));
                }
            }
        }

        private Installation CurrInstallation { get { return Installation.GetInstance(); } }
        protected IEventService EvtService { get { return FactoryEventService.GetEventService(); } }
    }
}
