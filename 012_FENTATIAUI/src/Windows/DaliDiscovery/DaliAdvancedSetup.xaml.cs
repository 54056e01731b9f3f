using FENTATIA.UI.Windows.DaliDiscovery.ViewModels;
using FENTATIA.UI.Windows.DaliDiscovery.UserActions;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Options;
using FENTATIA.Model.Extensions;
using FENTATIA.Localization;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.Localization.Keys;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Windows.DaliDiscovery
{
    public partial class DaliAdvancedSetup : DXWindow
    {
        /// <summary>
        /// This is set by actions that write addresses or send raw commands. It is read on confirm
        /// to tell the user that the configuration must be downloaded again.
        /// </summary>
        private bool IsNecessaryDownloadTheDaliConfiguration = false;

        private readonly DaliAdvancedSetupController _controller;
        private readonly ObservableCollection<VmDaliSignal> _vmDaliSignals;
        private readonly OptionDaliDimmerMapping _currentOption;

        private bool _isConfirmed;

        /// <summary>
        /// Ctor.
        /// </summary>
        public DaliAdvancedSetup()
        {
           
            InitializeComponent();
            LocalizeComponent();

            // The raw command tab is shown only in debug mode, so outside debug mode those scan
            // buttons cannot be reached.
            if (Installation.IsDebugMode == false)
            {
                tabControlCommandsAndHistory.Items.Remove(tiCommandOutput);
            }

        }

        /// <summary>
        /// DaliAdvancedSetup dialog for GSM changing
        /// </summary>
        /// <param name="vmDaliSignals">List of GSMs in DALI dimmer</param>
        /// <param name="currentOption">DALI dimmer object</param>
        public DaliAdvancedSetup(ObservableCollection<VmDaliSignal> vmDaliSignals, OptionDaliDimmerMapping currentOption) : this()
        {
            _vmDaliSignals = vmDaliSignals;
            _currentOption = currentOption;

            // The owner of the option must be an IModule, or the cast throws. Its network must
            // have a SubMaster for the subnet serial to be read.
            var mod = (IModule)_currentOption.Owner;
            var sin = mod.FormattedSin;
            var subnetSin = mod.GetNetwork().SubMaster.FormattedSin;

            // The controller receives the same signal collection that OnClosing later edits.
            // Changes made there are therefore seen by the caller.
            _controller = new DaliAdvancedSetupController(sin, subnetSin, vmDaliSignals);
            // This keeps the history list scrolled to the newest entry each time an entry is
            // added.
            _controller.MainViewModel.HistoryInformations.CollectionChanged += HistoryInformations_CollectionChanged;
            DataContext = _controller.MainViewModel;
        }

        /// <summary>
        /// Collection of history events has been changed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void HistoryInformations_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The ListView template puts a Border first, with the ScrollViewer inside it. The
            // count check skips scrolling until the template has been applied.
            if (VisualTreeHelper.GetChildrenCount(lstHistoryCommands) > 0)
            {
                var border = (Border)VisualTreeHelper.GetChild(lstHistoryCommands, 0);
                var scroll = (ScrollViewer)VisualTreeHelper.GetChild(border, 0);
                scroll.ScrollToBottom();
            }
        }

        /// <summary>
        /// Localize all component dynamic texts.
        /// </summary>
        private void LocalizeComponent()
        {
            btnExecute.Content = UILabels.Execute.Localize();
            colAddNumber.Header = UILabels.AddrNr.Localize();
            colAddConflict.Header = UILabels.Conflict.Localize();
            // This button uses the key value directly, without calling Localize().
            btnConfirm.Content = Keys.Application.CommonEntries.Button.Ok;
            colDeviceType.Header = UILabels.DeviceType.Localize();

            Title = UILabels.DaliAdvancedSetup.Localize();
            btnReadDevice.Content = UILabels.LoadDaliNetworkData.Localize();
            btnSwapShortAddresses.Content = UILabels.SwapAddresses.Localize();
            // This overwrites the Execute text assigned a few lines above, so only this later
            // assignment is shown.
            btnExecute.Content = UILabels.ExecuteDaliCommand.Localize();
            tiHistory.Header = UILabels.History.Localize();
            colAction.Header = UILabels.Action.Localize();
            colQuality.Header = UILabels.Quality.Localize();
            btnSolveAllConflicts.Content = UILabels.SoveAllConflicts.Localize();
            colIsActive.Header = UILabels.Active.Localize();
            colTemporaryName.Header = UILabels.TemporaryName.Localize();
            lblAssignAddressActive.Content = UILabels.AssignAddressToActive.Localize() + @":";
            btnStore.Content = UILabels.Store.Localize();
            btnSkip.Content = UILabels.Next.Localize();
            btnScanShortAddress.Content = UILabels.ScanShortAddress.Localize();
            btnScanConflicts.Content = UILabels.ScanShortAdressConflicts.Localize();
            btnRandomAddress.Content = UILabels.AssignRandomAddress.Localize();
            btnRandomAddressSelectNext.Content = UILabels.SelectNextRandomAddress.Localize(); ;
            btnRandomAddressDeleteCurrent.Content = UILabels.DeleteShortAddressOfSelectedRandomAddress.Localize();
            btnReadRamOutput.Content = UILabels.ReadRamOutput.Localize();
        }


        /// <summary>
        /// This resolves the shared Installation instance on each access.
        /// </summary>
        private Installation Installation => Installation.GetInstance();

        /// <summary>
        /// Execute Dali command
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BntExecute_OnClick(object sender, RoutedEventArgs e)
        {
            int arg1 = -1, arg2 = -1;
            // The command is sent only when both arguments parse as integers. No range check is
            // done here, and any failed parse leaves the bus untouched.
            if (int.TryParse(_controller.MainViewModel.ExecuteCmdArgument1, out arg1) && int.TryParse(_controller.MainViewModel.ExecuteCmdArgument2, out arg2))
            {
                _controller.ExecueDaliCommand(arg1, arg2);
                IsNecessaryDownloadTheDaliConfiguration = true;
            }
        }

        /// <summary>
        /// Release resources
        /// </summary>
        /// <param name="e">Parameters</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Addresses are mapped onto signals only when the dialog was closed through the
            // confirm button. Any other close leaves the signals as they were.
            if (_isConfirmed == true)
            {
                this.Dispatcher.InvokeIfRequired(() =>
                                          {
                                              // Each of the 64 DALI short addresses, 0..63, is
                                              // checked against the dimmer's signals. A configured
                                              // address with no signal takes a free signal, and a
                                              // signal whose address is no longer configured is
                                              // released.
                                              for (int dIndx = 0; dIndx < 64; dIndx++)
                                              {
                                                  // Free signals are those with BallastId -1, ordered
                                                  // by Uid. The list is rebuilt on every pass, so a
                                                  // signal given an address in an earlier pass has
                                                  // left the free set. Because of this, the Remove
                                                  // below does not carry over between passes.
                                                  var memVmDalis = _vmDaliSignals.Where(s => s.BallastId == -1).OrderBy(s => s.Uid).ToList();
                                                  // SingleOrDefault throws if two signals share the
                                                  // same BallastId. The same applies if two configured
                                                  // devices share a short address on the next line.
                                                  var dimmerSignal = _vmDaliSignals.SingleOrDefault(s => s.BallastId == dIndx);
                                                  var itemVm = _controller.MainViewModel.ConfiguredDevices.SingleOrDefault(d => d.ShortAddress == dIndx);

                                                  // If not exist but configured, create
                                                  if (dimmerSignal == null && itemVm != null)
                                                  {
                                                      // At least one free signal is required here.
                                                      // Otherwise indexing the empty list throws inside
                                                      // the dispatcher call.
                                                      var memVmDali = memVmDalis[0];
                                                      memVmDali.BallastId = itemVm.ShortAddress;
                                                      memVmDali.IsVisible = true;

                                                      memVmDalis.Remove(memVmDali);  // Remve item from memory list, it was executed
                                                  }
                                                    // If in already exist bud not configured, remove
                                                  else if (dimmerSignal != null && itemVm == null)
                                                  {
                                                      // The signal is returned to the free pool by setting
                                                      // BallastId to -1 and hiding it. This lets a later
                                                      // address reuse it.
                                                      dimmerSignal.BallastId = -1;
                                                      dimmerSignal.IsVisible = false;
                                                  }
                                              }

                                              // The flag is cleared so that a second close does
                                              // not run the mapping again.
                                              _isConfirmed = false;
                                          }, DispatcherPriority.Normal);
            }

            // Delete Tested random address if it exist
            _controller.DeleteSelectedRandom();

            // The thread blocks for one second between deleting the tested random address and
            // releasing the controller.
            System.Threading.Thread.Sleep(1000);
            // The controller is released only after the random-address cleanup above has been
            // sent.
            _controller.Release();
            base.OnClosing(e);
        }

        /// <summary>
        /// Confirm dialog
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BntConfirm_OnClick(object sender, RoutedEventArgs e)
        {
            // This must be set before Close(), because OnClosing reads it to decide whether to map
            // addresses.
            _isConfirmed = true;
            // The download notice appears only after an action that changed addresses on the bus.
            // On, Off, Test, scans and Next do not set this flag.
            if (IsNecessaryDownloadTheDaliConfiguration)
            {
                ConfigurationModel.DialogHelper.ShowDialogInfo((string)Keys.Dali.UserMessages.Infos.DaliAddressChangedDownloadRequired, DialogChoices.Ok);
            }
            Close();
        }

        /// <summary>
        /// Turn on selected random address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnOn_Click(object sender, RoutedEventArgs e)
        {
            _controller.TurnOnSelecteRandom();
        }

        /// <summary>
        /// Turn off selected random address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnOff_Click(object sender, RoutedEventArgs e)
        {
            _controller.TurnOffSelecteRandom();
        }

        /// <summary>
        /// Solve all resolvable conflict addresses
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnSolveAllConflicts_Click(object sender, RoutedEventArgs e)
        {
            _controller.SolveAllConflicts();
            IsNecessaryDownloadTheDaliConfiguration = true;
        }

        /// <summary>
        /// Store selected mode address to short address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnStore_Click(object sender, RoutedEventArgs e)
        {
            int shortAddress = -1;
            // Text that does not parse is ignored. A parsed value is passed on without a range
            // check.
            if (int.TryParse(txtShortAddressToAssign.Text, out shortAddress))
            {
                _controller.SaveSelectedRandomToShortAddress(shortAddress);
                IsNecessaryDownloadTheDaliConfiguration = true;
            }
        }

        /// <summary>
        /// Select next random address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnSkip_Click(object sender, RoutedEventArgs e)
        {
            _controller.SelectNextRandom();
        }

        /// <summary>
        /// Execute advanced setup
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BtnReadDevice_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.StartAdvancedSetup();
        }

        /// <summary>
        /// Reset one short address (or all addresses if in conflict)
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnResetShortAddress_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            if (button.Tag == null) return;

            // Both lists are taken from ConfiguredDevices at the moment of the click. A later
            // rescan does not update them.
            var inConflict = _controller.MainViewModel.ConfiguredDevices.Where(s => s.IsInConflict)
                .Select(s => s.ShortAddress).ToList();
            var notInConflict = _controller.MainViewModel.ConfiguredDevices.Where(s => s.IsInConflict == false)
                .Select(s => s.ShortAddress).ToList();
            int shortAddres = Convert.ToInt32(button.Tag);
            // When any device is in conflict, the clicked address is resolved using the list of
            // addresses not in conflict. A plain reset is done only when no conflict exists at
            // all.
            if (inConflict.Count > 0)
            {
                _controller.ResolveShortAddressDaliConflict(shortAddres, notInConflict);

            }
            else
            {
                _controller.ResetShortAddress(Convert.ToInt32(button.Tag));
            }
            IsNecessaryDownloadTheDaliConfiguration = true;
            
        }

        /// <summary>
        /// Test (toggle) one short address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnTestShortAddress_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            if (button.Tag == null) return;

            int shortAddres = Convert.ToInt32(button.Tag);
            _controller.TestShortAddress(shortAddres);
        }

        /// <summary>
        /// Swap two short addresses
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnSwapShortAddresses_Click(object sender, RoutedEventArgs e)
        {
            int shortAddress1 = -1, shortAddress2 = -1;
            // The swap happens only when both addresses parse. Otherwise nothing is sent and the
            // download flag stays unchanged.
            if (int.TryParse(_controller.MainViewModel.SwapShortAddressSource, out shortAddress1) && int.TryParse(_controller.MainViewModel.SwapShortAddressDestination, out shortAddress2))
            {
                _controller.SwapShortAddress(shortAddress1, shortAddress2);
                IsNecessaryDownloadTheDaliConfiguration = true;
            }
        }

        /// <summary>
        /// Execute scan for short address conflicts
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BtnScanShortAddressConflicts_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.ExecuteUserAction(new DaliUserCommand(_controller.Sin, _controller.SubnetSinAddress, "FindConflicts"));
        }

        /// <summary>
        /// Execute scan for short address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BtnScanShortAddress_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.ExecuteUserAction(new DaliUserCommand(_controller.Sin, _controller.SubnetSinAddress, "ScanShortAddresses"));
        }

        /// <summary>
        /// Execute scan for random address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BtnScanRandomAddress_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.ExecuteUserAction(new DaliUserCommand(_controller.Sin, _controller.SubnetSinAddress, "ScanRandomAddress"));
        }

        /// <summary>
        /// Read RAM output
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BtnReadRamOutput_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.ExecuteUserAction(new DaliUserCommand(_controller.Sin, _controller.SubnetSinAddress, "ReadRamOutput"));
        }

        /// <summary>
        /// Select next random address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnRandomAddressSelectNext_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.ExecuteUserAction(new DaliUserCommand(_controller.Sin, _controller.SubnetSinAddress, "RandomAddressSelectNext"));
        }

        /// <summary>
        /// Delete short address of selected random address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnRandomAddressDeleteCurrent_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.ExecuteUserAction(new DaliUserCommand(_controller.Sin, _controller.SubnetSinAddress, "RandomAddressDeleteCurrentShort"));
        }

        /// <summary>
        /// Reset histoty events
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void BntResetHistory_OnClick(object sender, RoutedEventArgs e)
        {
            _controller.ClearHistory();
        }

        /// <summary>
        /// Turn on one address (only one address will be ON)
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnTurnOnShortAddress_Click(object sender, RoutedEventArgs e)
        {

            var button = sender as Button;
            if (button == null) return;
            if (button.Tag == null) return;


            // Shift the address left one bit and set bit 0 to form the DALI short-address byte.
            // Address 5 gives (5 << 1) = 10, then 10 | 1 = 11 (0x0B). Addresses 0..63 become the
            // odd values 1..127, and the 0xFF mask keeps the result within one byte.
            int shortAddress = (Convert.ToInt32(button.Tag) << 1) & 0xFF; // Shift for single turn ON
            shortAddress |= 1;   // Set short address bit
            // The second argument is the command that runs at that address. Here 5 switches the
            // device on, and it goes only to this one address.
            _controller.ExecueDaliCommand(shortAddress, 5);   // 5 - ON command

            
        }

        /// <summary>
        /// Turn Off one address
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments</param>
        private void btnTurnOffShortAddress_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            if (button == null) return;
            if (button.Tag == null) return;

            // This builds the same address byte as the On button. Address 5 becomes 0x0B, and the
            // command 0 turns it off.
            int shortAddress = (Convert.ToInt32(button.Tag) << 1) & 0xFF; // Shift for single address
            shortAddress |= 1;   // Set short address bit
            _controller.ExecueDaliCommand(shortAddress, 0);   // 0 - OFF command
        }
    }


    class DaliAdvancedSetupComboItem
    {
        public DaliAdvancedSetupComboItem()
        {

        }
    }
}
