/*
 * Lets a ballast row restore a ballast to its factory settings. Execute sends the restore command
 * for the row's Index to the selected module, then overwrites the fields of the main view model's
 * SelectedBallast with fixed default values, so the grid shows defaults without reading the device
 * back. The enable conditions are the same as for the read and write row commands, and they are
 * refreshed from the main view model's PropertyChanged events through the captured dispatcher.
 * DeregisterEvents removes the handler added in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.GridRowCommands
{
    public class RestoreFactoryRowCommand : ICommand
    {
        /// <summary>
        /// Holds SelectedBallast, whose local fields Execute resets.
        /// </summary>
        private readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
        private readonly InstallationDiscoveredBallastViewModel _installationDiscoveredBallastViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return _dispatcher;
            }
        }

        public bool CanExecute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel == null)
            {
                return false;
            }
            // Requires a connected controller and master DALI, a selected module and a selected
            // ballast, no flashing on this row, and no discovery in progress.
            return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && !_installationDiscoveredBallastViewModel.IsFlashingBallast && !_ucDaliModuleType8ViewModel.IsInDiscovery && _ucDaliModuleType8ViewModel.SelectedBallast != null;
        }

        public RestoreFactoryRowCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel, InstallationDiscoveredBallastViewModel installationDiscoveredBallastViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
            _installationDiscoveredBallastViewModel = installationDiscoveredBallastViewModel;
            _ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
        }

        private void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // IsWorking triggers a re-query even though CanExecute does not read it; every other
            // listed name is a property CanExecute reads.
            if (e.PropertyName.Equals("IsWorking") ||
                e.PropertyName.Equals("IsControllerConnected") ||
                e.PropertyName.Equals("MasterDaliIsConnected") ||
                e.PropertyName.Equals("SelectedBallast") ||
                e.PropertyName.Equals("CurrentSelectedModule") ||
                e.PropertyName.Equals("IsFlashingBallast") ||
                e.PropertyName.Equals("IsInDiscovery"))
            {
                Action updateButtonIsEnabled = delegate ()
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                };
                // The event is raised on the dispatcher captured in the constructor, because the
                // property change may come from another thread.
                Dispatcher.InvokeIfRequired(updateButtonIsEnabled, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
            {
                // The device command is sent first; the local reset below uses nothing returned by
                // this call.
                CommandManager.GetInstance().SendRestoreFactorySettingsTaskCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed,
                                    _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, _installationDiscoveredBallastViewModel.Index);
                // Execute can run without a prior CanExecute call, so the selection is checked
                // again here.
                if (_ucDaliModuleType8ViewModel.SelectedBallast != null)
                {
                    // Index goes back to the row's RowNumber; for example, a ballast with
                    // RowNumber 3 gets Index 3.
                    _ucDaliModuleType8ViewModel.SelectedBallast.Index = _ucDaliModuleType8ViewModel.SelectedBallast.RowNumber;
                    // Some data are not setted by our software
                    _ucDaliModuleType8ViewModel.SelectedBallast.OldSA = 255;
                    // Both OldSA and NewSA are set to 255, so they match again after the reset.
                    _ucDaliModuleType8ViewModel.SelectedBallast.NewSA = 255;
                    // SetupRdn receives 255 for all three of its arguments.
                    _ucDaliModuleType8ViewModel.SelectedBallast.SetupRdn(255, 255, 255);
                    // For each N from 1 to 16, GroupN and GroupNDb are both set to false, so every
                    // pair holds the same value before the edit check further down.
                    _ucDaliModuleType8ViewModel.SelectedBallast.Group1 = _ucDaliModuleType8ViewModel.SelectedBallast.Group1Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group2 = _ucDaliModuleType8ViewModel.SelectedBallast.Group2Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group3 = _ucDaliModuleType8ViewModel.SelectedBallast.Group3Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group4 = _ucDaliModuleType8ViewModel.SelectedBallast.Group4Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group5 = _ucDaliModuleType8ViewModel.SelectedBallast.Group5Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group6 = _ucDaliModuleType8ViewModel.SelectedBallast.Group6Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group7 = _ucDaliModuleType8ViewModel.SelectedBallast.Group7Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group8 = _ucDaliModuleType8ViewModel.SelectedBallast.Group8Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group9 = _ucDaliModuleType8ViewModel.SelectedBallast.Group9Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group10 = _ucDaliModuleType8ViewModel.SelectedBallast.Group10Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group11 = _ucDaliModuleType8ViewModel.SelectedBallast.Group11Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group12 = _ucDaliModuleType8ViewModel.SelectedBallast.Group12Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group13 = _ucDaliModuleType8ViewModel.SelectedBallast.Group13Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group14 = _ucDaliModuleType8ViewModel.SelectedBallast.Group14Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group15 = _ucDaliModuleType8ViewModel.SelectedBallast.Group15Db = _ucDaliModuleType8ViewModel.SelectedBallast.Group16 = _ucDaliModuleType8ViewModel.SelectedBallast.Group16Db = false;
                    // DiscoveryItemStatus goes back to 255 and the error count to zero.
                    _ucDaliModuleType8ViewModel.SelectedBallast.DiscoveryItemStatus = 255;
                    _ucDaliModuleType8ViewModel.SelectedBallast.ErrorCounter = 0;
                    // TypeByte0 is set to 0 and the other three type bytes to 255.
                    _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte0 = 0;
                    _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte1 = 255;
                    _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte2 = 255;
                    _ucDaliModuleType8ViewModel.SelectedBallast.TypeByte3 = 255;
                    // The level limits stay in order: PhysicalMinLevel 1 ≤ MinLevel 50 ≤ MaxLevel
                    // 254.
                    _ucDaliModuleType8ViewModel.SelectedBallast.PhysicalMinLevel = 1;
                    _ucDaliModuleType8ViewModel.SelectedBallast.MinLevel = 50;
                    _ucDaliModuleType8ViewModel.SelectedBallast.MaxLevel = 254;
                    _ucDaliModuleType8ViewModel.SelectedBallast.PowerOnLevel = 255;
                    _ucDaliModuleType8ViewModel.SelectedBallast.SystemFailureLevel = 255;
                    // Fade time and fade rate are both set to zero.
                    _ucDaliModuleType8ViewModel.SelectedBallast.FadeTime = 0;
                    _ucDaliModuleType8ViewModel.SelectedBallast.FadeRate = 0;
                    // The Tc limits also nest: TcPhysicalMin 1 ≤ TcMin 150 ≤ TcMax 350 ≤
                    // TcPhysicalMax 65534.
                    _ucDaliModuleType8ViewModel.SelectedBallast.TcPhysicalMin = 1;
                    _ucDaliModuleType8ViewModel.SelectedBallast.TcPhysicalMax = 65534;
                    _ucDaliModuleType8ViewModel.SelectedBallast.TcMin = 150;
                    _ucDaliModuleType8ViewModel.SelectedBallast.TcMax = 350;
                    // Both Tc level fields are set to 65535, one above TcPhysicalMax.
                    _ucDaliModuleType8ViewModel.SelectedBallast.TcPowerOnLevel = 65535;
                    _ucDaliModuleType8ViewModel.SelectedBallast.TcSystemFailureLevel = 65535;
                    // This runs only after all 32 group fields have been reset, so it compares the
                    // new values.
                    _ucDaliModuleType8ViewModel.SelectedBallast.CheckIfGroupsAreEdited();
                    _ucDaliModuleType8ViewModel.SelectedBallast.IsMatched = false;
                    _ucDaliModuleType8ViewModel.SelectedBallast.IsLinked = false;
                    // InstallationSa is set to 255, like OldSA and NewSA above.
                    _ucDaliModuleType8ViewModel.SelectedBallast.InstallationSa = 255;
                    // Called last, once every field already holds its default value.
                    _ucDaliModuleType8ViewModel.SelectedBallast.SetModuleInizialized();
                }
            }
        }
    }
}
