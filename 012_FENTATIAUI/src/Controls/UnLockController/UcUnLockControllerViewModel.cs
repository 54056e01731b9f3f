/*
 * Drives a dialog that unlocks the connected controller by sending a password over a TLS connect.
 * The constructor seeds display state, picks a Dispatcher, creates SendToControllerCommand and
 * CloseWindowCommand, and subscribes to the remote dispatcher client's connection events so that
 * IsConnected follows the link. SendToControllerCommand re-evaluates CanExecute whenever
 * IsConnected or Password changes, and enables sending only while connected with a non-empty
 * password. A successful OnSendToController sets Unlocked and closes ParentWindow.
 * CloseWindowCommand unsubscribes the stored events, calls OnDisconnect while Unlocked is still
 * false, and then closes the window through OnCloseWindow.
 */
namespace FENTATIA.UI.Controls.UnLockController
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Events;
    using FENTATIA.IO;
    using FENTATIA.Model.Configurations;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using ICommand = System.Windows.Input.ICommand;
    using FENTATIA.Remote.TcpClients;
    using FENTATIA.Remote.TcpClients.Dispatcher;
    using FENTATIA.Remote.TcpClients.Dispatcher.Events;
    using FENTATIA.UI.Controls.UnLockController.Commands;

    /// <summary>
    /// view model class for the UC unlock controller, expose properties and functions to unlock the connected controller
    /// </summary>
    public class UcUnLockControllerViewModel : BaseViewModel
    {
        #region Read Only Members

        /// <summary>
        /// attributes with different event id
        /// </summary>
        private readonly int _eventPublishedId;
        
        private readonly int _eventMessageTimeoutId;

        private readonly int _eventCommunicationManagerEventId;

        private string _getFeedbackType = string.Empty;

        #endregion

        #region Backing Field

        private bool _isConnected;
        
        private bool _isWaitingForController;
        
        private string _waitingControllerString;
        
        /// <summary>
        /// Starts false and becomes true only through OnUnLock after a successful TLS connect;
        /// CloseWindowCommand reads it to decide whether to call OnDisconnect.
        /// </summary>
        private bool _unlocked;

        /// <summary>
        /// Starts null until the constructor assigns string.Empty, which makes the first assignment
        /// a real change.
        /// </summary>
        private string _password;
        
        private int _remainingAttempts;
        
        private string _remainingAttemptsLabel;
        
        private Visibility _attemptCounterVisibility;
        
        /// <summary>
        /// Holds a Visibility, not text; the constructor makes it Visible only when the controller
        /// data reports a default password.
        /// </summary>
        private Visibility _defaultPasswordMessage;
        
        private ICommand _closeWindow;

        private ICommand _sendToController;
        
        private IWindow _parentWindow;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the dispatcher.
        /// </summary>
        public Dispatcher Dispatcher { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this._isConnected;
            }

            set
            {
                // Equality guard: assigning the current value returns early, so reconnect events
                // that repeat the same state raise nothing.
                if (this._isConnected == value)
                {
                    return;
                }

                this._isConnected = value;
                // SendToControllerCommand listens for this property name and raises
                // CanExecuteChanged, so the send action is re-checked on every connect and
                // disconnect.
                this.OnPropertyChanged(nameof(this.IsConnected));
            }
        }
        
        /// <summary>
        /// Gets the current communication manager.
        /// </summary>
        /// <value>
        /// The current communication manager.
        /// </value>
        internal InstallationCommunicationManager CurrCommunicationManager => Installation.GetInstance().CommunicationManager;

        /// <summary>
        /// Gets the remote dispatcher client.
        /// </summary>
        internal IRemoteDispatcherClient RemoteDispatcherClient => DispatcherClientFactory.GetRemoteDispatcherClient();

        /// <summary>
        /// Current configuration
        /// </summary>
        internal ConfigurationModel CurrentConfigurationModel => ConfigurationModel.Instance;

        /// <summary>
        /// Gets the event service.
        /// </summary>
        /// <value>
        /// The event service.
        /// </value>
        private static IEventService EvtService => FactoryEventService.GetEventService();

        /// <summary>
        /// Waiting for controller
        /// </summary>
        public bool IsWaitingForController
        {
            get
            {
                return this._isWaitingForController;
            }

            set
            {
                if (this._isWaitingForController == value)
                {
                    return;
                }

                this._isWaitingForController = value;
                this.OnPropertyChanged(nameof(this.IsWaitingForController));
            }
        }

        /// <summary>
        /// Waiting for controller text
        /// </summary>
        public string WaitingControllerString
        {
            get
            {
                return this._waitingControllerString;
            }

            set
            {
                if (string.Equals(this._waitingControllerString, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._waitingControllerString = value;
                this.OnPropertyChanged(nameof(this.WaitingControllerString));
            }
        }

        /// <summary>
        /// Gets a value indicating whether unlocked.
        /// </summary>
        public bool Unlocked
        {
            get
            {
                return this._unlocked;
            }

            // Private setter: only OnUnLock and the constructor in this class change Unlocked.
            private set
            {
                if (this._unlocked == value)
                {
                    return;
                }

                this._unlocked = value;
                this.OnPropertyChanged(nameof(this.Unlocked));
            }
        }

        /// <summary>
        /// Gets the password as text.
        /// </summary>
        public string Password
        {
            get
            {
                return this._password;
            }

            set
            {
                // The ordinal comparison means a change of letter case counts as a real change and
                // triggers the send command's CanExecute re-check.
                if (string.Equals(this._password, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._password = value;
                this.OnPropertyChanged(nameof(this.Password));
            }
        }

        /// <summary>
        /// Remaining attempts
        /// </summary>
        public int RemainingAttempts
        {
            get
            {
                return this._remainingAttempts;
            }

            set
            {
                if (this._remainingAttempts == value)
                {
                    return;
                }

                this._remainingAttempts = value;
                this.OnPropertyChanged(nameof(this.RemainingAttempts));
            }
        }

        /// <summary>
        /// Gets or sets the remaining attempts label.
        /// </summary>
        public string RemainingAttemptsLabel
        {
            get
            {
                return this._remainingAttemptsLabel;
            }

            set
            {
                if (string.Equals(this._remainingAttemptsLabel, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._remainingAttemptsLabel = value;
                this.OnPropertyChanged(nameof(this.RemainingAttemptsLabel));
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the attempt counter.
        /// </summary>
        public Visibility AttemptCounterVisibility
        {
            get
            {
                return this._attemptCounterVisibility;
            }

            set
            {
                if (this._attemptCounterVisibility == value)
                {
                    return;
                }

                this._attemptCounterVisibility = value;
                this.OnPropertyChanged(nameof(this.AttemptCounterVisibility));
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the default password message.
        /// </summary>
        public Visibility DefaultPasswordMessage
        {
            get
            {
                return this._defaultPasswordMessage;
            }

            set
            {
                if (this._defaultPasswordMessage == value)
                {
                    return;
                }

                this._defaultPasswordMessage = value;
                this.OnPropertyChanged(nameof(this.DefaultPasswordMessage));
            }
        }

        /// <summary>
        /// Gets or sets the command close window.
        /// </summary>
        public ICommand CloseWindow
        {
            get
            {
                return this._closeWindow;
            }

            set
            {
                if (Equals(this._closeWindow, value))
                {
                    return;
                }

                this._closeWindow = value;
                this.OnPropertyChanged(nameof(this.CloseWindow));
            }
        }

        /// <summary>
        /// Gets or sets the command send to controller.
        /// </summary>
        public ICommand SendToController
        {
            get
            {
                return this._sendToController;
            }

            set
            {
                if (Equals(this._sendToController, value))
                {
                    return;
                }

                this._sendToController = value;
                this.OnPropertyChanged(nameof(this.SendToController));
            }
        }

        /// <summary>
        /// Gets or sets the parent window.
        /// </summary>
        public IWindow ParentWindow
        {
            get
            {
                return this._parentWindow;
            }

            set
            {
                // object.Equals defers to the IWindow implementation's Equals when both sides are
                // non-null.
                if (Equals(this._parentWindow, value))
                {
                    return;
                }

                this._parentWindow = value;
                this.OnPropertyChanged(nameof(this.ParentWindow));
            }
        }

        #endregion 

        /// <summary>
        /// Initializes a new instance of the <see cref="UcUnLockControllerViewModel"/> class.
        /// </summary>
        public UcUnLockControllerViewModel()
        {
            // Hidden is the fallback; it switches to Visible below only when the controller
            // reports a default password.
            this.DefaultPasswordMessage = Visibility.Hidden;
            // In this class the default-password flag is read only here, at construction; later
            // changes in the controller data do not update DefaultPasswordMessage.
            bool? isDefaultPassword = FENTATIA.Model.CtrlManager.CtrlManager.Instance.GetCtrlData().Psw.PswDef;
            // A null PswDef counts as "not default"; the check is equivalent to comparing the
            // nullable with true.
            if (isDefaultPassword != null && isDefaultPassword.GetValueOrDefault())
            {
                this.DefaultPasswordMessage = Visibility.Visible;

            }

            // Literal English text rather than a localization key.
            this.WaitingControllerString = "Waiting for controller";
            // Uses the WPF application's dispatcher when an Application exists, otherwise the
            // constructing thread's dispatcher. It must be set before the Password assignment
            // below, because SendToControllerCommand routes CanExecuteChanged through it.
            this.Dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            // Created before Password and IsConnected are assigned, so its PropertyChanged handler
            // already receives those first changes.
            this.SendToController = new SendToControllerCommand(this);
            this.CloseWindow = new CloseWindowCommand(this);
            // _password is null at this point and string.Equals(null, string.Empty) is false, so
            // this raises PropertyChanged and then CanExecuteChanged; CanExecute stays false
            // because the password is empty.
            this.Password = string.Empty;
            // Unlocked and IsWaitingForController already default to false, so these two
            // assignments raise no notification.
            this.Unlocked = false;
            this.IsWaitingForController = false;
            // Snapshot of the client's current state, kept in step afterwards by the handlers
            // below; if the client is already connected, this raises a change and re-checks the
            // send command.
            this.IsConnected = this.RemoteDispatcherClient.IsConnected;
            this.AttemptCounterVisibility = Visibility.Collapsed;
            this.RemainingAttempts = 3;
            // These handlers capture this view model and run on whatever thread the client raises
            // them; SendToControllerCommand moves its CanExecuteChanged onto Dispatcher through
            // InvokeIfRequired.
            this.RemoteDispatcherClient.Connected += (sender, args) =>
            {
                this.IsConnected = true;
            };

            // Disconnection and connection error leave the same state: not waiting and not
            // connected, which disables sending.
            this.RemoteDispatcherClient.Disconnected += (sender, args) =>
            {
                this.IsWaitingForController = false;
                this.IsConnected = false;
            };

            this.RemoteDispatcherClient.ConnectionError += (sender, args) =>
            {
                this.IsWaitingForController = false;
                this.IsConnected = false;
            };
        }

        /// <summary>
        /// Handles the SendToController command.
        /// </summary>
        internal void OnSendToController()
        {
            // Only the length is kept on the manager. The password text itself goes to
            // the controller manager's TLS connect.
            this.CurrCommunicationManager.PasswordLength = this.Password.Length;
            // HostAddress comes from the same client whose events drive IsConnected. On true the
            // view model is marked unlocked and the window closes. On false nothing here changes,
            // so the dialog stays open with the typed password.
            if (FENTATIA.Model.CtrlManager.CtrlManager.Instance.ConnectWithTls(this.RemoteDispatcherClient.HostAddress, this.Password))
            {
                // Unlocked is set before DoClose, so any later run of CloseWindowCommand sees true
                // and skips OnDisconnect.
                this.OnUnLock();
                this.ParentWindow.DoClose();
            }
        }

        /// <summary>
        /// Handles the CloseWindowVm command.
        /// </summary>
        public void OnCloseWindow()
        {
            // CloseWindowCommand reaches this only when its parameter is not "ClosingWindow",
            // after it has unsubscribed events and, if still locked, called OnDisconnect.
            this.ParentWindow.DoClose();
        }

        /// <summary>
        /// Handles the UnSubscribeEvent command.
        /// </summary>
        public void OnUnSubscribeEvent()
        {
            // CloseWindowCommand calls this first on every execution, whether or not the window is
            // then closed through OnCloseWindow.
            EvtService.UnSubscribe(this._eventPublishedId);
            EvtService.UnSubscribe(this._eventMessageTimeoutId);
            EvtService.UnSubscribe(this._eventCommunicationManagerEventId);
        }

        /// <summary>
        /// Handles the Unlock event
        /// </summary>
        private void OnUnLock()
        {
            // The only place in this class that sets Unlocked to true, reached from
            // OnSendToController after ConnectWithTls returns true.
            this.Unlocked = true;
        }

        /// <summary>
        /// disconnects from controller
        /// </summary>
        public void OnDisconnect()
        {
            // Called by CloseWindowCommand only when Unlocked is false, so closing a dialog that
            // never unlocked also calls DisconnectFromController on the current communication
            // manager.
            this.CurrCommunicationManager.DisconnectFromController();
        }
    }
}
