/*
 * Builds a set-custom-echo-mask task for the first selected module from the view model's
 * CustomMask values and starts it through TasksHolder.Instance.RemoteSmart. Execute picks the
 * argument layout from the module's firmware revision, checking first against
 * Constants.CanadaCarparkFwRev, then against 6. Above 6 it further splits by counter module,
 * sensor module in lane mode, sensor module in another mode, and other modules. CanExecute
 * reflects connection, a single selection and the working flag, and the constructor's
 * PropertyChanged subscription re-raises CanExecuteChanged on the dispatcher until
 * DeregisterEvents removes it.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Tasks.V2.CarParkCalibrationCommand;

using FENTATIA.UI.Extensions;
using IModule = FENTATIA.Model.Interfaces.IModule;
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    /// <summary>
    /// Start set custom echo mask command
    /// </summary>
    public class SetCustomEchoMaskCommand : ICommand
    {
        #region Members

        /// <summary>
        /// Reference to controller view model
        /// </summary>
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;

        /// <summary>
        /// A dispatcher to be used for manipulating the parent view model properties
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the command
        /// </summary>
        /// <param name="carParkDiagnosticManagerViewModel">Reference to controller view model</param>
        public SetCustomEchoMaskCommand(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // Application.Current can be null when no WPF application object exists, so the
            // dispatcher of the thread running this constructor is used instead.
            _dispatcher = System.Windows.Application.Current?.Dispatcher ?? System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // The next statement dereferences this reference, so passing null throws here rather
            // than reaching the null check in CanExecute.
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;

            // register for changes on the working state of the parent view model
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        #endregion

        #region ICommand

        /// <summary>
        /// Events indicating the changed execution state of the ICommand
        /// </summary>
        public event EventHandler CanExecuteChanged;
        
        /// <summary>
        /// Returning dispatcher to be used for calls from child classes
        /// </summary>
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// Method for return of the command execution status
        /// </summary>
        /// <param name="parameter">The optional parameter for the queried information</param>
        /// <returns>true if the command can execute, false otherwise</returns>
        public bool CanExecute(object parameter)
        {
            // verify that the command can be executed
            if (_carParkDiagnosticManagerViewModel == null)
            {
                // With no view model there is nothing to read the connection or selection state
                // from, so the command stays disabled.
                return false;
            }

            // All three must hold: a connected controller, exactly one selected module (zero or
            // two disable it) and no operation in progress.
            return _carParkDiagnosticManagerViewModel.IsControllerConnected
                   && _carParkDiagnosticManagerViewModel.NumberOfSelectedModule == 1
                   && !_carParkDiagnosticManagerViewModel.IsWorking;
        }

        /// <summary>
        /// Deregister the events from parent view model.
        /// </summary>
        public void DeregisterEvents()
        {
            // Until this runs, the view model's event holds a reference to this command and keeps
            // calling the handler below.
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Raised when the working status of the parent view model is changed
        /// </summary>
        /// <param name="sender">The parent view model</param>
        /// <param name="e">The event data</param>
        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // check if one of the relevant properties is the one that changed
            if (!e.PropertyName.Equals("IsWorking") && !e.PropertyName.Equals("NumberOfSelectedModule") &&
                !e.PropertyName.Equals("IsControllerConnected"))
            {
                // Only these three properties feed CanExecute, so other changes raise no
                // CanExecuteChanged.
                return;
            }

            // manipulate dispatcher thread to set the command
            Dispatcher.InvokeIfRequired(() =>
            {
                // notify the framework that the CanExecute result may have changed
                CanExecuteChanged?.Invoke(this, new EventArgs());
            });
        }

        /// <summary>
        /// Method for execution of the command
        /// </summary>
        /// <param name="parameter">The optional parameter for the command execution</param>
        public void Execute(object parameter)
        {
            // Execute reads the module straight from the view model and does not check the
            // selection count itself; it relies on CanExecute for that.
            var module = _carParkDiagnosticManagerViewModel.GetFirstModule();
            if (module == null) return; // defensive

            // The revision tests run in this order and the first match wins, so a revision at or
            // below Constants.CanadaCarparkFwRev never reaches the later branches.
            if (module.Revision.Current <= Constants.CanadaCarparkFwRev)
            {
                // In this layout the five H values fill the last five value slots, each scaled by
                // 4/100, so 250 is sent as 10. CustomMaskHeight is not sent, and the F and G
                // values are not used.
                var task = TaskParameterFactory.GetStartParametersForSetCustomEchoMask(module,
                    _carParkDiagnosticManagerViewModel.CustomMaskA0,
                    _carParkDiagnosticManagerViewModel.CustomMaskA1,
                    _carParkDiagnosticManagerViewModel.CustomMaskB0,
                    _carParkDiagnosticManagerViewModel.CustomMaskB1,
                    _carParkDiagnosticManagerViewModel.CustomMaskC0,
                    _carParkDiagnosticManagerViewModel.CustomMaskC1,
                    _carParkDiagnosticManagerViewModel.CustomMaskD0,
                    _carParkDiagnosticManagerViewModel.CustomMaskD1,
                    _carParkDiagnosticManagerViewModel.CustomMaskE0,
                    _carParkDiagnosticManagerViewModel.CustomMaskE1,
                    _carParkDiagnosticManagerViewModel.CustomMaskHA*4/100,
                    _carParkDiagnosticManagerViewModel.CustomMaskHB*4/100,
                    _carParkDiagnosticManagerViewModel.CustomMaskHC*4/100,
                    _carParkDiagnosticManagerViewModel.CustomMaskHD*4/100,
                    _carParkDiagnosticManagerViewModel.CustomMaskHE*4/100,
                    false);
                TasksHolder.Instance.RemoteSmart.Start(task);
            }
            else if (module.Revision.Current <= 6)
            {
                // Sends A0 through F1 unchanged, G0 and G1 scaled by 4/100 (for example, 250
                // becomes 10), and CustomMaskHeight in the last value slot.
                var task = TaskParameterFactory.GetStartParametersForSetCustomEchoMask(module,
                    _carParkDiagnosticManagerViewModel.CustomMaskA0,
                    _carParkDiagnosticManagerViewModel.CustomMaskA1,
                    _carParkDiagnosticManagerViewModel.CustomMaskB0,
                    _carParkDiagnosticManagerViewModel.CustomMaskB1,
                    _carParkDiagnosticManagerViewModel.CustomMaskC0,
                    _carParkDiagnosticManagerViewModel.CustomMaskC1,
                    _carParkDiagnosticManagerViewModel.CustomMaskD0,
                    _carParkDiagnosticManagerViewModel.CustomMaskD1,
                    _carParkDiagnosticManagerViewModel.CustomMaskE0,
                    _carParkDiagnosticManagerViewModel.CustomMaskE1,
                    _carParkDiagnosticManagerViewModel.CustomMaskF0,
                    _carParkDiagnosticManagerViewModel.CustomMaskF1,
                    _carParkDiagnosticManagerViewModel.CustomMaskG0 * 4 / 100,
                    _carParkDiagnosticManagerViewModel.CustomMaskG1 * 4 / 100,
                    _carParkDiagnosticManagerViewModel.CustomMaskHeight,
                    false);
                TasksHolder.Instance.RemoteSmart.Start(task);
            }
            else if (module.Revision.Current > 6)
            {
                // For car park counter module use old method, only A0,A1,B1,B2,C1,C2,Height are used.
                if (module.PartNumber.IsCarParkCounterModule())
                {
                    // CustomMaskB0 carries two byte values packed into one number, and the next
                    // two lines split it apart.
                    var maskB = (int)_carParkDiagnosticManagerViewModel.CustomMaskB0;
                    // The low byte: for 4660 (0x1234) this gives 0x34, which is 52.
                    int maskB0 = maskB & 0xFF;
                    // The shift binds tighter than the mask, so this is (maskB >> 8) & 0xFF, the
                    // second byte: 0x12, which is 18, for 4660. Any bits above 16 are dropped.
                    int maskB1 = maskB >> 8 & 0xFF;

                    // CustomMaskC0 is packed and split in the same way as CustomMaskB0.
                    var maskC = (int)_carParkDiagnosticManagerViewModel.CustomMaskC0;
                    int maskC0 = maskC & 0xFF;
                    int maskC1 = maskC >> 8 & 0xFF;

                    // A0 and A1 are divided by 4 and then multiplied by 100, the reverse of the
                    // 4/100 scaling in other branches, so 40 is sent as 1000. The bytes of B0 fill
                    // the B slots, CustomMaskB1 goes into the C0 slot, and the bytes of C0 fill
                    // the D slots. The remaining value slots are zero, and true is passed as the
                    // last argument.
                    var task = TaskParameterFactory.GetStartParametersForSetCustomEchoMask(module,
                        _carParkDiagnosticManagerViewModel.CustomMaskA0/4*100,
                        _carParkDiagnosticManagerViewModel.CustomMaskA1/4*100,
                        maskB0,
                        maskB1,
                        _carParkDiagnosticManagerViewModel.CustomMaskB1,
                        0,
                        maskC0,
                        maskC1,
                        0,
                        0,
                        0,
                        0,
                        0,
                        0,
                        _carParkDiagnosticManagerViewModel.CustomMaskHeight,
                        true);
                    // Only this task is sent for a counter module.
                    TasksHolder.Instance.RemoteSmart.Start(task);
                    // Without this return, a counter module would fall through to the sensor or
                    // other-module branches below and a second task would be started.
                    return;
                }

                // A3s modules.
                // Use the old way to set mask parameters if installation mode is lane
                if (module.PartNumber.IsCarParkSensorModule())
                {
                    // The options can be null; in that case the lane test fails and the module
                    // gets the non-lane layout further down.
                    var sensorOptions = module.GetCarParkSensorModuleOptions();
                    // Only sensor modules installed in Lane mode use the split-byte layout that
                    // counter modules use.
                    if (sensorOptions != null && sensorOptions.InstallationMode.Value == (int)FENTATIA.ObjectModel.OptionModels.CarParkModels.AvailableModeSensor.Lane)
                    {
                        // The same two-byte split as in the counter branch: 4660 gives maskB0 = 52
                        // and maskB1 = 18.
                        var maskB = (int)_carParkDiagnosticManagerViewModel.CustomMaskB0;
                        int maskB0 = maskB & 0xFF;
                        int maskB1 = maskB >> 8 & 0xFF;

                        // CustomMaskC0 is split into its low and second bytes in the same way.
                        var maskC = (int)_carParkDiagnosticManagerViewModel.CustomMaskC0;
                        int maskC0 = maskC & 0xFF;
                        int maskC1 = maskC >> 8 & 0xFF;

                        // The argument layout is identical to the counter-module call, including
                        // the A0 and A1 scaling by 100/4 and the trailing true flag.
                        var task = TaskParameterFactory.GetStartParametersForSetCustomEchoMask(module,
                            _carParkDiagnosticManagerViewModel.CustomMaskA0 / 4 * 100,
                            _carParkDiagnosticManagerViewModel.CustomMaskA1 / 4 * 100,
                            maskB0,
                            maskB1,
                            _carParkDiagnosticManagerViewModel.CustomMaskB1,
                            0,
                            maskC0,
                            maskC1,
                            0,
                            0,
                            0,
                            0,
                            0,
                            0,
                            _carParkDiagnosticManagerViewModel.CustomMaskHeight,
                            true);
                        TasksHolder.Instance.RemoteSmart.Start(task);
                        // This return keeps the non-lane task below from also being started for a
                        // lane-mode sensor.
                        return;
                    }

                    // Not in lane mode use the other way to set parameters.
                    var newTask = TaskParameterFactory.GetStartParametersForSetCustomEchoMask(module,
                        _carParkDiagnosticManagerViewModel.CustomMaskA0,
                        _carParkDiagnosticManagerViewModel.CustomMaskA1,
                        _carParkDiagnosticManagerViewModel.CustomMaskB0,
                        _carParkDiagnosticManagerViewModel.CustomMaskB1,
                        _carParkDiagnosticManagerViewModel.CustomMaskC0,
                        _carParkDiagnosticManagerViewModel.CustomMaskC1,
                        _carParkDiagnosticManagerViewModel.CustomMaskD0,
                        _carParkDiagnosticManagerViewModel.CustomMaskD1,
                        _carParkDiagnosticManagerViewModel.CustomMaskE0,
                        _carParkDiagnosticManagerViewModel.CustomMaskE1,
                        _carParkDiagnosticManagerViewModel.CustomMaskF0,
                        _carParkDiagnosticManagerViewModel.CustomMaskF1,
                        _carParkDiagnosticManagerViewModel.CustomMaskG0 * 4 / 100,
                        0,
                        _carParkDiagnosticManagerViewModel.CustomMaskHeight,
                        false);
                    TasksHolder.Instance.RemoteSmart.Start(newTask);
                }
                else // Other modules
                {
                    // Modules above revision 6 that are neither counter nor sensor modules get the
                    // same layout as non-lane sensors, with the G1 slot fixed at zero.
                    var task = TaskParameterFactory.GetStartParametersForSetCustomEchoMask(module,
                        _carParkDiagnosticManagerViewModel.CustomMaskA0,
                        _carParkDiagnosticManagerViewModel.CustomMaskA1,
                        _carParkDiagnosticManagerViewModel.CustomMaskB0,
                        _carParkDiagnosticManagerViewModel.CustomMaskB1,
                        _carParkDiagnosticManagerViewModel.CustomMaskC0,
                        _carParkDiagnosticManagerViewModel.CustomMaskC1,
                        _carParkDiagnosticManagerViewModel.CustomMaskD0,
                        _carParkDiagnosticManagerViewModel.CustomMaskD1,
                        _carParkDiagnosticManagerViewModel.CustomMaskE0,
                        _carParkDiagnosticManagerViewModel.CustomMaskE1,
                        _carParkDiagnosticManagerViewModel.CustomMaskF0,
                        _carParkDiagnosticManagerViewModel.CustomMaskF1,
                        _carParkDiagnosticManagerViewModel.CustomMaskG0 * 4 / 100,
                        0,
                        _carParkDiagnosticManagerViewModel.CustomMaskHeight,
                        false);
                    TasksHolder.Instance.RemoteSmart.Start(task);
                }
            }
        }

        /// <summary>
        /// Current installation
        /// </summary>
        private Installation CurrInstallation => Installation.GetInstance();

        #endregion

    }
}
