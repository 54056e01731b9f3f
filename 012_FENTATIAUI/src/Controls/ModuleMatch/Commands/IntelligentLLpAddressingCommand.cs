/*
 * Runs car-park LLP auto-addressing over several locations one after another. Execute clears the
 * shared indicator queue, shows a modal setup dialog and, on confirmation, starts a worker thread
 * running Waiter. For each enabled location with modules, Waiter asks the LLP manager for the
 * first free element, selects the location row and starts addressing mode, then blocks until
 * ContinueProcess signals the AutoResetEvent. After the loop it can apply indicator functions to
 * the queued modules, and it always resets the view model flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using System.Threading;
using FENTATIA.UI.Windows.IntelligentLlpAddressing;
using FENTATIA.UI.Controls.IntelligentLlpAddressing;
using FENTATIA.Events;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
using FENTATIA.Model.Helpers.CarPark;
namespace FENTATIA.UI.Controls.ModuleMatch.Commands
{
    public class IntelligentLlpAddressingCommand : ICommand
    {
        private readonly UcModuleMatchViewModel _moduleMatchViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Starts unsignalled; each Set releases one WaitOne, and a Set that arrives before the
        /// wait is kept, so the next WaitOne returns at once.
        /// </summary>
        private readonly AutoResetEvent _forceSyncSave = new AutoResetEvent(false);

        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public IntelligentLlpAddressingCommand(UcModuleMatchViewModel moduleMatchViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _moduleMatchViewModel = moduleMatchViewModel;
            // The queue lives on the view model and is created here, so it exists before Execute
            // or Waiter clears it.
            _moduleMatchViewModel.IndicatorModeQueue = new Queue<IModule>();
            _moduleMatchViewModel.PropertyChanged += _moduleDiscoveryViewModel_PropertyChanged;
        }

        void _moduleDiscoveryViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedLocationsModulesItem") || e.PropertyName.Equals("ControllerIsConnected") || e.PropertyName.Equals("IsAutoAddressing") || e.PropertyName.Equals("IsIntelligentAutoadressing"))
                Dispatcher.InvokeIfRequired(() => { if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs()); }, DispatcherPriority.Normal);
        }

        public bool CanExecute(object parameter)
        {
            if (_moduleMatchViewModel == null)
                return false;

            // Blocks a second run while the controller is offline, another addressing is active or
            // this sequence is still going.
            return _moduleMatchViewModel.IsNotWorking && _moduleMatchViewModel.ControllerIsConnected && !_moduleMatchViewModel.IsAutoAddressing && !_moduleMatchViewModel.IsIntelligentAutoadressing;
        }

        public void Execute(object parameter)
        {
            _moduleMatchViewModel.IndicatorModeQueue.Clear();
            IntelligentLlpAddressingWindow window = new IntelligentLlpAddressingWindow();
            window.ShowDialog();
            if (window.ViewModel != null && window.ViewModel.IsConfirm)
            {
                var vm = window.ViewModel;
                // Waiter blocks and sleeps, so it runs on its own thread and leaves the thread
                // that showed the dialog free.
                new Thread(() => { Waiter(vm); }).Start();
            }
        }

        private void Waiter(UcIntelligentLlpAddressingViewModel ucIntelligentLlpAddressingViewModel)
        {
            _moduleMatchViewModel.IsIndicatorModeEnabled = ucIntelligentLlpAddressingViewModel.IsIndicatorModeEnabled;
            _moduleMatchViewModel.IsIntelligentAutoadressing = true;
            // i counts the enabled items seen so far, including enabled ones with no modules;
            // compared with the total of enabled items, it skips the delay after the last one.
            // With three enabled items, the pause follows only the first and the second.
            int i = 0;
            foreach (IntelligentLlpAddressingViewModel avLocation in ucIntelligentLlpAddressingViewModel.IntelligentLlpAddressingItems)
            {
                if (avLocation.IsEnabled)
                    i++;
                if (avLocation.IsEnabled && avLocation.NumberOfModules > 0)
                {
                    GetFirstAvailableLlpElementTokenResponse getLlpElementTokenResponse = CarParkLlpManager.Instance.ProcessToken(TokenFactory.GetFirstAvailableLlpElementTokenRequest(avLocation.Id)) as GetFirstAvailableLlpElementTokenResponse;
                    if (getLlpElementTokenResponse != null)
                    {
                        LocationsModulesViewModel location = _moduleMatchViewModel.LocationsModulesItems.Where(p => p.Id == avLocation.Id).FirstOrDefault();
                        if (location != null)
                        {
                            // The flag is false only while the selected row is changed, and it is
                            // set back before addressing mode starts.
                            _moduleMatchViewModel.IsIntelligentAutoadressing = false;
                            _moduleMatchViewModel.SelectedLocationsModulesItem = location;
                            _moduleMatchViewModel.IsIntelligentAutoadressing = true;
                            // The last position is the first free position plus the module count
                            // minus one: Position 5 with 3 modules gives 7, covering positions 5,
                            // 6 and 7.
                            CarParkLlpSetupHelper.GetInstance().SetLlpAutoAddressingMode(getLlpElementTokenResponse.Lane, getLlpElementTokenResponse.Line, getLlpElementTokenResponse.Position, avLocation.NumberOfModules + getLlpElementTokenResponse.Position - 1);
                            // The loop moves to the next location only after ContinueProcess
                            // signals.
                            _forceSyncSave.WaitOne();
                            
                            if(i < ucIntelligentLlpAddressingViewModel.IntelligentLlpAddressingItems.Count(p => p.IsEnabled))                          
                            {
                                // DelaySec is in seconds and is multiplied into milliseconds.
                                Thread.Sleep(1000 * avLocation.DelaySec);
                            }
                        }
                    }                                            
                }
            }

            if (ucIntelligentLlpAddressingViewModel.IsIndicatorModeEnabled)
            {
                ucIntelligentLlpAddressingViewModel.IsWorking = true;
                // Indicator functions run once, after all locations, on the modules held in the
                // view model's queue.
                _moduleMatchViewModel.ManageIndicatorFunctions(_moduleMatchViewModel.IndicatorModeQueue, ucIntelligentLlpAddressingViewModel.SelectedIndicatorFx, ucIntelligentLlpAddressingViewModel.SelectedAdressingMode);
                ucIntelligentLlpAddressingViewModel.IsWorking = false;
            }

            _moduleMatchViewModel.IsIndicatorModeEnabled = false;
            _moduleMatchViewModel.IndicatorModeQueue.Clear();
            // Clearing this flag last lets the handler re-query CanExecute so the command can run
            // again.
            _moduleMatchViewModel.IsIntelligentAutoadressing = false;
        }

        public void ContinueProcess()
        {
            // Each call releases one wait in Waiter, letting it move on to the next location.
            _forceSyncSave.Set();
        }
    }
}
