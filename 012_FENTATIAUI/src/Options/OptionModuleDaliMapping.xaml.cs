/*
 * Edits a module's DALI dimmer mapping option. It lists the module's DALI output signals as
 * VmDaliSignal rows in a grid. The user can rename rows, hide or show them, reset ballast numbers,
 * switch one ballast or all of them on and off through the installation communication manager, and
 * open discovery windows. BindOption stores the option, subscribes to module property changes,
 * communication notifications and a timeout timer, then builds the rows. Unbind removes those
 * subscriptions and, if the user agrees, writes the rows back onto the module's signals before
 * clearing everything. The grid shows only rows whose IsVisible is true, so a hidden row stays in
 * the collection and is still saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using NLog;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Windows.DaliDiscovery;
using FENTATIA.UI.Windows.Progress;
using CommonEntries = FENTATIA.Localization.Keys.Application.CommonEntries;

namespace FENTATIA.UI.Options
{
    public partial class OptionModuleDaliMapping : UserControl, IEditor
    {
        #region "public and protected members"

        /// <summary>
        /// The timer and the row collection are created once here and reused on every bind; event
        /// subscriptions are made in BindOption, not here.
        /// </summary>
        public OptionModuleDaliMapping()
        {
            InitializeComponent();
            _timeoutTimer = new DispatcherTimer();
            _vmDaliSignals = new ObservableCollection<VmDaliSignal>();
            LocalizeComponent();
        }
        #endregion

        #region "private and internal members"

        /// <summary>
        /// The same collection instance is the grid source and is handed to the discovery windows,
        /// so their changes to rows show up here and are saved on Unbind.
        /// </summary>
        private readonly ObservableCollection<VmDaliSignal> _vmDaliSignals;
        /// <summary>
        /// Guards single-ballast commands. slider_Click starts it, and a DALI action notification
        /// or an error stops it; if it ticks first, the user sees a timeout message and the
        /// controls are re-enabled.
        /// </summary>
        private readonly DispatcherTimer _timeoutTimer;
        private OptionDaliDimmerMapping _currentOption;
        /// <summary>
        /// Updated only by the grid focus handler and not cleared on Unbind. slider_Click and
        /// ckDeleteObject_Click do nothing while it is null.
        /// </summary>
        private VmDaliSignal _currentSelectedRow;
        /// <summary>
        /// Set to false while the delete and switch-all handlers run; slider_Click ignores clicks
        /// while it is false.
        /// </summary>
        private bool _acceptCommand = true;

        /// <summary>
        /// Null both when no option is bound and when the option's owner is not an IModule; most
        /// handlers check it before touching the module.
        /// </summary>
        private IModule ModuleOptionOwner => _currentOption?.Owner != null && _currentOption.Owner is IModule
            ? _currentOption.Owner as IModule
            : null;

        private static InstallationCommunicationManager Communication => InstallationCommunicationManager.GetInstance();
        internal Installation CurrentInstallation => Installation.GetInstance();

        private static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;


        #endregion

        #region IEditor interface

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Only OptionDaliDimmerMapping is accepted; any other object is logged and ignored, and
        /// the current binding stays unchanged.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is OptionDaliDimmerMapping optionDimModule)
            {
                BindOption(optionDimModule);
                return;
            }
            Logger.Warn("OptionDaliDimmerMapping: richiesto bind di elemento non di tipo opzione.");
        }

        /// <summary>
        /// If the owner is not a module, the option is stored but nothing is subscribed and the
        /// grid stays empty. Otherwise a tick handler is added on each bind, so Unbind must run
        /// before the next bind to keep one subscription.
        /// </summary>
        public void BindOption(OptionDaliDimmerMapping optionDimModule)
        {
            _currentOption = optionDimModule;
            if (ModuleOptionOwner == null) return;
            UpdateDaliBtnSetup();
            ModuleOptionOwner.PropertyChanged += OnModuleOptionOwnerPropertyChanged;
            _timeoutTimer.Tick += _timeoutTimer_Tick;
            // Two seconds between sending a single-ballast command and reporting a timeout.
            _timeoutTimer.Interval = new TimeSpan(0, 0, 2);
            Communication.CommunicationChanged += OnCommunicationChanged;
            ManageDaliObjects();
            // The grid and the DataContext share the collection, and the IsVisible filter is
            // applied once the rows exist.
            gridBallastList.ItemsSource = _vmDaliSignals;
            DataContext = _vmDaliSignals;
            SetGridFilter();
        }

        /// <summary>
        /// Saving must happen before the rows are cleared and _currentOption is set to null,
        /// because the save reads both through ModuleOptionOwner.
        /// </summary>
        public void Unbind()
        {
            if (ModuleOptionOwner != null)
            {
                ModuleOptionOwner.PropertyChanged -= OnModuleOptionOwnerPropertyChanged;
            }
            Communication.CommunicationChanged -= OnCommunicationChanged;
            _timeoutTimer.Tick -= _timeoutTimer_Tick;
            _timeoutTimer.Stop();
            SaveAllDataBefereUnbind();
            gridBallastList.ItemsSource = null;
            _currentOption = null;
            DataContext = null;
            _vmDaliSignals.Clear();
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Stops the timer so the message appears once, then gives the controls back to the user.
        /// </summary>
        private void _timeoutTimer_Tick(object sender, EventArgs e)
        {
            _timeoutTimer.IsEnabled = false;
            _timeoutTimer.Stop();
            ConfigurationModel.Dialog.ShowDialogInfo("Command timed out!");
            SetUserInterfaceEnable(true);
        }

        /// <summary>
        /// An error stops the timer but re-enables nothing by itself. Only a
        /// Notify_ExecuteDaliAction re-enables the controls, and setup notifications are ignored.
        /// </summary>
        private void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            if (e.HasErrors) _timeoutTimer.Stop();
            switch (e.Command)
            {
                case Notify_ExecuteDaliActionSetup _:
                    break;
                case Notify_ExecuteDaliAction _:
                    SetUserInterfaceEnable(true);
                    _timeoutTimer.Stop();
                    break;
            }
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.DelegateExternal;
        #endregion

        #region module event handling

        /// <summary>
        /// Any property whose upper-cased name contains "SIN" re-checks the buttons, for example
        /// SinHigh, SinLow, SinMed or FormattedSin.
        /// </summary>
        private void OnModuleOptionOwnerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.ToUpper().Contains("SIN")) UpdateDaliBtnSetup();
        }
        #endregion

        #region grid management

        /// <summary>
        /// Runs only when the user answers yes. Each row is matched to the module output signals
        /// with the same UId. Name and ballast number are always written. A hidden row hides the
        /// signal in the installation and detaches it from every function that consumes it.
        /// </summary>
        private void SaveAllDataBefereUnbind()
        {
            if (ModuleOptionOwner == null) return;

            //aggiorna il dizionario che dice quali sono i moduli che usano il signal
            FunctionSignalUseHelper.UpdateSerializzationDictionary();
            var localModule = ModuleOptionOwner;
            var response = ConfigurationModel.DialogHelper.ShowDialogInfo(FENTATIA.Localization.Keys.Dali.UserMessages.Infos.DaliV1ApplyModuleChangesToSignals, DialogChoices.YesNo);
            // A null answer (dialog closed) counts as no, and the module signals are left
            // unchanged.
            if (response == null || !response.Value) return;
            var pw = new ProgressWindow();
            pw.SetHeader(FENTATIA.Localization.Keys.Dali.UserMessages.Infos.DaliV1ProcessSignalsInfoHeader.Localize());
            pw.Show();
            // Each row adds 100 / count percent; for example 4 rows add 25 each and reach 100 on
            // the last one. With no rows the loop body never runs.
            var max = Convert.ToDouble(_vmDaliSignals.Count);
            var unit = 100 / max;
            var acc = 0d;
            pw.SetPercentage(acc);

            foreach (var sgnToUpdate in _vmDaliSignals)
            {
                acc += unit;
                pw.SetPercentage(acc);
                //update the single signal
                foreach (var signalToUpdate in localModule.ProvidedSignals[SignalDirections.Output].Where(a=>a.UId == sgnToUpdate.Uid).ToList())
                {
                    // A visible row only sets Visibility; hiding goes through the installation
                    // instead of setting the property directly.
                    if (sgnToUpdate.IsVisible)
                        signalToUpdate.Visibility = Visibilities.Visible;
                    else
                        CurrentInstallation.HideSignal(signalToUpdate);
                    signalToUpdate.Name = sgnToUpdate.Name;
                    DaliDimmerHelper.SetBallastNr(signalToUpdate, sgnToUpdate.BallastId);
                    // The consumer lookup uses the dictionary refreshed at the start of this
                    // method. Every FunctionItemSignal releases the signal before the function is
                    // updated in the installation.
                    if (!sgnToUpdate.IsVisible)
                    {
                        foreach (var function in FunctionSignalUseHelper.GetFunctionThatConsumeSignal(signalToUpdate))
                        {
                            foreach (var item in function.FunctionItems)
                            {
                                if (item.Value is FunctionItemSignal)
                                    ((FunctionItemSignal)item.Value).RemoveConsumedSignal(signalToUpdate);
                            }
                            
                            CurrentInstallation.Update(function);
                        }
                    }
                }
            }
            pw.Close();
            pw = null;
        }

        /// <summary>
        /// The filter works on the row's IsVisible property, so it is reapplied after a delete to
        /// refresh which rows are shown.
        /// </summary>
        private void SetGridFilter()
        {
            var opGroup = new BinaryOperator("IsVisible", true, BinaryOperatorType.Equal);
            gridBallastList.FilterCriteria = opGroup;
        }

        /// <summary>
        /// Rebuilds the rows from the module's outputs whose work mode is Out_Real_DimmerDali.
        /// Switching is offered when at least one of SinHigh, SinLow or SinMed is non-zero and the
        /// connection is up, the same rule as UpdateDaliBtnSetup. IsBallastOn starts false because
        /// the real lamp state is not read. OldName keeps the loaded name as the fallback for empty
        /// renames.
        /// </summary>
        private void ManageDaliObjects()
        {
            var cmdAvailable = ((ModuleOptionOwner.SinHigh != 0 || ModuleOptionOwner.SinLow != 0 || ModuleOptionOwner.SinMed != 0) && Communication.IsConnected);
            _vmDaliSignals.Clear();
            foreach (var sgn in ModuleOptionOwner.ProvidedSignals[SignalDirections.Output])
            {
                // Only the DALI outputs are listed.
                if (sgn.CurrentWorkMode != SignalModalities.Out_Real_DimmerDali) continue;
                var vs = new VmDaliSignal
                {
                    Name = sgn.Name,
                    OldName = sgn.Name,
                    Uid = sgn.UId,
                    BallastId = DaliDimmerHelper.GetBallastNr(sgn),
                    IsBallastOn = false,
                    CanTurnOnOff = cmdAvailable,
                    IsSignalPropertyVisible = sgn.Visibility == Visibilities.Visible,
                    IsVisible = sgn.Visibility == Visibilities.Visible
                };
                _vmDaliSignals.Add(vs);
            }
        }
        #endregion

        #region Localization

        /// <summary>
        /// Sets the column header and button captions from the localization keys.
        /// </summary>
        private void LocalizeComponent()
        {
            colName.Header = CommonEntries.Name;
            btnAddSignal.Content = UILabels.AddSignal.Localize();
            btnDaliDiscovery.Content = UILabels.DaliDiscovery.Localize();
            btnSwichAllOn.Content = UILabels.SwitchAllOn.Localize();
            btnSwichAllOff.Content = UILabels.SwitchAllOff.Localize();
        }
        #endregion

        #region events handling

        /// <summary>
        /// Ignores focus changes to anything that is not a VmDaliSignal, so the last valid row
        /// stays selected.
        /// </summary>
        private void viewSignals_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            if (!(gridBallastList.GetFocusedRow() is VmDaliSignal focused)) return;
            _currentSelectedRow = focused;
        }

        /// <summary>
        /// Cancelling the options dialog does nothing. The three discovery modes open
        /// DaliDiscoveryWindow with the chosen mode, and the advanced mode opens DaliAdvancedSetup.
        /// Both windows get the live rows and the option. Any other value throws.
        /// </summary>
        private void btnDaliDiscovery_Click(object sender, RoutedEventArgs e)
        {
            var daliOptionsWindow = new DaliDiscoveryOptionWindow();
            if (!daliOptionsWindow.ShowDialog().GetValueOrDefault()) return;
            switch (daliOptionsWindow.SelectedDaliDiscoveryOption)
            {
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.KeepCurrent:
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.IncrementalSetup:
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.FullSetup:
                    var daliDiscoveryWindow = new DaliDiscoveryWindow(_vmDaliSignals, _currentOption, daliOptionsWindow.SelectedDaliDiscoveryOption);
                    daliDiscoveryWindow.ShowDialog();
                    break;
                case DaliDiscoveryOptionWindow.DaliDiscoveryOptions.AdvancedSetup:
                    var daliAdvancedSetup = new DaliAdvancedSetup(_vmDaliSignals, _currentOption);
                    daliAdvancedSetup.ShowDialog();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Shows at most one hidden row per click: the first one found, switched off, with its
        /// ballast reset to -1. That reset also makes CanTurnOnOff false.
        /// </summary>
        private void btnAddSignal_Click(object sender, RoutedEventArgs e)
        {
            foreach (var sgn in _vmDaliSignals)
            {
                if (sgn.IsVisible) continue;
                sgn.IsBallastOn = false;
                sgn.IsVisible = true;
                sgn.BallastId = -1;
                break;
            }
            UpdateDaliBtnAddSignalStatus();
        }

        

        /// <summary>
        /// Does nothing without a module owner, while _acceptCommand is false, or when no row is
        /// focused. The button Tag is parsed as an int and looked up by Uid, and negative tags are
        /// ignored.
        /// </summary>
        private void slider_Click(object sender, RoutedEventArgs e)
        {
            if (ModuleOptionOwner == null) return;
            if (!_acceptCommand) return;
            if (_currentSelectedRow == null) return;

            if (!(sender is Button item)) return;
            var ballastNrTag = Convert.ToInt32(item.Tag);
            if (ballastNrTag < 0) return;
            var vm = _vmDaliSignals.SingleOrDefault(r => r.Uid == ballastNrTag);
            // The toggle is applied to the clicked row, and the local on/off state flips before
            // any reply arrives.
            vm.IsBallastOn = !vm.IsBallastOn;
            IBaseCommand com = null;
            // The command carries the module's FormattedSin, the network SubMaster's FormattedSin
            // and the row's BallastId.
            if (vm.IsBallastOn) com = CommunicationManagerFactory.GetCommand_DaliExecuteTurnOnBallast(ModuleOptionOwner.FormattedSin, ModuleOptionOwner.GetNetwork().SubMaster.FormattedSin, vm.BallastId);
            else com = CommunicationManagerFactory.GetCommand_DaliExecuteTurnOffBallast(ModuleOptionOwner.FormattedSin, ModuleOptionOwner.GetNetwork().SubMaster.FormattedSin, vm.BallastId);
            
            // The timer starts before the send, and the controls are locked until a notification
            // or a timeout unlocks them.
            _timeoutTimer.Start();
            Communication.SendCommand(com);
            SetUserInterfaceEnable(false);
        }

        /// <summary>
        /// Clears the ballast number and hides the row but keeps it in the collection, so the save
        /// on Unbind hides the matching module signal and detaches it from functions.
        /// </summary>
        private void ckDeleteObject_Click(object sender, RoutedEventArgs e)
        {
            if (_currentSelectedRow == null) return;
            _acceptCommand = false;
            if (_vmDaliSignals.Contains(_currentSelectedRow))
            {
                _currentSelectedRow.BallastId = -1;
                _currentSelectedRow.IsVisible = false;
                SetGridFilter();
            }
            _acceptCommand = true;
            UpdateDaliBtnAddSignalStatus();
        }

        /// <summary>
        /// Only visible rows are marked on, and a single command goes out with ballast argument -1
        /// instead of one command per row. No timer is started here, so only a DALI action
        /// notification re-enables the controls.
        /// </summary>
        private void btnSwichAllOn_Click(object sender, RoutedEventArgs e)
        {
            _acceptCommand = false;
            foreach (var sgn in _vmDaliSignals)
            {
                if (!sgn.IsVisible) continue;
                sgn.IsBallastOn = true;
            }
            if (ModuleOptionOwner != null) 
                Communication.SendCommand(CommunicationManagerFactory.GetCommand_DaliExecuteTurnOnBallast(ModuleOptionOwner.FormattedSin, ModuleOptionOwner.GetNetwork().SubMaster.FormattedSin, -1));
            SetUserInterfaceEnable(false);
            _acceptCommand = true;
        }

        /// <summary>
        /// Mirrors the switch-all-on handler: visible rows are marked off, and a single turn-off
        /// command goes out with -1.
        /// </summary>
        private void btnSwichAllOff_Click(object sender, RoutedEventArgs e)
        {
            _acceptCommand = false;
            foreach (var sgn in _vmDaliSignals)
            {
                if (!sgn.IsVisible) continue;
                sgn.IsBallastOn = false;
            }
            if (ModuleOptionOwner != null)
                Communication.SendCommand(CommunicationManagerFactory.GetCommand_DaliExecuteTurnOffBallast(ModuleOptionOwner.FormattedSin, ModuleOptionOwner.GetNetwork().SubMaster.FormattedSin, -1));
            SetUserInterfaceEnable(false);
            _acceptCommand = true;
        }

        

        #endregion

        #region gestione bottoni

        /// <summary>
        /// Runs through the control's dispatcher because module property-change handlers call it.
        /// The same enable flag is copied to every row's CanTurnOnOff.
        /// </summary>
        private void UpdateDaliBtnSetup()
        {
            WPFControlThreadingExtensions.InvokeIfRequired(Dispatcher, () => { 
                var enableStatus = ((ModuleOptionOwner.SinHigh != 0 || ModuleOptionOwner.SinLow != 0 || ModuleOptionOwner.SinMed != 0) && Communication.IsConnected);
                btnDaliDiscovery.IsEnabled = enableStatus;
                btnSwichAllOff.IsEnabled = enableStatus;
                btnSwichAllOn.IsEnabled = enableStatus;
                foreach (var d in _vmDaliSignals) d.CanTurnOnOff = enableStatus;
            });
        }
        /// <summary>
        /// The add button stays enabled while at least one row is hidden; for example 2 visible
        /// rows out of 3 enable it, and 3 out of 3 disable it.
        /// </summary>
        private void UpdateDaliBtnAddSignalStatus()
        {
            var vs = _vmDaliSignals.Where(a => a.IsVisible).Count();
            var enableStatus = vs < _vmDaliSignals.Count;
            btnAddSignal.IsEnabled = enableStatus;
        }

        /// <summary>
        /// Sets the buttons and the grid directly, without the connection and SIN rule that
        /// UpdateDaliBtnSetup applies.
        /// </summary>
        private void SetUserInterfaceEnable(bool enableStatus)
        {
            WPFControlThreadingExtensions.InvokeIfRequired(Dispatcher, () =>
            {
                btnAddSignal.IsEnabled = enableStatus;
                btnDaliDiscovery.IsEnabled = enableStatus;
                btnSwichAllOff.IsEnabled = enableStatus;
                btnSwichAllOn.IsEnabled = enableStatus;
                gridBallastList.IsEnabled = enableStatus;
            });
        }

        #endregion

        #region internal variable

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion

        /// <summary>
        /// This editor accepts no external actions.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            throw new NotSupportedException();
        }
    }

    #region class ViewModel Signal Item
    /// <summary>
    /// Holds one grid row. Each setter returns early when the value is unchanged, so no
    /// notification is raised for a repeated value.
    /// </summary>
    public class VmDaliSignal : INotifyPropertyChanged
    {
        #region class definition
        private int _ballastId;
        private bool _isBallastOn;
        private bool _isSignalPropertyVisible;
        private bool _isVisible;
        private string _name;
        private string _oldName;
        private int _uid;
        private bool _canTurnOnOff;
        #endregion
        #region iNotify interface impementation

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region property member

        /// <summary>
        /// Shows the colored icon when switching is allowed and the _bn icon otherwise;
        /// CanTurnOnOff and BallastId both raise a change for Img.
        /// </summary>
        public string Img => this.CanTurnOnOff ? "pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation.png" : "pack://application:,,,/UWP.UI;component/Resources/fxdimmerwithautomation_bn.png";

        public int Uid
        {
            get => _uid;
            set
            {
                if (_uid == value) return;
                _uid = value;
                OnPropertyChanged("Uid");
            }
        }

        /// <summary>
        /// Also raises CanTurnOnOff and Img, because a BallastId of -1 turns switching off whatever
        /// the stored flag holds.
        /// </summary>
        public int BallastId
        {
            get => _ballastId;
            set
            {
                if (_ballastId == value) return;
                _ballastId = value;
                OnPropertyChanged("CanTurnOnOff");
                OnPropertyChanged("Img");
                OnPropertyChanged("BallastId");
            }
        }

        /// <summary>
        /// A null or empty value falls back to OldName; for example, with OldName "Lamp 1", setting
        /// "" leaves Name as "Lamp 1". The early-return check compares the raw value before the
        /// fallback.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                var newValue = value;
                if (string.IsNullOrEmpty(newValue))
                    newValue = OldName;
                _name = newValue;
                OnPropertyChanged("Name");
            }
        }

        public string OldName
        {
            get => _oldName;
            set
            {
                if (_oldName == value) return;
                _oldName = value;
                OnPropertyChanged("OldName");
            }
        }

        /// <summary>
        /// Drives the grid filter, the add-signal button state and whether the save shows or hides
        /// the module signal.
        /// </summary>
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value) return;
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// Set only when the rows are loaded; this class never changes it.
        /// </summary>
        public bool IsSignalPropertyVisible
        {
            get => _isSignalPropertyVisible;
            set
            {
                if (_isSignalPropertyVisible == value) return;
                _isSignalPropertyVisible = value;
                OnPropertyChanged("IsSignalPropertyVisible");
            }
        }

        public bool IsBallastOn
        {
            get => _isBallastOn;
            set
            {
                if (_isBallastOn == value) return;
                _isBallastOn = value;
                OnPropertyChanged("IsBallastOn");
            }
        }

        /// <summary>
        /// True only when the stored flag is set and BallastId is not -1; for example, flag true
        /// with BallastId -1 gives false.
        /// </summary>
        public bool CanTurnOnOff
        {
            get => this._canTurnOnOff && !(this.BallastId == -1);
            set
            {
                if (this._canTurnOnOff == value)
                    return;
                this._canTurnOnOff = value;
                this.OnPropertyChanged("CanTurnOnOff");
                this.OnPropertyChanged("Img");
            }
        }
        #endregion

        /// <summary>
        /// This method does nothing.
        /// </summary>
        public void Execute(IEditorAction action)
        {

        }
    }
    #endregion

}
