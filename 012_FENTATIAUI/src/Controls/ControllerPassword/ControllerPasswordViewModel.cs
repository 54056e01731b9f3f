/*
 * Backs the controller password dialog. It holds the password fields and three protection
 * checkboxes, builds set-protection requests and sends them through the remote dispatcher client,
 * and updates its state from the controller's replies. On construction it creates its commands,
 * which hook its PropertyChanged, subscribes to installation communication events, and asks the
 * controller for its current protection. Replies arrive in OnEventPublished, which stores the
 * controller's flags, copies them into the checkboxes and clears the waiting state. Each action
 * method sends a request and sets IsWaitingForController until the reply comes back; the close
 * methods end the event subscription.
 */
using Dispatcher.Library.Json.Messages;
using FENTATIA.Events;
using FENTATIA.Helpers;
using FENTATIA.IO.Helpers;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Remote.Live;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.SetProtection;
using FENTATIA.UI.Controls.ControllerPassword.Commands;

namespace FENTATIA.UI.Controls.ControllerPassword
{
    public class ControllerPasswordViewModel : BaseViewModel
    {
        /// <summary>
        /// True from the moment a protection request is sent until a Protection reply arrives in
        /// OnEventPublished.
        /// </summary>
        private bool _waitingForController;
        private string _waitingControllerString;
        private string _password;
        private string _confirmPassword;
        private string _oldPassword;

        private bool _protectionConfigurationWriting;
        private bool _protectionConfigurationReading;
        private bool _protectionControllerCommands;

        private ChangePasswordProtectionCommand _changePasswordProtection;
        private ChangeProtectionSettingsCommand _changeProtectionSettings;
        private RemovePasswordProtectionCommand _removePasswordProtection;
        private CloseParentWindowCommand _closeParentWindow;
        private CloseWindowCommand _closeWindow;

        /// <summary>
        /// Assigned by the host. OnCloseParentWindow invokes it, so it must be set before that
        /// command runs.
        /// </summary>
        public DelegateCloseParentWindow OnDelegateCloseParentWindow;

        private readonly IRemoteDispatcherClient _dispatcher;
        /// <summary>
        /// Handle returned by EvtService.Subscribe. It is passed back to UnSubscribe when either
        /// close path runs.
        /// </summary>
        private readonly int _eventInstallationCommunicationChanged;

        public bool IsWaitingForController
        {
            get => _waitingForController;
            set
            {
                if (_waitingForController == value) { return; }
                _waitingForController = value;
                OnPropertyChanged("IsWaitingForController");
            }
        }
        public string WaitingControllerString
        {
            get => _waitingControllerString;
            set
            {
                if (string.Equals(_waitingControllerString, value, System.StringComparison.Ordinal)) { return; }
                _waitingControllerString = value;
                OnPropertyChanged("WaitingControllerString");
            }
        }
        public string Password
        {
            get => _password;
            set
            {
                // The ordinal comparison suppresses duplicate notifications. Each Password
                // notification makes both password commands raise CanExecuteChanged, so assigning
                // an unchanged value would cause needless re-queries.
                if (string.Equals(_password, value, System.StringComparison.Ordinal)) { return; }
                _password = value;
                OnPropertyChanged("Password");
            }
        }
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set
            {
                if (string.Equals(_confirmPassword, value, System.StringComparison.Ordinal)) { return; }
                _confirmPassword = value;
                OnPropertyChanged("ConfirmPassword");
            }
        }
        public string OldPassword
        {
            get => _oldPassword;
            set
            {
                if (string.Equals(_oldPassword, value, System.StringComparison.Ordinal)) { return; }
                _oldPassword = value;
                OnPropertyChanged("OldPassword");
            }
        }

        public bool EnableProtectionConfigurationWriting
        {
            get => _protectionConfigurationWriting;
            set
            {
                // Any checkbox change causes ChangeProtectionSettings to be checked again, because
                // its CanExecute needs at least one box ticked.
                if (_protectionConfigurationWriting == value) { return; }
                _protectionConfigurationWriting = value;
                OnPropertyChanged("EnableProtectionConfigurationWriting");
            }
        }
        public bool EnableProtectionConfigurationReading
        {
            get => _protectionConfigurationReading;
            set
            {
                if (_protectionConfigurationReading == value) { return; }
                _protectionConfigurationReading = value;
                OnPropertyChanged("EnableProtectionConfigurationReading");
            }
        }
        public bool EnableProtectionControllerCommands
        {
            get => _protectionControllerCommands;
            set
            {
                if (_protectionControllerCommands == value) { return; }
                _protectionControllerCommands = value;
                OnPropertyChanged("EnableProtectionControllerCommands");
            }
        }

        public ChangePasswordProtectionCommand ChangePasswordProtection
        {
            get => _changePasswordProtection;
            set
            {
                if (Equals(_changePasswordProtection, value)) { return; }
                _changePasswordProtection = value;
                OnPropertyChanged("ChangePasswordProtection");
            }
        }
        public ChangeProtectionSettingsCommand ChangeProtectionSettings
        {
            get => _changeProtectionSettings;
            set
            {
                if (Equals(_changeProtectionSettings, value)) { return; }
                _changeProtectionSettings = value;
                OnPropertyChanged("ChangeProtectionSettings");
            }
        }
        public RemovePasswordProtectionCommand RemovePasswordProtection
        {
            get => _removePasswordProtection;
            set
            {
                if (Equals(_removePasswordProtection, value)) { return; }
                _removePasswordProtection = value;
                OnPropertyChanged("RemovePasswordProtection");
            }
        }
        public CloseParentWindowCommand CloseParentWindow
        {
            get => _closeParentWindow;
            set
            {
                if (Equals(_closeParentWindow, value)) { return; }
                _closeParentWindow = value;
                OnPropertyChanged("CloseParentWindow");
            }
        }
        public CloseWindowCommand CloseWindow
        {
            get => _closeWindow;
            set
            {
                if (Equals(_closeWindow, value)) { return; }
                _closeWindow = value;
                OnPropertyChanged("CloseWindow");
            }
        }
        private static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;
        private static Model.Installation.Installation CurrInstallation => Model.Installation.Installation.GetInstance();
        private static IEventService EvtService => FactoryEventService.GetEventService();

        /// <summary>
        /// Flags derived from the checkboxes. Both SetCheckBoxFlags and GetProtectionInt rebuild
        /// this value from None, so a value assigned from outside is overwritten on their next
        /// call.
        /// </summary>
        private ProtectionFlagEnum _protectionFlag;
        public ProtectionFlagEnum ProtectionFlag
        {
            get => _protectionFlag;
            set
            {
                if (_protectionFlag == value) { return; }
                _protectionFlag = value;
                OnPropertyChanged("ProtectionFlag");
            }
        }

        /// <summary>
        /// Flags last reported by the controller. ProtectionFlag, by contrast, follows the
        /// checkboxes.
        /// </summary>
        private ProtectionFlagEnum _currentControllerProtectionFlag;
        public ProtectionFlagEnum CurrentControllerProtectionFlag
        {
            get => _currentControllerProtectionFlag;
            set
            {
                if (_currentControllerProtectionFlag == value) { return; }
                _currentControllerProtectionFlag = value;
                OnPropertyChanged("CurrentControllerProtectionFlag");
            }
        }

        public ControllerPasswordViewModel()
        {
            // The commands are created first. Each one subscribes to this view model's
            // PropertyChanged in its constructor, so later property changes, including the
            // WaitingControllerString set below, already reach them.
            ChangePasswordProtection = new ChangePasswordProtectionCommand(this);
            ChangeProtectionSettings = new ChangeProtectionSettingsCommand(this);
            RemovePasswordProtection = new RemovePasswordProtectionCommand(this);
            CloseParentWindow = new CloseParentWindowCommand(this);
            CloseWindow = new CloseWindowCommand(this);

            _dispatcher = DispatcherClientFactory.GetRemoteDispatcherClient();
            // Subscribes by event-type name string; the returned handle is the only means used to
            // unsubscribe later.
            _eventInstallationCommunicationChanged = EvtService.Subscribe(OnEventPublished, "UWP.Model.Installation.Events.InstallationCommunicationChangedEvent");

            WaitingControllerString = "Waiting for controller";
            // Asks the controller for its current protection; the answer arrives later through
            // OnEventPublished.
            _dispatcher.Send(LiveMessageFactory.GetProtection());
        }

        private void OnEventPublished(IEventArgs ea)
        {
            var model = ea.Event;
            // Other event types, and communication events of any Type other than Protection, are
            // ignored.
            if (model is InstallationCommunicationChangedEvent)
            {
                var commProgres = model as InstallationCommunicationChangedEvent;

                if (commProgres.Type == InstallationCommunicationChangedEvent.TypeEnum.Protection)
                {
                    // After a password change or removal the typed passwords are cleared. The
                    // chained assignment sets OldPassword, then ConfirmPassword, then Password,
                    // and each raises its own notification, so command availability is refreshed.
                    // A ChangeProtectionFlags reply leaves the fields as they are.
                    if (commProgres.Action == (int)ProtectionActionEnum.RemoveAll ||
                        commProgres.Action == (int)ProtectionActionEnum.ChangePassword)
                    {
                        Password = ConfirmPassword = OldPassword = string.Empty;
                    }

                    // The reply's integer flags are cast directly to the enum, then the checkboxes
                    // are rebuilt from them so the dialog shows the controller's state. Example: a
                    // reply with only ProtectCfgUpload ticks the reading box.
                    CurrentControllerProtectionFlag = (ProtectionFlagEnum)commProgres.ProtectionFlags;
                    SetCheckBoxFlags();
                    IsWaitingForController = false;
                }
            }
        }
        /// <summary>
        /// Sends a ChangePassword request with the MD5 hashes of the old and new passwords and the
        /// flags from the current checkboxes, so a password change also carries the protection
        /// settings. ChangePasswordProtectionCommand enables this only when OldPassword is filled
        /// in and the new password matches its confirmation.
        /// </summary>
        internal void OnChangePasswordProtection()
        {
            var msg = TaskMessageFactory.GetSetProtection(new SetProtectionRule()
            {
                Password = Md5CalculationHelper.GetMd5Hash(OldPassword),
                NewPassword = Md5CalculationHelper.GetMd5Hash(Password),
                NewProtectionFlags = GetProtectionInt(),
                Action = (int)ProtectionActionEnum.ChangePassword
            });


            _dispatcher.Send(msg);
            IsWaitingForController = true;
        }
        /// <summary>
        /// ChangeProtectionSettingsCommand enables this only when OldPassword is empty. The current
        /// password is therefore taken from Password and sent as both the current and the new hash,
        /// with NewProtectionFlags taken from the checkboxes.
        /// </summary>
        internal void OnChangeProtectionSettings()
        {
            var msg = TaskMessageFactory.GetSetProtection(new SetProtectionRule()
            {
                Password = Md5CalculationHelper.GetMd5Hash(Password),
                NewPassword = Md5CalculationHelper.GetMd5Hash(Password),
                NewProtectionFlags = GetProtectionInt(),
                Action = (int)ProtectionActionEnum.ChangeProtectionFlags
            });

            _dispatcher.Send(msg);
            IsWaitingForController = true;
        }
        /// <summary>
        /// Removal sends the current password hash with an empty new password and zero flags. The
        /// controller's RemoveAll reply then clears the fields in OnEventPublished.
        /// </summary>
        internal void OnRemovePasswordProtection()
        {
            var msg = TaskMessageFactory.GetSetProtection(new SetProtectionRule()
            {
                Password = Md5CalculationHelper.GetMd5Hash(Password),
                NewPassword = string.Empty,
                NewProtectionFlags = 0,
                Action = (int)ProtectionActionEnum.RemoveAll
            });

            _dispatcher.Send(msg);
            IsWaitingForController = true;
        }
        internal void OnCloseParentWindow()
        {
            // Unsubscribing first means replies stop updating this view model once the dialog is
            // closed.
            EvtService.UnSubscribe(_eventInstallationCommunicationChanged);
            OnDelegateCloseParentWindow();
        }

        internal void OnCloseWindow()
        {
            // Only ends the event subscription; closing the window itself is left to the caller.
            EvtService.UnSubscribe(_eventInstallationCommunicationChanged);
        }


        /// <summary>
        /// Rebuilds ProtectionFlag and the checkboxes from CurrentControllerProtectionFlag. All
        /// three boxes are cleared only when the controller reports None. Otherwise each box whose
        /// bit is set is ticked and that bit is ORed into ProtectionFlag, while boxes for absent
        /// bits keep their previous value. Example: controller flags ProtectCfgDownload |
        /// ProtectControllerCommand tick the writing and commands boxes and leave ProtectionFlag
        /// equal to those two bits.
        /// </summary>
        private void SetCheckBoxFlags()
        {
            ProtectionFlag = ProtectionFlagEnum.None;
            if (CurrentControllerProtectionFlag == ProtectionFlagEnum.None)
            {
                EnableProtectionConfigurationWriting = false;
                EnableProtectionConfigurationReading = false;
                EnableProtectionControllerCommands = false;
            }
            // The upload bit drives the reading box and the download bit drives the writing box.
            // GetProtectionInt uses the same pairing in the other direction.
            if ((CurrentControllerProtectionFlag & ProtectionFlagEnum.ProtectCfgUpload) == ProtectionFlagEnum.ProtectCfgUpload)
            {
                EnableProtectionConfigurationReading = true;
                ProtectionFlag = ProtectionFlag | ProtectionFlagEnum.ProtectCfgUpload;
            }
            if ((CurrentControllerProtectionFlag & ProtectionFlagEnum.ProtectCfgDownload) == ProtectionFlagEnum.ProtectCfgDownload)
            {
                EnableProtectionConfigurationWriting = true;
                ProtectionFlag = ProtectionFlag | ProtectionFlagEnum.ProtectCfgDownload;
            }
            if ((CurrentControllerProtectionFlag & ProtectionFlagEnum.ProtectControllerCommand) == ProtectionFlagEnum.ProtectControllerCommand)
            {
                EnableProtectionControllerCommands = true;
                ProtectionFlag = ProtectionFlag | ProtectionFlagEnum.ProtectControllerCommand;
            }
        }
        /// <summary>
        /// Turns the checkbox state into the integer flag mask sent to the controller, rewriting
        /// ProtectionFlag and raising its notification as a side effect. Example: writing and
        /// commands ticked gives ProtectCfgDownload | ProtectControllerCommand; nothing ticked
        /// returns (int)None.
        /// </summary>
        public int GetProtectionInt()
        {
            ProtectionFlag = ProtectionFlagEnum.None;
            if (EnableProtectionConfigurationWriting)
            {
                ProtectionFlag = ProtectionFlag | ProtectionFlagEnum.ProtectCfgDownload;
            }
            if (EnableProtectionConfigurationReading)
            {
                ProtectionFlag = ProtectionFlag | ProtectionFlagEnum.ProtectCfgUpload;
            }
            if (EnableProtectionControllerCommands)
            {
                ProtectionFlag = ProtectionFlag | ProtectionFlagEnum.ProtectControllerCommand;
            }
            return (int)ProtectionFlag;
        }
    }
}
