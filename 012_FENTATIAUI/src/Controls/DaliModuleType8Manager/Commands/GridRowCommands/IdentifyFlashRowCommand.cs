/*
 * Row-level WPF command that toggles flashing for one discovered ballast row and keeps the other
 * rows of InstallationBallastSource consistent with it. Which branch Execute takes depends on the
 * row's LampStatusFlashing at the moment it runs, which the existing comments tie to the row's
 * radio button having already flipped it. The first branch sends an identify or flash-task request
 * and leaves no row with LampStatusFlashing set. The second sends a flash task for the row's
 * NewSA, sets IsFlashingBallast on every other row and leaves only this row's LampStatusFlashing
 * set. The PropertyChanged subscription re-raises CanExecuteChanged, and DeregisterEvents removes
 * it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Dispatcher.Library;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Controller.Commands;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using IElement = FENTATIA.Model.Interfaces.IElement;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.GridRowCommands
{
    public class IdentifyFlashRowCommand : ICommand
    {
        /// <summary>
        /// Parent view model holding connection state, the selected module and the row list that
        /// Execute walks.
        /// </summary>
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        /// <summary>
        /// The row being toggled; rows are told apart from it by InstallationId.
        /// </summary>
        private readonly InstallationDiscoveredBallastViewModel _installationDiscoveredBallastViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;


        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;
        /// <summary>
        /// Because the second branch of Execute sets IsFlashingBallast on every other row, this
        /// check disables those rows' commands while this row flashes, whereas this row's own
        /// command stays enabled so it can be pressed again.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null) return false;

            return _ucDaliModuleType8ViewModel.IsControllerConnected &&
                   _ucDaliModuleType8ViewModel.MasterDaliIsConnected &&
                   _ucDaliModuleType8ViewModel.CurrentSelectedModule != null &&
                   !_installationDiscoveredBallastViewModel.IsFlashingBallast &&
                   !_ucDaliModuleType8ViewModel.IsInDiscovery;
        }

        #region Constructor
        
        public IdentifyFlashRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            // With no Application object the dispatcher of the constructing thread is used
            // instead.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher; // If it is not set, let's get the current value      
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            // Removes the constructor's subscription; until then the parent's event keeps this
            // command reachable.
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        #endregion

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these property names cause bound controls to re-query CanExecute.
            if (
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsWorking)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsControllerConnected)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.MasterDaliIsConnected)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.CurrentSelectedModule)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsFlashingBallast)) ||
                e.PropertyName.Equals(nameof(_ucDaliModuleType8ViewModel.IsInDiscovery))
            )
                Dispatcher.InvokeIfRequired(() =>
                {
                    // Raised via InvokeIfRequired on the dispatcher captured at construction.
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
        }

        /// <summary>
        /// The parameter is ignored; with no selected module nothing is sent and no flag changes.
        /// </summary>
        public void Execute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                //if boolean = True it does identification
                if (_installationDiscoveredBallastViewModel.LampStatusFlashing)
                {
                    // Modules with Revision above 0 get SendSetFlashTaskCommand with the fixed
                    // value 255 in the slot where the other branch passes NewSA; Revision 0 or
                    // below gets SendIdentifyCmd for this row's NewSA with 0 as the last argument.
                    if (_ucDaliModuleType8ViewModel.CurrentSelectedModule.Revision > 0)
                        CommandManager.GetInstance().SendSetFlashTaskCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                            _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                            _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                            _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, 255);
                    else
                        CommandManager.GetInstance().SendIdentifyCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                            _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                            _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                            _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                            _installationDiscoveredBallastViewModel.NewSA, 0);

                    //unflash other if new is flashing
                    foreach (var installationDiscoveredBallastViewModel in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.InstallationId != _installationDiscoveredBallastViewModel.InstallationId))
                        installationDiscoveredBallastViewModel.LampStatusFlashing = installationDiscoveredBallastViewModel.IsFlashingBallast = false;

                    // Rows are matched by InstallationId, so any other row sharing this row's
                    // InstallationId is skipped by both loops. This pass touches only
                    // LampStatusFlashing; the loop above already cleared IsFlashingBallast on
                    // those rows.
                    foreach (var installationDiscoveredBallastViewModel in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.InstallationId != _installationDiscoveredBallastViewModel.InstallationId))
                        installationDiscoveredBallastViewModel.LampStatusFlashing = false;

                    //set new flash to false because it was set to true inside radio button
                    _installationDiscoveredBallastViewModel.LampStatusFlashing = false;

                    // After this branch no row has LampStatusFlashing set, and this row's own
                    // IsFlashingBallast is left as it was; the parent is notified once at the end.
                    _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();
                }
                else
                {
                    // The flash task is addressed to this row's NewSA, and unlike the first branch
                    // the module's Revision is not consulted.
                    CommandManager.GetInstance().SendSetFlashTaskCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
                        _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                        _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
                        _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
                        _installationDiscoveredBallastViewModel.NewSA);

                    // Locks the other rows: with IsFlashingBallast true their CanExecute returns
                    // false, so only this row's command stays usable until a later Execute clears
                    // the flags.
                    foreach (var installationDiscoveredBallastViewModel in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.InstallationId != _installationDiscoveredBallastViewModel.InstallationId))
                        installationDiscoveredBallastViewModel.IsFlashingBallast = true;

                    //unflash other if new is flashing
                    foreach (var installationDiscoveredBallastViewModel in _ucDaliModuleType8ViewModel.InstallationBallastSource.Where(p => p.InstallationId != _installationDiscoveredBallastViewModel.InstallationId))
                        installationDiscoveredBallastViewModel.LampStatusFlashing = false;

                    //set new flash to true because it was set to false inside radio button
                    _installationDiscoveredBallastViewModel.LampStatusFlashing = true;

                    // End state: only this row has LampStatusFlashing true and every other row has
                    // IsFlashingBallast true; with rows A, B and C and Execute run on B, A and C
                    // become locked while B shows as flashing.
                    _ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();
                }

            }
        }
    }
}
