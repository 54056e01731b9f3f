/*
 * Runs a DALI ballast discovery dialog. It builds one hidden grid row per signal, sends start and
 * stop setup commands to the module that owns the option, and turns setup notifications from the
 * shared communication manager into a progress bar, a found-count label and ballast-to-signal
 * mappings. The chosen setup option decides which rows are shown and prefilled, both when the
 * window opens and when setup terminates. Three dispatcher timers share the work: one advances the
 * bar each second, one guards single on/off commands and one guards the stop command. A close flag
 * keeps the window open while setup runs, and confirming writes the mappings back into the signal
 * view models unless a signal is picked by more than one ballast.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using FENTATIA.IO;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Options;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Options;
using Application = FENTATIA.Localization.Keys.Application;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    public partial class DaliDiscoveryWindow : DXWindow
    {

        #region Private variables

        /// <summary>
        /// Grid rows, one per signal, with BallastId equal to the row's index (0..Count-1). Only
        /// rows with IsVisible set pass the grid filter.
        /// </summary>
        private readonly ObservableCollection<VmDaliFoundDevice> _vmDaliFoundDevices;
        /// <summary>
        /// Signal view models passed in by the caller. btnConfirm_Click writes BallastId and
        /// IsVisible back into these same objects.
        /// </summary>
        private readonly ObservableCollection<VmDaliSignal> _vmDaliSignals;
        private readonly OptionDaliDimmerMapping _currentOption;
        /// <summary>
        /// Progress timer: each one-second tick adds 1 to the bar while setup runs.
        /// </summary>
        private readonly DispatcherTimer _dispatcherTimer;
        /// <summary>
        /// 20-second guard started by the stop button. A Terminated notification stops it; if none
        /// arrives, its tick reports a timeout and re-enables the controls.
        /// </summary>
        private readonly DispatcherTimer _timeoutTimerStopper;
        /// <summary>
        /// 2-second guard started by a single-ballast on/off click. A Notify_ExecuteDaliAction
        /// notification stops it.
        /// </summary>
        private readonly DispatcherTimer _timeoutTimer;
        /// <summary>
        /// Bar maximum in one-second ticks, so 240 ticks fill the bar. Dividing the value by 2.4
        /// gives the percentage, e.g. 120 gives 50 %.
        /// </summary>
        private const int FullBar = 240;
        /// <summary>
        /// Last non-null focused grid row; slider_Click toggles this ballast.
        /// </summary>
        private VmDaliFoundDevice _currentSelectedRow;
        /// <summary>
        /// Read by the Closing handler. It is false from an Initializing notification until
        /// Terminated, an error notification or a timeout tick.
        /// </summary>
        private bool _userCanClose = true;

        /// <summary>
        /// Setup mode chosen before the window opens. It decides the prefill at construction, the
        /// command sent on load and on start, and the mapping applied on Terminated.
        /// </summary>
        private readonly DaliDiscoveryOptionWindow.DaliDiscoveryOptions _userDaliSetupOption;


        #endregion

        public DaliDiscoveryWindow(ObservableCollection<VmDaliSignal> vmDaliSignals, OptionDaliDimmerMapping currentOption, DaliDiscoveryOptionWindow.DaliDiscoveryOptions setupOption)
        {
            _userDaliSetupOption = setupOption;
            // Controls exist only after InitializeComponent, so localizing has to follow it.
            InitializeComponent();
            LocalizeComponent();

            _vmDaliFoundDevices = new ObservableCollection<VmDaliFoundDevice>();
            _vmDaliSignals = vmDaliSignals;
            _currentOption = currentOption;

            Dispatcher.InvokeIfRequired(() =>
            {
                // Each row's BallastId is its index, so row i pairs with signal i in FullSetup.
                // Rows start hidden with no selection.
                for (int i = 0; i < _vmDaliSignals.Count; i++)
                {

                    var daliDevice = new VmDaliFoundDevice
                    {
                        IsBallastOn = false,
                        BallastId = i,
                        IsVisible = false,
                        VmSignalCombo = _vmDaliSignals,
                        SelectedDaliSignal = null
                    };

                    _vmDaliFoundDevices.Add(daliDevice);
                }
            });

            Dispatcher.InvokeIfRequired(() =>
            {

                // Only these two modes show existing mappings at open; FullSetup starts with every
                // row hidden. SingleOrDefault throws if two signals share a BallastId, and a row
                // finds no signal when no signal's BallastId equals its index.
                if (_userDaliSetupOption == DaliDiscoveryOptionWindow.DaliDiscoveryOptions.KeepCurrent || _userDaliSetupOption == DaliDiscoveryOptionWindow.DaliDiscoveryOptions.IncrementalSetup)
                {
                    foreach (var daliDevice in _vmDaliFoundDevices)
                    {
                        var daliSignalMapping = _vmDaliSignals.SingleOrDefault(s => s.BallastId == daliDevice.BallastId);

                        if (daliSignalMapping == null)
                            continue;

                        daliDevice.IsVisible = true;
                        daliDevice.SelectedDaliSignal = daliSignalMapping;
                    }
                }
            });

            gridBallastList.ItemsSource = _vmDaliFoundDevices;

            SetGridFilter();

            progressBar.Value = 0;
            progressBar.Minimum = 0;
            progressBar.Maximum = FullBar;
            progressBar.Content = "0 %";

            _dispatcherTimer = new DispatcherTimer();
            _dispatcherTimer.Tick += _dispatcherTimer_Tick;
            _dispatcherTimer.Interval = new TimeSpan(0, 0, 1);

            _timeoutTimer = new DispatcherTimer();
            _timeoutTimer.Tick += _timeoutTimer_Tick;
            _timeoutTimer.Interval = new TimeSpan(0, 0, 2);

            _timeoutTimerStopper = new DispatcherTimer();
            _timeoutTimerStopper.Tick += _timeoutTimerStopper_Tick;
            _timeoutTimerStopper.Interval = new TimeSpan(0, 0, 20);

            // Subscribes on the shared manager. The Closing handler removes this handler only when
            // closing is allowed, so a cancelled close leaves it attached.
            Communication.CommunicationChanged += OnCommunicationChanged;
            Loaded += DaliDiscoveryWindow_Loaded;
            Closing += DaliDiscoveryWindow_Closing;
        }

        /// <summary>
        /// Handles the Closing event of the DaliDiscoveryWindow control.
        /// </summary>
        private void DaliDiscoveryWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the window open, and none of the detaching below happens in that
            // case.
            if (_userCanClose == false)
            {
                e.Cancel = true;
                return;
            }

            // Detaching the handlers stops further notifications and ticks from reaching this
            // window. The timers themselves are not stopped here.
            Communication.CommunicationChanged -= OnCommunicationChanged;
            _timeoutTimerStopper.Tick -= _timeoutTimerStopper_Tick;
            _dispatcherTimer.Tick -= _dispatcherTimer_Tick;
            _timeoutTimer.Tick -= _timeoutTimer_Tick;
        }

        #region Properties

        /// <summary>
        /// Gets the module option owner.
        /// </summary>
        /// <value>The module option owner.</value>
        private Model.Interfaces.IModule ModuleOptionOwner
        {
            get
            {
                // Returns the owner only when it is an IModule, else null.
                if (_currentOption != null && _currentOption.Owner != null && _currentOption.Owner is Model.Interfaces.IModule)
                {
                    return _currentOption.Owner as Model.Interfaces.IModule;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the communication.
        /// </summary>
        /// <value>The communication.</value>
        private Model.Installation.InstallationCommunicationManager Communication
        {
            // Resolved on every access, so subscribing and unsubscribing both use whatever
            // instance GetInstance returns at that moment.
            get { return Model.Installation.InstallationCommunicationManager.GetInstance(); }
        }

        /// <summary>
        /// Gets the configuration model.
        /// </summary>
        /// <value>The configuration model.</value>
        private Model.Configurations.ConfigurationModel ConfigurationModel
        {
            get { return Model.Configurations.ConfigurationModel.Instance; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Handles the tick event of the _timeoutTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _timeoutTimer_Tick(object sender, EventArgs e)
        {
            // Stops itself so the timeout is reported once, then restores the label, the controls
            // and the close flag.
            _timeoutTimer.IsEnabled = false;
            _timeoutTimer.Stop();

            UpdateFoundLabel(UILabels.CommandTimedOut.Localize());
            SetUserInterfaceEnable(true);
            _userCanClose = true;
        }


        /// <summary>
        /// Handles the tick event of the _timeoutTimerStopper control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _timeoutTimerStopper_Tick(object sender, EventArgs e)
        {
            // Runs only when no Terminated notification arrived within 20 seconds of the stop
            // click. It restores the controls that btnStopDiscovery_Click disabled.
            _timeoutTimerStopper.IsEnabled = false;
            _timeoutTimerStopper.Stop();

            UpdateFoundLabel(UILabels.CommandTimedOut.Localize());
            SetUserInterfaceEnable(true);
            _userCanClose = true;
        }

        /// <summary>
        /// Handles the CommunicationChanged event of the communication manager.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommunicationManagerEventArgs"/> instance containing the event data.</param>
        private void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // All handling goes through the dispatcher helper because it changes controls and
            // timers.
            Dispatcher.InvokeIfRequired(() =>
            {
               
                // Any error ends the run: closing is allowed again, the bar jumps to full (240
                // shows 100 %) and the start layout returns. The two guard timers are left as they
                // are.
                if (e.HasErrors)
                {
                    _userCanClose = true;
                    UpdateFoundLabel(UILabels.Error.Localize());
                    _dispatcherTimer.Stop();
                    SetProgressbarTo(240);
                    SwitchToStart();
                }
                else if (e.Command is Notify_ExecuteDaliActionSetup)
                {
                    // The setup notification type is tested before Notify_ExecuteDaliAction, so a
                    // notification that matched both tests would take this branch.
                    var daliResponse = e.Command as Notify_ExecuteDaliActionSetup;
                    switch (daliResponse.DaliSetupState)
                    {
                        case Notify_ExecuteDaliActionSetup.DaliSetupStates.Initializing:
                            // From Initializing until Terminated the window refuses to close.
                            _userCanClose = false;
                            // Mirrors SendStartSetupCmd: a count of 0, the progress timer running
                            // from 0 and the stop button shown.
                            UpdateFoundLabel("0 " + UILabels.DALIDevicesFound.Localize());
                            _dispatcherTimer.Start();
                            SetProgressbarTo(0);
                            SwitchToStop();
                            break;
                        case Notify_ExecuteDaliActionSetup.DaliSetupStates.Running:
                            // Only the label changes while setup runs. The bar keeps advancing
                            // from the one-second timer, not from this count.
                            UpdateFoundLabel(string.Format("{0} " + UILabels.DALIDevicesFound.Localize(), daliResponse.NumberOfConnectedBallast));
                            break;
                        case Notify_ExecuteDaliActionSetup.DaliSetupStates.Terminated:
                            _userCanClose = true;
                            // An error code is put in front of the count, joined by " - ". The
                            // mapping below runs either way.
                            if (daliResponse.DaliErrorCode == Notify_ExecuteDaliAction.DaliErrorCodes.None)
                            {
                                UpdateFoundLabel(string.Format("{0} " + UILabels.DALIDevicesFound.Localize(), daliResponse.NumberOfConnectedBallast));
                            }
                            else
                            {
                                UpdateFoundLabel(daliResponse.DaliErrorCode.Localize() + " - " + string.Format("{0} " + UILabels.DALIDevicesFound.Localize(), daliResponse.NumberOfConnectedBallast));
                            }
                            // Stopping the stopper here means a stop request answered within 20
                            // seconds never shows the timeout message.
                            _dispatcherTimer.Stop();
                            _timeoutTimerStopper.Stop();

                            // SwitchToStart re-enables the buttons and grid that
                            // btnStopDiscovery_Click disabled.
                            SetProgressbarTo(240);
                            SwitchToStart();

                            switch (_userDaliSetupOption)
                            {
                                // KeepCurrent leaves the rows shown at open unchanged.
                                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.KeepCurrent:
                                    break;
                                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.FullSetup:

                                    // In FullSetup mode, ballast i is mapped to signal i. Every
                                    // ballast 0..N-1 needs an existing row; ballasts beyond the
                                    // signal count have no row and are not mapped.
                                    ResetDaliMappings();
                                    // Example: 5 signals and 7 ballasts map ballasts 0 to 4.
                                    // Ballast 5 has no row, so the loop breaks there.
                                    for (int i = 0; i < daliResponse.NumberOfConnectedBallast; i++)
                                    {
                                        var foundDevice = _vmDaliFoundDevices.SingleOrDefault(d => d.BallastId == i);
                                        if (foundDevice == null)
                                            break;

                                        foundDevice.IsVisible = true;
                                        foundDevice.SelectedDaliSignal = _vmDaliSignals[i];
                                    }
                                    break;
                                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.IncrementalSetup:
                                    // In IncrementalSetup mode, ballasts already mapped keep their
                                    // signals. New ids start after the mapped count and take the
                                    // unmapped signals (BallastId -1) in Uid order. Example: 3
                                    // mapped and 5 found gives ballasts 3 and 4 the first two
                                    // unmapped signals. Ballasts beyond the unmapped signals are
                                    // not mapped.
                                    var oldDaliFoundDevicesCount = _vmDaliSignals.Where(vm => vm.BallastId != -1).Count();
                                    // The signal list still holds the BallastIds from before this
                                    // run, because only btnConfirm_Click changes them.
                                    var daliSingalModelnotConnect = _vmDaliSignals.Where(vm => vm.BallastId == -1).OrderBy(vm => vm.Uid).ToList();

                                    for (int i = oldDaliFoundDevicesCount; i < daliResponse.NumberOfConnectedBallast; i++)
                                    {
                                        var foundDevice = _vmDaliFoundDevices.SingleOrDefault(d => d.BallastId == i);
                                        // Stops at the first id without a row or once the unmapped
                                        // signals are used up, which keeps the list index below in
                                        // range.
                                        if (foundDevice == null || i - oldDaliFoundDevicesCount >= daliSingalModelnotConnect.Count)
                                            break;

                                        foundDevice.IsVisible = true;
                                        foundDevice.SelectedDaliSignal = daliSingalModelnotConnect[i - oldDaliFoundDevicesCount];
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            // Any setup state other than Initializing, Running or Terminated is treated as
                            // unexpected.
                            throw new ArgumentOutOfRangeException();
                    }
                }
                else if (e.Command is Notify_ExecuteDaliAction)
                {
                    
                    // Re-enables the controls disabled by the on/off handlers and cancels the
                    // 2-second guard.
                    SetUserInterfaceEnable(true);
                    _timeoutTimer.Stop();
                }

                
            });
        }

        /// <summary>
        /// Handles the Tick event of the dispatcherTimer control.
        /// </summary>
        private void _dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // A negative argument makes SetProgressbarTo add one to the current value instead of
            // setting it.
            SetProgressbarTo(-1);
        }

        /// <summary>
        /// Handles the Loaded event of the DaliDiscoveryWindow control.
        /// </summary>
        private void DaliDiscoveryWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Both casts require the option owner to be an IModule. The FormattedSin of the module
            // and of its network's SubMaster are passed to every command built here.
            var sin = ((Model.Interfaces.IModule)_currentOption.Owner).FormattedSin;
            var subnetSinAddress = ((Model.Interfaces.IModule)_currentOption.Owner).GetNetwork().SubMaster.FormattedSin;
            // Setup starts as soon as the window loads, except in KeepCurrent, which only shows
            // the existing mappings and the start button.
            switch (_userDaliSetupOption)
            {
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.KeepCurrent:
                    SwitchToStart();
                    break;
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.FullSetup:
                    SendStartSetupCmd(sin, subnetSinAddress);
                    break;
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.IncrementalSetup:
                    SendStartSetupCmd(sin, subnetSinAddress, false);
                    break;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the user interface enable.
        /// </summary>
        /// <param name="enableStatus">if set to <c>true</c> [enable status].</param>
        private void SetUserInterfaceEnable(Boolean enableStatus)
        {
            // Turns every action control on or off together, including both the start and stop
            // buttons, while waiting for a command answer.
            Dispatcher.InvokeIfRequired(() =>
            {
                btnConfirm.IsEnabled = enableStatus;
                btnStartDiscovery.IsEnabled = enableStatus;
                btnStopDiscovery.IsEnabled = enableStatus;
                btnSwichAllOff.IsEnabled = enableStatus;
                btnSwichAllOn.IsEnabled = enableStatus;
                gridBallastList.IsEnabled = enableStatus;
            });
        }

        /// <summary>
        /// Switches to stop.
        /// </summary>
        private void SwitchToStop()
        {
            // Running layout: only the stop button is usable, so mappings and switching cannot
            // change during discovery.
            Dispatcher.InvokeIfRequired(() =>
            {
                btnStartDiscovery.IsEnabled = false;
                btnStartDiscovery.Visibility = Visibility.Collapsed;
                btnStopDiscovery.IsEnabled = true;
                btnStopDiscovery.Visibility = Visibility.Visible;
                btnConfirm.IsEnabled = false;
                btnSwichAllOff.IsEnabled = false;
                btnSwichAllOn.IsEnabled = false;
                gridBallastList.IsEnabled = false;
            });
        }

        /// <summary>
        /// Switches to start.
        /// </summary>
        private void SwitchToStart()
        {
            // Idle layout: start is shown, stop is hidden, and everything else is usable.
            Dispatcher.InvokeIfRequired(() =>
            {
                btnStartDiscovery.IsEnabled = true;
                btnStartDiscovery.Visibility = Visibility.Visible;
                btnStopDiscovery.IsEnabled = false;
                btnStopDiscovery.Visibility = Visibility.Collapsed;
                btnConfirm.IsEnabled = true;
                btnSwichAllOff.IsEnabled = true;
                btnSwichAllOn.IsEnabled = true;
                gridBallastList.IsEnabled = true;
            });
        }

        /// <summary>
        /// Localizes the component.
        /// </summary>
        private void LocalizeComponent()
        {
            // The column header is assigned twice; the later AssignedOrderToTheDaliDevices text is
            // the one that remains.
            colMapBallastTo.Header = UILabels.MapBallastTo.Localize();
            Title = UILabels.DaliDiscovery.Localize();
            btnStartDiscovery.Content = Keys.Windows.Dali.CommonEntries.Actions.StartDiscovery;
            btnStopDiscovery.Content = Keys.Windows.Dali.CommonEntries.Actions.StopDiscovery;
            btnConfirm.Content = Application.CommonEntries.Button.Ok;
            colMapBallastTo.Header = UILabels.AssignedOrderToTheDaliDevices.Localize();
            btnSwichAllOn.Content = UILabels.SwitchAllOn.Localize();
            btnSwichAllOff.Content = UILabels.SwitchAllOff.Localize();
        }

        /// <summary>
        /// Sets the progressbar to.
        /// </summary>
        /// <param name="secs">The secs.</param>
        private void SetProgressbarTo(int secs)
        {
            // Non-negative values set the bar outright, and FullBar fills it; negative values step
            // it by one. The percent is value / 2.4 truncated and capped at 100, e.g. 100 gives 41
            // %.
            if (secs >= 0)
            {
                progressBar.Dispatcher.InvokeIfRequired(() =>
                {
                    progressBar.Value = secs;
                    var percent = (int)(progressBar.Value / 2.4);
                    if (percent > 100)
                        percent = 100;
                    progressBar.Content = percent.ToString() + " %";
                });
            }
            else
            {
                progressBar.Dispatcher.InvokeIfRequired(() =>
                {
                    progressBar.Value = progressBar.Value + 1;
                    var percent = (int)(progressBar.Value / 2.4);
                    if (percent > 100)
                        percent = 100;
                    progressBar.Content = percent.ToString() + " %";
                });
            }
        }

        /// <summary>
        /// Updates the found label.
        /// </summary>
        /// <param name="txt">The text.</param>
        private void UpdateFoundLabel(String txt)
        {
            lblDeviceFounds.Dispatcher.InvokeIfRequired(() =>
            {
                lblDeviceFounds.Content = txt;
            });
        }

        /// <summary>
        /// Sets the grid filter.
        /// </summary>
        private void SetGridFilter()
        {
            // DevExpress criteria IsVisible == true: the grid shows only rows marked visible, so
            // hiding a row removes its mapping from view.
            var filter = new BinaryOperator("IsVisible", true, BinaryOperatorType.Equal);
            gridBallastList.FilterCriteria = filter;
        }

        /// <summary>
        /// Resets the dali mappings.
        /// </summary>
        private void ResetDaliMappings()
        {
            // Clears the selection and hides each row. The signal view models stay untouched until
            // confirm.
            foreach (var daliDevice in _vmDaliFoundDevices)
            {
                daliDevice.SelectedDaliSignal = null;
                daliDevice.IsVisible = false;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnStartDiscovery control.
        /// </summary>
        private void btnStartDiscovery_Click(object sender, RoutedEventArgs e)
        {
            // KeepCurrent sends nothing here. FullSetup clears the rows first so earlier results
            // disappear at once; IncrementalSetup keeps the shown rows, which the Terminated
            // handler then extends.
            var sin = ((Model.Interfaces.IModule)_currentOption.Owner).FormattedSin;
            var subnetSinAddress = ((Model.Interfaces.IModule)_currentOption.Owner).GetNetwork().SubMaster.FormattedSin;
            switch (_userDaliSetupOption)
            {
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.KeepCurrent:
                    break;
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.FullSetup:
                    ResetDaliMappings();
                    SendStartSetupCmd(sin, subnetSinAddress);
                    break;
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.IncrementalSetup:
                    SendStartSetupCmd(sin, subnetSinAddress, false);
                    break;
            }

        }


        /// <summary>
        /// Handles the Click event of the btnStopDiscovery control.
        /// </summary>
        private void btnStopDiscovery_Click(object sender, RoutedEventArgs e)
        {
            // The rows are cleared before the stop command, whatever the setup mode.
            UpdateFoundLabel(UILabels.DaliSetupStopped.Localize());
            ResetDaliMappings();

            var sin = ((Model.Interfaces.IModule)_currentOption.Owner).FormattedSin;
            var subnetSinAddress = ((Model.Interfaces.IModule)_currentOption.Owner).GetNetwork().SubMaster.FormattedSin;

            // SendStoptSetupCmd already switches to the start layout.
            // SetUserInterfaceEnable(false) then disables every control until Terminated or the
            // 20-second stopper brings them back.
            SendStoptSetupCmd(sin, subnetSinAddress);

            SwitchToStart();
            SetUserInterfaceEnable(false);
            _timeoutTimerStopper.Start();
        }

        /// <summary>
        /// Handles the Click event of the btnConfirm control.
        /// </summary>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {

            // Groups the visible rows that have a selection by signal Uid. A group of more than
            // one row means several ballasts share a signal.
            var distinctVmSignals = _vmDaliFoundDevices
                .Where(p => p.IsVisible && p.SelectedDaliSignal != null)
                            .GroupBy(p => p.SelectedDaliSignal.Uid)
                            .Select(g => new { SignalMappedKey = g.Key, Associations = g.ToList() })
                            .ToList();
            bool userDeviceMissSelect = false;
            string mappedSignals = "\r\n";
            foreach (var item in distinctVmSignals)
            {
                // Ends true only if some group has more than one row, because the loop breaks on
                // the first such group.
                userDeviceMissSelect = item.Associations.Count() > 1 ? true : false;
                if (userDeviceMissSelect)
                    break;
            }

            if (userDeviceMissSelect)
            {
                foreach (var item in distinctVmSignals)
                {
                    if (item.Associations.Count() > 1)
                    {
                        foreach (var ass in item.Associations)
                        {
                            // Lists each conflicting row. For example, ballasts 0 and 2 both on
                            // signal "A" add the lines "0 : A" and "2 : A".
                            mappedSignals += ass.BallastId.ToString() + " : " +ass.SelectedDaliSignal.Name + "\r\n";
                        } 
                         
                    }
                }


                ConfigurationModel.Dialog.ShowDialogError(Dali.UserMessages.Errors.MoreThanADeviceMappedToTheSameSignal + mappedSignals, Model.Interfaces.DialogChoices.Ok);
                // On conflict nothing is written and the window stays open.
                return;
            }

            // Every signal is first hidden and set to BallastId -1, so signals that no row selects
            // end up unmapped.
            foreach (var daliSignal in _vmDaliSignals)
            {
                daliSignal.IsVisible = false;
                daliSignal.BallastId = -1;
            }


            // Each row with a selection, shown or not, writes its BallastId to the signal with the
            // same Uid. Selections are taken from the same signal list, so the lookup finds them.
            foreach (var foundDevice in _vmDaliFoundDevices)
            {
                if (foundDevice.SelectedDaliSignal != null)
                {
                    var daliSignal = _vmDaliSignals.SingleOrDefault(s => s.Uid == foundDevice.SelectedDaliSignal.Uid);
                    daliSignal.IsVisible = true;
                    daliSignal.BallastId = foundDevice.BallastId;
                }
            }
            // The result now lives in the signal objects passed to the constructor. The Closing
            // handler detaches the events.
            Close();
        }

        /// <summary>
        /// Handles the FocusedRowHandleChanged event of the viewBallastList control.
        /// </summary>
        private void viewBallastList_FocusedRowHandleChanged(object sender, DevExpress.Xpf.Grid.FocusedRowHandleChangedEventArgs e)
        {
            var row = gridBallastList.GetFocusedRow() as VmDaliFoundDevice;

            // With no focused row the previous one is kept, so the slider still acts on the last
            // focused ballast.
            if (row == null)
            {
                return;
            }

            _currentSelectedRow = row;
        }

        /// <summary>
        /// Handles the Click event of the slider control.
        /// </summary>
        private void slider_Click(object sender, RoutedEventArgs e)
        {
            if (_currentSelectedRow == null)
                return;

            // The row's state flips before sending, and the command follows the new state.
            _currentSelectedRow.IsBallastOn = !_currentSelectedRow.IsBallastOn;
            var iModule = _currentOption.Owner as Model.Interfaces.IModule;

            // Without an IModule owner no command goes out, yet the controls are still disabled
            // and only the 2-second timeout restores them.
            if (iModule != null)
            {
                if (_currentSelectedRow.IsBallastOn)
                {
                    Communication.SendCommand(CommunicationManagerFactory.GetCommand_DaliExecuteTurnOnBallast(iModule.FormattedSin, iModule.GetNetwork().SubMaster.FormattedSin, _currentSelectedRow.BallastId));
                }
                else
                {
                    Communication.SendCommand(CommunicationManagerFactory.GetCommand_DaliExecuteTurnOffBallast(iModule.FormattedSin, iModule.GetNetwork().SubMaster.FormattedSin, _currentSelectedRow.BallastId));
                }
            }

            SetUserInterfaceEnable(false);
            // A Notify_ExecuteDaliAction notification cancels this; otherwise its tick reports a
            // timeout.
            _timeoutTimer.Start();
        }

        /// <summary>
        /// Handles the Click event of the btnSwichAllOn control.
        /// </summary>
        private void btnSwichAllOn_Click(object sender, RoutedEventArgs e)
        {
            // Only shown rows change state.
            foreach (var device in _vmDaliFoundDevices)
            {
                if (device.IsVisible)
                {
                    device.IsBallastOn = true;
                }
            }

            var iModule = _currentOption.Owner as Model.Interfaces.IModule;

            if (iModule != null)
            {
                SetUserInterfaceEnable(false);
                // Passes -1 instead of one row's BallastId. No timeout is started, so the controls
                // stay disabled until a Notify_ExecuteDaliAction or error notification arrives.
                Communication.SendCommand(CommunicationManagerFactory.GetCommand_DaliExecuteTurnOnBallast(iModule.FormattedSin, iModule.GetNetwork().SubMaster.FormattedSin, -1));
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSwichAllOff control.
        /// </summary>
        private void btnSwichAllOff_Click(object sender, RoutedEventArgs e)
        {
            foreach (var device in _vmDaliFoundDevices)
            {
                if (device.IsVisible)
                {
                    device.IsBallastOn = false;
                }
            }

            var iModule = _currentOption.Owner as Model.Interfaces.IModule;

            if (iModule != null)
            {
                // Also passes -1. Here the command is sent before the controls are disabled, and
                // the same notifications re-enable them.
                Communication.SendCommand(CommunicationManagerFactory.GetCommand_DaliExecuteTurnOffBallast(iModule.FormattedSin, iModule.GetNetwork().SubMaster.FormattedSin, -1));

                SetUserInterfaceEnable(false);
            }
        }

        /// <summary>
        /// Sends the start setup CMD.
        /// </summary>
        /// <param name="sin">The sin.</param>
        /// <param name="subnetSinAddress">The subnet sin address.</param>
        private void SendStartSetupCmd(string sin, string subnetSinAddress, bool isFullSetup = true)
        {
            // The UI switches to the running layout before sending, so the bar starts from 0 even
            // before the Initializing notification.
            UpdateFoundLabel("0 " + UILabels.DALIDevicesFound.Localize());
            _dispatcherTimer.Start();
            SetProgressbarTo(0);

            SwitchToStop();

            // isFullSetup is true for FullSetup and false for IncrementalSetup.
            var cmd = CommunicationManagerFactory.GetCommand_DaliExecuteStartDaliSetup(sin, subnetSinAddress, isFullSetup);
            Communication.SendCommand(cmd);
        }

        /// <summary>
        /// Sends the stopt setup CMD.
        /// </summary>
        /// <param name="sin">The sin.</param>
        /// <param name="subnetSinAddress">The subnet sin address.</param>
        private void SendStoptSetupCmd(string sin, string subnetSinAddress)
        {
            // Sends first, then shows the stopped state: the progress timer halts and the bar
            // fills (FullBar shows 100 %).
            var cmd = CommunicationManagerFactory.GetCommand_DaliExecuteStopDaliSetup(sin, subnetSinAddress);
            Communication.SendCommand(cmd);

            UpdateFoundLabel(UILabels.DaliSetupStopped.Localize());
            _dispatcherTimer.Stop();
            SetProgressbarTo(FullBar);
            SwitchToStart();
        }
        #endregion

    }
}
