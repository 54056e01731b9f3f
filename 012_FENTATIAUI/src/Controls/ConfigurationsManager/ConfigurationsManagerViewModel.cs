/*
 * Backs the configurations manager. It builds one row for the master project and one for each
 * sub-project from ConfigurationSettingsModel, and exposes commands to confirm, add and remove
 * rows. UpdateCurrentConfigurationEthAddresses sends a GetEthAddresses task message through the
 * remote dispatcher client, sets IsWorking and starts a one-shot scheduler task with an interval
 * of 10 as a timeout. Whichever comes first ends the wait. A GetEthAddressesOutputToken arriving
 * on DataReceived kills the timeout and writes the reported MAC and IP into the current
 * sub-project's row. The timeout instead clears IsWorking and shows a warning. _timeoutTaskId is
 * the state shared by both paths and by Close.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.GetEthAddresses;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ConfigurationsManager.Commands;
using FENTATIA.Model.Configurations;
using static FENTATIA.Localization.Keys.Windows.Carpark.ManagerWindow.UserMessages.Warnings;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConfigurationsManager
{
    public class ConfigurationsManagerViewModel : BaseViewModel
    {
        /// <summary>
        /// Each of these accessors fetches the shared instance on every read instead of storing a
        /// reference.
        /// </summary>
        internal Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();
        internal static ConfigurationSettingsModel ConfigurationSettingsModel => ConfigurationSettingsModel.Instance;
        private static IRemoteDispatcherClient RemoteDispatcher => DispatcherClientFactory.GetRemoteDispatcherClient();
        private Scheduler Scheduler => Scheduler.GetInstance();
        private static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;
        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        /// <summary>
        /// Id of the latest timeout task. It is overwritten on every request, so a reply or Close
        /// can only kill the most recent one, and it stays 0 until the first request.
        /// </summary>
        private int _timeoutTaskId;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #region Commands

        private ConfirmCommand _confirm;
        public ConfirmCommand Confirm { get { return _confirm; } set { if (Object.Equals(_confirm, value)) return; _confirm = value; OnPropertyChanged("Confirm"); } }

        private AddConfigurationCommand _addConfiguration;
        public AddConfigurationCommand AddConfiguration { get { return _addConfiguration; } set { if (Object.Equals(_addConfiguration, value)) return; _addConfiguration = value; OnPropertyChanged("AddConfiguration"); } }

        private RemoveConfiguration _removeConfiguration;
        public RemoveConfiguration RemoveConfiguration { get { return _removeConfiguration; } set { if (Object.Equals(_removeConfiguration, value)) return; _removeConfiguration = value; OnPropertyChanged("RemoveConfiguration"); } }

        #endregion

        #region Properties

        /// <summary>
        /// Rows shown in the grid: the master row comes first, followed by the sub-projects in
        /// settings order.
        /// </summary>
        private ObservableCollection<ConfigurationViewModel> _configurationsManagerViewSource;
        public ObservableCollection<ConfigurationViewModel> ConfigurationsManagerViewSource
        {
            get { return _configurationsManagerViewSource; }
            set
            {
                // ObservableCollection does not override Equals, so this check is reference
                // equality, and assigning the same collection again raises nothing.
                if (Object.Equals(_configurationsManagerViewSource, value))
                    return;

                _configurationsManagerViewSource = value;

                OnPropertyChanged("ConfigurationsManagerViewSource");
            }
        }

        private Visibility _isConfirmButtonVisible;
        public Visibility IsConfirmButtonVisible
        {
            get => _isConfirmButtonVisible;
            set
            {
                if (_isConfirmButtonVisible != value)
                {
                    _isConfirmButtonVisible = value;
                    OnPropertyChanged("IsConfirmButtonVisible");
                }
            }
        }

        /// <summary>
        /// A change here also notifies VisibleIndex7 and VisibleIndex8 so bindings on those
        /// positions read them again, and the code-behind reorders the grid columns when it sees
        /// "M2MVisible".
        /// </summary>
        private bool _m2MVisible;
        public bool M2MVisible
        {
            get => _m2MVisible;
            set
            {
                if (_m2MVisible != value)
                {
                    _m2MVisible = value;
                    OnPropertyChanged("M2MVisible");
                    OnPropertyChanged("VisibleIndex7");
                    OnPropertyChanged("VisibleIndex8");
                }
            }
        }

        /// <summary>
        /// Fixed column positions, returned as constants whatever M2MVisible is.
        /// </summary>
        public int VisibleIndex7 => 7;

        public int VisibleIndex8 => 8;

        /// <summary>
        /// The setter compares with the row's != operator, which checks ConfigurationId, so
        /// selecting another instance with the same id keeps the old instance and raises nothing.
        /// </summary>
        private ConfigurationViewModel _selectedConfiguration;
        public ConfigurationViewModel SelectedConfiguration
        {
            get => _selectedConfiguration;
            set
            {
                if (_selectedConfiguration != value)
                {
                    _selectedConfiguration = value;
                    OnPropertyChanged("SelectedConfiguration");
                }
            }
        }

        private bool _isDone;
        public bool IsDone
        {
            get => _isDone;
            set
            {
                if (_isDone != value)
                {
                    _isDone = value;
                    OnPropertyChanged("IsDone");
                }
            }
        }

        /// <summary>
        /// Notifies IsNotWorking as well, because that property is computed from the same field and
        /// would otherwise show a stale value.
        /// </summary>
        private bool _isWorking;
        public bool IsWorking
        {
            get => _isWorking;
            set
            {
                if (_isWorking != value)
                {
                    _isWorking = value;
                    OnPropertyChanged("IsWorking");
                    OnPropertyChanged("IsNotWorking");
                }
            }
        }

        public bool IsNotWorking => !_isWorking;
        #endregion

        #region Constructors & Destructor

        public ConfigurationsManagerViewModel()
        {
            IsConfirmButtonVisible = Visibility.Visible;
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // Both fields already start as false, so these two assignments raise no notification.
            IsDone = false;
            IsWorking = false;

            ConfigurationsManagerViewSource = new ObservableCollection<ConfigurationViewModel>();

            // IsWorking is true while the rows are built and false afterwards; the row commands
            // created inside AddConfigurations receive this view model and can see it drop back to
            // false.
            IsWorking = true;
            AddConfigurations();
            IsWorking = false;

            // The commands are created after the rows exist and IsWorking is false again, so
            // ConfirmCommand starts out executable.
            Confirm = new ConfirmCommand(this);
            AddConfiguration = new AddConfigurationCommand(this);
            RemoveConfiguration = new RemoveConfiguration(this);

            // Subscribing last means replies are handled only once the rows and the dispatcher are
            // in place.
            RemoteDispatcher.DataReceived += RemoteDispatcher_DataReceived;
        }

        private void AddConfigurations()
        {
            MasterProjectSettingsModel masterProjSettings = ConfigurationSettingsModel.MasterProjectSettings;
            // The master row always uses index 0, is never active, and hides both the compile
            // indicator and the update-addresses button.
            ConfigurationViewModel masterProjConfig = new ConfigurationViewModel(this)
            {
                ConfigurationId = masterProjSettings.Identifier.Id,
                ConfigurationIndex = 0,
                ConfigurationIndexString = "SBP2CPY24",
                IsActive = false,
                CurrentProjectName = masterProjSettings.CurrentProjectName.Value,
                MacAddress = masterProjSettings.MacAddress.Value,
                WanIpAddress = masterProjSettings.WanIpAddress.Value,
                LanIpAddress = masterProjSettings.LanIpAddress.Value,
                CompiledVisibility = Visibility.Collapsed,
                UpdateEthAddressesVisibility = Visibility.Collapsed
            };
            ConfigurationsManagerViewSource.Add(masterProjConfig);


            // One row per sub-project, keyed by its settings Index, which ConfirmCommand later
            // uses to write the row back.
            foreach (SubProjectSettingsModel subProjsettings in ConfigurationSettingsModel.SubProjectSettings)
            {
                // CompiledVisibility is inverted from IsNecessaryCompiling: true gives Collapsed
                // and false gives Visible.
                ConfigurationViewModel subProjConfig = new ConfigurationViewModel(this)
                {
                    ConfigurationId = subProjsettings.Identifier.Id,
                    ConfigurationIndex = subProjsettings.Index.Value,
                    ConfigurationIndexString = UILabels.Configuration.Localize() + " " + subProjsettings.Index.Value,
                    IsActive = subProjsettings.IsActive.Value,
                    CurrentProjectName = subProjsettings.CurrentProjectName.Value,
                    MacAddress = subProjsettings.MacAddress.Value,
                    WanIpAddress = subProjsettings.WanIpAddress.Value,
                    LanIpAddress = subProjsettings.LanIpAddress.Value,
                    CompiledVisibility = (subProjsettings.IsNecessaryCompiling.Value) ? Visibility.Collapsed : Visibility.Visible,
                    UpdateEthAddressesVisibility = Visibility.Visible
                };

                ConfigurationsManagerViewSource.Add(subProjConfig);
            }

            // The master row is never active, so only a sub-project can be selected here; the
            // result is null when no sub-project is active.
            SelectedConfiguration = ConfigurationsManagerViewSource.FirstOrDefault(p => p.IsActive);
        }

        /// <summary>
        /// Only starts the request; the result comes back asynchronously through
        /// RemoteDispatcher_DataReceived, or SchedulerElapsed runs when the timeout fires.
        /// </summary>
        public void UpdateCurrentConfigurationEthAddresses()
        {
            // Set before sending, so Confirm is disabled for the whole wait.
            IsWorking = true;

            IMessage getEthAddressesMsg = TaskMessageFactory.GetEthAddresses();
            RemoteDispatcher.Send(getEthAddressesMsg);

            // The task is registered Paused with Fixed repetitions set to 1, so it is set to
            // Running only after its id has been stored in _timeoutTaskId.
            _timeoutTaskId = Scheduler.AddScheduledTask(nameof(GetEthAddressesOutputToken), 10, SchedulerElapsed,
                Scheduler.SchedulerTaskStatus.Paused, Scheduler.SchedulerTaskRepetitions.Fixed, 1);
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Running);
        }

        /// <summary>
        /// Every message from the remote dispatcher arrives here; anything that is not a
        /// TaskMessageBody carrying a GetEthAddressesOutputToken is ignored.
        /// </summary>
        private void RemoteDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            TaskMessageBody taskMsg = e.Message.body as TaskMessageBody;

            if (taskMsg?.Token is GetEthAddressesOutputToken getEthAddressesOutputToken)
            {
                ManageEthAddressesOutputToken(taskMsg.Token as GetEthAddressesOutputToken);
            }
        }

        private void ManageEthAddressesOutputToken(GetEthAddressesOutputToken getEthAddressesOutputToken)
        {
            if (getEthAddressesOutputToken == null)
                return;

            // The timeout is killed first, so SchedulerElapsed does not also show its warning for
            // a request that was answered.
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Killing);
            
            // Cleared even when the checks below leave the rows unchanged.
            IsWorking = false;

            string macAddress = getEthAddressesOutputToken.MacAddress;
            string configAddress = getEthAddressesOutputToken.IpAddress;

            // A reply whose MAC already appears on any row, master included, changes nothing; for
            // example, a reply with the master's MAC is dropped.
            if (ConfigurationsManagerViewSource.Any(c => c.MacAddress.Equals(macAddress)))
                return;

            // The target row is the current sub-project named by the settings, matched by its
            // Index rather than by the selected row.
            int index = ConfigurationSettingsModel.CurrentSubProjectSettings.Index.Value;

            // Returns null when no row has that index, and the reply is then dropped; it throws if
            // more than one row matches.
            ConfigurationViewModel confToUpdate = ConfigurationsManagerViewSource.SingleOrDefault(c => c.ConfigurationIndex == index);
            if (confToUpdate == null)
                return;

            // The row edits run through the captured dispatcher so the bound properties change on
            // that dispatcher's thread.
            Dispatcher.InvokeIfRequired(() =>
            {
                confToUpdate.MacAddress = macAddress;
                confToUpdate.WanIpAddress = configAddress;
                // WAN is always replaced with the reply's IP address, but LAN only when it is
                // empty: an empty LAN takes the reply's IP, while a LAN already set stays
                // unchanged.
                if (String.IsNullOrEmpty(confToUpdate.LanIpAddress))
                {
                    confToUpdate.LanIpAddress = configAddress;
                }
            }, System.Windows.Threading.DispatcherPriority.Normal);

        }

        /// <summary>
        /// Timeout path: the reply did not arrive before the one-shot task ran, so the wait ends
        /// with an OK-only warning.
        /// </summary>
        private void SchedulerElapsed()
        {
            IsWorking = false;
            ConfigurationModel.Dialog.ShowDialogWarning(TimeoutConfigIpKeyAndMac, DialogChoices.Ok);
        }

        /// <summary>
        /// Kills whichever task _timeoutTaskId names; ConfirmCommand calls this before setting
        /// IsDone.
        /// </summary>
        public void Close()
        {
            Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Killing);
        }
        #endregion
    }
}
