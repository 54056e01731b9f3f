/*
 * Holds the state behind the controller password-change form and connects it to the communication
 * manager and the event service. The constructor creates the four commands, which call back into
 * this view model. It subscribes to connection changes and to controller status events. It also
 * hooks its own PropertyChanged so that a change to the connection flag, the three password fields
 * or the strength recomputes CanExecuteSetProtectionController, which SendToControllerCommand
 * relays as CanExecuteChanged. Sending hashes both passwords and sets the waiting flag, and the
 * status handler then counts wrong-password replies or unlocks on success. The commands and the
 * status handler call OnUnSubscribeEvent before OnCloseWindow.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.IO.Events;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ICommand = System.Windows.Input.ICommand;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ChangeProtectionController.Commands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ChangeProtectionController
{
    /// <summary>
    /// Form state for changing the controller's protection password. Sending is enabled only while
    /// connected, with all three fields filled, the confirmation equal to the new password, and
    /// Strong strength. The window closes after a CommandOk reply, or once RemainingAttempts
    /// reaches zero.
    /// </summary>
    public class ChangeProtectionControllerViewModel : BaseViewModel
    {
        #region Private members

        /// <summary>
        /// Starts from CurrCommunicationManager.IsConnected in the constructor and is then updated
        /// only by the CommunicationChanged handler; while false, sending is disabled.
        /// </summary>
        private bool                 _isConnected;
        /// <summary>
        /// Set to true after a command is sent, and set back to false by a reply with
        /// ProtectionExecuted set or by a Disconnected state change.
        /// </summary>
        private bool                 _isWaitingForController;
        private string               _waitingControllerString;
        /// <summary>
        /// Id returned by EvtService.Subscribe in the constructor; OnUnSubscribeEvent passes it
        /// back to remove the one status subscription this instance makes.
        /// </summary>
        private int _eventServiceControllerStatusInfoEventModelId;
        /// <summary>
        /// Becomes true only through OnUnLock after a CommandOk reply;
        /// CloseWindowAndDisconnectCommand reads it to skip disconnecting after a successful
        /// change.
        /// </summary>
        private bool   _unlocked;

        private string        _oldPassword;
        private string        _newPassword;
        private string        _confirmPassword;
        /// <summary>
        /// Holds the enum's default value until OnCheckPasswordStrength runs for the first time,
        /// and sending requires it to be Strong.
        /// </summary>
        private PasswordStrength _currentPasswordStrength;
        /// <summary>
        /// Set to 3 in the constructor and lowered by one for each WrongPassword reply.
        /// </summary>
        private int _remainingAttempts;
        private string        _remainingAttemptsLabel;
        /// <summary>
        /// Collapsed until the first WrongPassword reply makes the counter visible.
        /// </summary>
        private Visibility    _attemptCounterVisibility;
        /// <summary>
        /// Written only by the PropertyChanged hook in the constructor, inside the dispatcher call.
        /// </summary>
        private bool          _canExecuteSetProtectionController;
        private ICommand      _closeWindow;
        private ICommand      _closeWindowAndDisconnect;
        private ICommand            _sendToController;
        private ICommand            _checkPasswordStrength;
        /// <summary>
        /// Must be assigned before any close path runs, because OnCloseWindow calls DoClose on it
        /// directly.
        /// </summary>
        private IWindow _parentWindow;

        #endregion Private members

        #region Public properties

        /// <summary>
        /// Dispatcher per modificare le label appena possibile
        /// </summary>
        public System.Windows.Threading.Dispatcher Dispatcher { get; }

        /// <summary>
        /// Se la finestra e' connessa con il controller o meno
        /// </summary>
        public bool IsConnected
        {
            get => _isConnected;
            set
            {
                // Like the other setters, this returns early on an equal value, so PropertyChanged
                // fires and the send gate is recomputed only on a real change.
                if (_isConnected == value) return;
                _isConnected = value;
                OnPropertyChanged(nameof(IsConnected));
            }
        }

        /// <summary>
        /// These accessors read the singletons again on every access, so they always reflect the
        /// current ConfigurationModel and Installation instances.
        /// </summary>
        internal ConfigurationModel CurrentConfigurationModel => ConfigurationModel.Instance;
        internal Installation CurrInstallation => Installation.GetInstance();
        internal InstallationCommunicationManager CurrCommunicationManager => Installation.GetInstance().CommunicationManager;

        /// <summary>
        /// Fetched from the factory on each use; Subscribe in the constructor and UnSubscribe in
        /// OnUnSubscribeEvent both go through it.
        /// </summary>
        private static IEventService EvtService => FactoryEventService.GetEventService();

        /// <summary>
        /// Se il controller sta elaborando o meno
        /// </summary>
        public bool IsWaitingForController
        {
            get => _isWaitingForController;
            set
            {
                if (_isWaitingForController == value) return;
                _isWaitingForController = value;
                OnPropertyChanged(nameof(IsWaitingForController));
            }
        }

        /// <summary>
        /// La stringa mostrata mentre il controller elabora
        /// </summary>
        public string WaitingControllerString
        {
            get => _waitingControllerString;
            set
            {
                if (string.Equals(_waitingControllerString, value, StringComparison.Ordinal)) return;
                _waitingControllerString = value;
                OnPropertyChanged(nameof(WaitingControllerString));
            }
        }

        /// <summary>
        /// Se la password e' stata correttamente cambiata o meno
        /// </summary>
        public bool Unlocked {
            get
            {
                return _unlocked;
            }
            private set
            {
                // The setter is private, so only OnUnLock can change it from outside the getter.
                if (_unlocked == value) return;
                _unlocked = value;
                OnPropertyChanged(nameof(Unlocked));
            }
        }

        /// <summary>
        /// La stringa che informi l'utente sulle regole per la password
        /// </summary>
        public string PasswordRequireText
        {
            // Formatted from the localized template on every read, so no change notification
            // exists for it; PasswordRuleText below uses the same argument.
            get => string.Format((string)FENTATIA.Localization.Keys.Windows.ControllerPassword.PassDescription, 12);
        }

        /// <summary>
        /// La stringa che informa l'utente sul lunghezza massima delle password
        /// </summary>
        public string PasswordRuleText
        {
            get => string.Format((string)FENTATIA.Localization.Keys.Windows.ControllerPassword.PasswordRules, 12);
        }

        /// <summary>
        /// La vecchia password
        /// </summary>
        public string OldPassword
        {
            get => _oldPassword;
            set
            {
                // Ordinal comparison, so any differing character, including case, counts as a
                // change and triggers the gate recomputation.
                if (string.Equals(_oldPassword, value, StringComparison.Ordinal)) return;
                _oldPassword = value;
                OnPropertyChanged(nameof(OldPassword));
            }
        }

        /// <summary>
        /// La nuova password
        /// </summary>
        public string NewPassword
        {
            get => _newPassword;
            set
            {
                if (string.Equals(_newPassword, value, StringComparison.Ordinal)) return;
                _newPassword = value;
                OnPropertyChanged(nameof(NewPassword));
            }
        }

        /// <summary>
        /// La seconda password, da controllare per errori possibili
        /// </summary>
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set
            {
                // The gate compares this field with NewPassword using ordinal string equality; for
                // example, "Abc" against "abc" keeps sending disabled.
                if (string.Equals(_confirmPassword, value, StringComparison.Ordinal)) return;
                _confirmPassword = value;
                OnPropertyChanged(nameof(ConfirmPassword));
            }
        }

        /// <summary>
        /// La forza della password
        /// </summary>
        public PasswordStrength CurrentPasswordStrength
        {
            get => _currentPasswordStrength;
            set
            {
                // A strength change re-runs the gate, and only PasswordStrength.Strong can enable
                // sending.
                if (_currentPasswordStrength == value) return;
                _currentPasswordStrength = value;
                OnPropertyChanged(nameof(CurrentPasswordStrength));
            }
        }

        /// <summary>
        /// Attempts left before the window closes itself. Example: 3, then a wrong reply gives 2,
        /// and after the third wrong reply it is 0, so the handler unsubscribes, disconnects and
        /// closes.
        /// </summary>
        public int RemainingAttempts
        {
            get => _remainingAttempts;
            set
            {
                if (_remainingAttempts == value) return;
                _remainingAttempts = value;
                OnPropertyChanged(nameof(RemainingAttempts));
            }
        }

        /// <summary>
        /// Built by the status handler from the localized prefix, a space and the current count,
        /// for example "&lt;prefix&gt; 2".
        /// </summary>
        public string RemainingAttemptsLabel
        {
            get => _remainingAttemptsLabel;
            set
            {
                if (string.Equals(_remainingAttemptsLabel, value, StringComparison.Ordinal)) return;
                _remainingAttemptsLabel = value;
                OnPropertyChanged(nameof(RemainingAttemptsLabel));
            }
        }

        /// <summary>
        /// Set to Visible on the first WrongPassword reply; no code in this class sets it back to
        /// Collapsed.
        /// </summary>
        public Visibility AttemptCounterVisibility
        {
            get => _attemptCounterVisibility;
            set
            {
                if (_attemptCounterVisibility == value) return;
                _attemptCounterVisibility = value;
                OnPropertyChanged(nameof(AttemptCounterVisibility));
            }
        }

        /// <summary>
        /// Pulsante per settare la nuova password
        /// </summary>
        public bool CanExecuteSetProtectionController
        {
            get => _canExecuteSetProtectionController;
            set
            {
                // The inverted property has no setter, so it is notified here alongside the main
                // one; SendToControllerCommand listens for the main name to raise
                // CanExecuteChanged.
                if (_canExecuteSetProtectionController == value) return;
                _canExecuteSetProtectionController = value;
                OnPropertyChanged(nameof(CanExecuteSetProtectionControllerInverted));
                OnPropertyChanged(nameof(CanExecuteSetProtectionController));
            }
        }

        /// <summary>
        /// Computed on each read, so bindings learn about changes only through the notification
        /// raised in the setter above.
        /// </summary>
        public bool CanExecuteSetProtectionControllerInverted
        {
            get => !CanExecuteSetProtectionController;
        }

        #region Comandi

        /// <summary>
        /// Chiudi la finestra
        /// </summary>
        public ICommand CloseWindow
        {
            // Each command is created once in the constructor with a reference to this view model;
            // the setters allow replacing it and notify bindings when that happens.
            get => _closeWindow;
            set
            {
                if (Equals(_closeWindow, value)) return;
                _closeWindow = value;
                OnPropertyChanged(nameof(CloseWindow));
            }
        }

        /// <summary>
        /// Chiudi la finestra e disconnette
        /// </summary>
        public ICommand CloseWindowAndDisconnect
        {
            get => _closeWindowAndDisconnect;
            set
            {
                if (Equals(_closeWindowAndDisconnect, value)) return;
                _closeWindowAndDisconnect = value;
                OnPropertyChanged(nameof(CloseWindowAndDisconnect));
            }
        }

        public ICommand SendToController
        {
            get => _sendToController;
            set
            {
                if (Equals(_sendToController, value)) return;
                _sendToController = value;
                OnPropertyChanged(nameof(SendToController));
            }
        }

        public ICommand CheckPasswordStrength
        {
            get => _checkPasswordStrength;
            set
            {
                if (Equals(_checkPasswordStrength, value)) return;
                _checkPasswordStrength = value;
                OnPropertyChanged(nameof(CheckPasswordStrength));
            }
        }

        #endregion Comandi

        public IWindow ParentWindow
        {
            get => _parentWindow;
            set
            {
                if (Equals(_parentWindow, value)) return;
                _parentWindow = value;
                OnPropertyChanged(nameof(ParentWindow));
            }
        }

        #endregion Public properties

        #region Costructor

        /// <summary>
        /// The order matters here: the commands and initial values are set before the
        /// PropertyChanged hook is attached, so those first assignments do not recompute the gate,
        /// and it stays false until a watched field changes.
        /// </summary>
        public ChangeProtectionControllerViewModel()
        {
            WaitingControllerString = FENTATIA.Localization.Keys.Windows.ControllerPassword.WaitingController.Localize(null);
            // If no WPF Application exists, this falls back to the dispatcher of the thread
            // constructing the view model.
            Dispatcher = System.Windows.Application.Current != null ? System.Windows.Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            SendToController      = new SendToControllerCommand(this);
            CloseWindow           = new CloseWindowCommand(this);
            CheckPasswordStrength = new CheckPasswordStrengthCommand(this);
            CloseWindowAndDisconnect = new CloseWindowAndDisconnectCommand(this);
            // ConfirmPassword and OldPassword start empty while NewPassword stays null; the gate
            // uses IsNullOrEmpty, so it treats both values as missing.
            ConfirmPassword  = OldPassword = string.Empty;
            Unlocked         = false;
            IsWaitingForController = false;
            IsConnected            = CurrCommunicationManager.IsConnected;
            AttemptCounterVisibility = Visibility.Collapsed;
            RemainingAttempts = 3; // The maximum number of attempts in this special case is hardcoded to three.

            // A weak event subscription, so this handler does not keep the view model alive
            // through the manager. The event name is passed as a string and must match the event
            // declared on CommunicationManager.
            WeakEventManager<CommunicationManager, CommunicationManagerEventArgs>.AddHandler(CurrCommunicationManager, "CommunicationChanged", OnCurrCommunicationManagerCommunicationChanged);

            // Risposte del controller con il risultato dell'operazione
            _eventServiceControllerStatusInfoEventModelId = EvtService.Subscribe(OnEventPublished, "UWP.IO.Events.ControllerStatusInfoEventModel", BaseEventFilter.FilterRules.Match);

            // Recomputes the send gate whenever one of its five inputs changes. Example:
            // connected, old "a", new "X9", confirm "X9" and Strong give true; editing confirm to
            // "X8" gives false.
            PropertyChanged += (sender, args) => {
                if (args.PropertyName.Equals(nameof(IsConnected)) ||
                    args.PropertyName.Equals(nameof(OldPassword)) ||
                    args.PropertyName.Equals(nameof(NewPassword)) ||
                    args.PropertyName.Equals(nameof(ConfirmPassword)) ||
                    args.PropertyName.Equals(nameof(CurrentPasswordStrength)))
                {
                    // The recomputation goes through the same dispatcher helper that the status
                    // handler uses, because the triggering change can come from the communication
                    // or event-service callbacks.
                    Dispatcher.InvokeIfRequired(() =>
                    {
                        CanExecuteSetProtectionController =
                            IsConnected &&
                            !string.IsNullOrEmpty(OldPassword) &&
                            !string.IsNullOrEmpty(ConfirmPassword) &&
                            !string.IsNullOrEmpty(NewPassword) &&
                            ConfirmPassword.Equals(NewPassword) &&
                            (CurrentPasswordStrength == PasswordStrength.Strong);
                    });
                }
            };
        }

        #endregion Costructor

        #region EventHandler

        /// <summary>
        /// Handles controller status events from the subscription made in the constructor. Other
        /// event model types, and replies whose ProtectionExecuted is false, leave all state
        /// unchanged.
        /// </summary>
        private void OnEventPublished(IEventArgs obj)
        {
            IEventModel evtModel = obj.Event;
            if (evtModel is ControllerStatusInfoEventModel)
            {
                ControllerStatusInfoEventModel evtModelControllerStateInfo = evtModel as ControllerStatusInfoEventModel;
                if (!evtModelControllerStateInfo.ProtectionExecuted)
                {
                    return;
                }
                // Cleared before the result is examined, so every executed reply ends the waiting
                // state, whatever the outcome.
                IsWaitingForController = false;
                ControllerStatusInfoEventModel.ProtectionExecute protectionExecuteResult =
                    evtModelControllerStateInfo.ProtectionExecuteResult;
                if (protectionExecuteResult == ControllerStatusInfoEventModel.ProtectionExecute.WrongPassword)
                {
                    AttemptCounterVisibility = Visibility.Visible;
                    // Each wrong-password reply uses up one attempt, and the label is rebuilt with
                    // the new count.
                    RemainingAttempts -=1;
                    RemainingAttemptsLabel = FENTATIA.Localization.Keys.Windows.ControllerPassword.RemainingAttempts.Localize(null) + string.Format(" {0}", RemainingAttempts);
                } else if (evtModelControllerStateInfo.ProtectionExecuteResult == ControllerStatusInfoEventModel.ProtectionExecute.CommandOk)
                {
                    // On success the order is: unlock first, so Unlocked is already true for any
                    // listener; then unsubscribe, so no further status events arrive; then
                    // disconnect and close.
                    Dispatcher.InvokeIfRequired(() =>
                    {
                        OnUnLock();
                        OnUnSubscribeEvent();
                        OnDisconnect();
                        OnCloseWindow();
                    });
                }
                // Checked after both branches. Once wrong replies have taken the counter to 0, the
                // window unsubscribes, disconnects and closes without unlocking.
                if (RemainingAttempts <= 0)
                {
                    Dispatcher.InvokeIfRequired(() =>
                    {
                        OnUnSubscribeEvent();
                        OnDisconnect();
                        OnCloseWindow();
                    });
                }
            }
        }
        
        /// <summary>
        /// Disconnected clears the waiting flag and marks the window
        /// disconnected, which disables sending. Other states leave both flags unchanged.
        /// </summary>
        private void OnCurrCommunicationManagerCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            switch (e.State)
            {
                // Connected only sets IsConnected; a waiting flag that is already set stays as it
                // is.
                case CommunicationManagerEventArgs.States.Connected:
                    IsConnected = true;
                    break;
                case CommunicationManagerEventArgs.States.Disconnected:
                    IsWaitingForController = false;
                    IsConnected            = false;
                    break;
            }
        }
        
        #endregion EventHandler

        #region Internal methods
        
        /// <summary>
        /// Called by SendToControllerCommand, whose CanExecute mirrors the gate. It reads the uuid
        /// from the controller data, hashes both passwords, builds a change-protection command from
        /// the hashes, sends it and then marks the form as waiting.
        /// </summary>
        internal void OnSendToController()
        {
            string uuid = FENTATIA.Model.CtrlManager.CtrlManager.Instance.GetCtrlData().Psw.Uuid;
            // Both hashes use the same uuid and the same two numeric arguments, so only the input
            // text differs between them.
            var oldpassword     = CryptHelper.GetHashHex(OldPassword, uuid, 9376, 32);
            var newpassword = CryptHelper.GetHashHex(NewPassword, uuid, 9376, 32);
            // The hex strings are lowercased with the invariant culture, so the command text does
            // not depend on the helper's casing or on the current culture.
            var cmd = CommunicationManagerFactory.GetCommand_ChangeProtection(oldpassword.ToLowerInvariant(), newpassword.ToLowerInvariant());
            CurrCommunicationManager.SendCommand(cmd);
            // Cleared again by a reply with ProtectionExecuted set, or by a Disconnected state
            // change.
            IsWaitingForController = true;
        }

        #endregion Internal methods

        #region Public methods

        /// <summary>
        /// Public and called by both close commands and by the status handler; it does not
        /// unsubscribe or disconnect by itself.
        /// </summary>
        public void OnCloseWindow()
        {
            ParentWindow.DoClose();
        }

        public void OnUnSubscribeEvent()
        {
            // Removes the single status subscription by its stored id; the callers run it before
            // closing so that no reply reaches a closed form.
            EvtService.UnSubscribe(_eventServiceControllerStatusInfoEventModelId);
        }

        private void OnUnLock()
        {
            // Going through the setter raises PropertyChanged for Unlocked.
            Unlocked = true;
        }
        public void OnDisconnect()
        {
            // Called by the close-and-disconnect command when not unlocked, and on both terminal
            // paths of the status handler.
            CurrCommunicationManager.DisconnectFromController();
        }

        /// <summary>
        /// Does nothing unless the parameter is PasswordStrengthEventArgs. It computes the strength
        /// from the entered password, stores it in CurrentPasswordStrength, which re-runs the gate,
        /// and writes it back into the event arguments.
        /// </summary>
        public void OnCheckPasswordStrength(object parameter)
        {
            if (parameter is PasswordStrengthEventArgs arguments)
                arguments.PasswordStrength = CurrentPasswordStrength = arguments.Password.ToString().GetPasswordStrength();
        }

        #endregion
    }
}
