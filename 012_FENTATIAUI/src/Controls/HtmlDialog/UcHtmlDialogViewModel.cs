/*
 * Holds the text, link and close command for a dialog whose message is built from localized
 * templates filled with the controller image version, a required version and the current tool
 * version. UpdateDialogText reads those versions from the Installation singleton and writes
 * htmlString and htmlLink. Every property setter raises PropertyChanged only when the value really
 * changes, so bound listeners refresh once per change. The constructor wires CloseWindow to a
 * CloseWindowCommand that calls back into OnCloseWindow. OnCloseWindow closes whatever IWindow is
 * stored in ParentWindow, so the owner must assign ParentWindow before that command runs.
 */
namespace FENTATIA.UI.Controls.HtmlDialog
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Events;
    using FENTATIA.Model.Configurations;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using ICommand = System.Windows.Input.ICommand;
    using FENTATIA.Remote.TcpClients;
    using FENTATIA.Remote.TcpClients.Dispatcher;
    using FENTATIA.UI.Controls.HtmlDialog.Commands;

    /// <summary>
    /// view model class for the UC html dialog, expose the dialog text and link
    /// </summary>
    public class UcHtmlDialogViewModel : BaseViewModel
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

        /// <summary>
        /// Apart from their initializers, the backing fields below are written only by their
        /// property setters, so every stored change is paired with a PropertyChanged notification.
        /// </summary>
        private bool _isConnected;
        
        private bool _isWaitingForController;
        
        private string _waitingControllerString;
        
        private bool _unlocked;

        private string _password;
        
        private int _remainingAttempts;
        
        private string _remainingAttemptsLabel;
        
        private Visibility _attemptCounterVisibility;
        
        private ICommand _closeWindow;
        
        private IWindow _parentWindow;
        
        /// <summary>
        /// Starts as an empty string rather than null, so the constructor's assignment of
        /// string.Empty hits the equality guard and raises no event; the same holds for _htmlLink.
        /// </summary>
        private string _htmlString = string.Empty;

        private string _htmlLink = string.Empty;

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
                // Equality guard: assigning the value already held returns before the field or any
                // listener is touched, so repeated assignments raise no PropertyChanged.
                if (this._isConnected == value)
                {
                    return;
                }

                this._isConnected = value;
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
                // The ordinal comparison treats strings that differ only in letter case as
                // different, so they do notify; null and empty are also unequal, so switching
                // between them notifies as well.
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

            // Only code inside this class can change Unlocked; outside callers can only read it.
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
                // The static object.Equals handles null on either side; CloseWindowCommand does
                // not override Equals, so in that case this is a reference comparison.
                if (Equals(this._closeWindow, value))
                {
                    return;
                }

                this._closeWindow = value;
                this.OnPropertyChanged(nameof(this.CloseWindow));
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
                // object.Equals defers to the IWindow implementation's own Equals once both sides
                // are non-null, so that implementation decides whether a new window counts as a
                // change.
                if (Equals(this._parentWindow, value))
                {
                    return;
                }

                this._parentWindow = value;
                this.OnPropertyChanged(nameof(this.ParentWindow));
            }
        }

        /// <summary>
        /// Resolved through Installation.GetInstance() on every access rather than stored, so
        /// UpdateDialogText reads whichever installation is current when it is called.
        /// </summary>
        public static Installation CurrInstallation => Installation.GetInstance();
        /// <summary>
        /// Html String
        /// </summary>
        public string htmlString
        {
            get
            {
                return this._htmlString;
            }

            set
            {
                if (string.Equals(this._htmlString, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._htmlString = value;
                // nameof yields the lowercase name "htmlString", which is the exact property name
                // listeners must match.
                this.OnPropertyChanged(nameof(this.htmlString));
            }
        }

        /// <summary>
        /// html link
        /// </summary>
        public string htmlLink
        {
            get
            {
                return this._htmlLink;
            }

            set
            {
                if (string.Equals(this._htmlLink, value, StringComparison.Ordinal))
                {
                    return;
                }

                this._htmlLink = value;
                this.OnPropertyChanged(nameof(this.htmlLink));
            }
        }
        #endregion

        /// <summary>
        /// update dialog text according
        /// </summary>
        /// <param name="mandatoryVersion">The mandatory version.</param>
        public void UpdateDialogText(string mandatoryVersion)
        {
            // The arguments passed below fill the template's {0}, {1} and {2} with the controller
            // image version, mandatoryVersion and the current tool version, in that order.
            string baseMessage = FENTATIA.Localization.OldKeys.Task.FirmwareUpdate.RequiredTransitionVersion.Localize();
            // string.Format renders a null mandatoryVersion as an empty string. For example, with
            // mandatoryVersion "5.0", every {1} in the template becomes "5.0". A template that
            // refers to an index above {2} throws FormatException, and htmlString keeps its old
            // value.
            this.htmlString = string.Format(
                    baseMessage, CurrInstallation.ControllerImageVersion.ToString(false), mandatoryVersion, CurrInstallation.CurrentToolVersion.ToString(false));
            // The link template receives only mandatoryVersion, as {0}. htmlLink is set after
            // htmlString, so listeners see the text change before the link.
            this.htmlLink = string.Format(FENTATIA.Localization.OldKeys.Task.FirmwareUpdate.DescriptionLink.Localize(), mandatoryVersion);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UcHtmlDialogViewModel"/> class.
        /// </summary>
        public UcHtmlDialogViewModel()
        {
            // The command keeps a reference to this view model and looks up ParentWindow only when
            // it executes, so the window can be attached after construction.
            this.CloseWindow = new CloseWindowCommand(this);
            // Both assignments match the field initializers, so the equality guards return early
            // and neither property raises PropertyChanged here.
            this.htmlString = string.Empty;
            this.htmlLink = string.Empty;
        }

        /// <summary>
        /// Handles the CloseWindowVm command.
        /// </summary>
        public void OnCloseWindow()
        {
            // CloseWindowCommand.Execute calls this every time it runs. With ParentWindow still
            // null this throws NullReferenceException.
            this.ParentWindow.DoClose();
        }
    }
}
