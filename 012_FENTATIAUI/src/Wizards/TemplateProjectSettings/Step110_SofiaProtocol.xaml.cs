/*
 * Wizard page for Sofia protocol settings, bound to the shared template-project view model while
 * shown and unbound when hidden. When the installation is connected, it listens to communication
 * events on the UI thread and caches the latest controller info reply for the read-from-controller
 * button. While logging is switched on, it also appends controller log notifications to a rolling
 * text box. Four spin editors skip zero when stepping between -1 and 1.
 */
using Clipboard = System.Windows.Clipboard;
using FENTATIA.UI.Extensions;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Notifications;

namespace FENTATIA.UI.Wizards.TemplateProjectSettings
{
    public partial class Step110_SofiaProtocol : WizardStepPage
    {
        #region Class Initialization 

        /// <summary>
        /// Fetched from the singleton on every access. Commands are sent through it, while
        /// connection checks and event subscription go through Installation.CommunicationManager.
        /// </summary>
        internal InstallationCommunicationManager CommunicationManager => InstallationCommunicationManager.GetInstance();

        /// <summary>
        /// Last Controller_GetInfo reply seen by the event handler; null until one arrives, and
        /// replaced by each later reply.
        /// </summary>
        FENTATIA.IO.RemoteCommands.Controller.Controller_GetInfo _ctrlInfo { get; set; }

        public Step110_SofiaProtocol()
        {
            InitializeComponent();
            IPageViewModel = new BaseWizardPageViewModel();
            // Placeholder name; LocalizeComponent overwrites it on the next line.
            UIStepName = new BaseStringKey("Sofia protocol", null);
            LocalizeComponent();

            // Only a connected installation subscribes here and enables the read-from-controller
            // and logging controls.
            if (Installation.CommunicationManager.IsConnected)
            {
                Installation.CommunicationManager.CommunicationChanged += CommunicationManager_CommunicationChanged;

                lblReadFromController.IsEnabled = true;
                bReadFromController.IsEnabled = true;
                // OnBeforeShow collapses this tab again each time the page is displayed.
                tiSofiaLog.Visibility = Visibility.Visible;
                btnStartLogging.IsEnabled = btnStopLogging.IsEnabled = btnCopySofiaLogToClipboard.IsEnabled = true;
            }
            else
            {
                lblReadFromController.IsEnabled = false;
                bReadFromController.IsEnabled = false;
                btnStartLogging.IsEnabled = btnStopLogging.IsEnabled = btnCopySofiaLogToClipboard.IsEnabled = false;
            }
        }

        /// <summary>
        /// Only the state is copied before queuing; e.Command is read when the queued action runs.
        /// Queuing to the dispatcher means controls and the cached fields are touched on the UI
        /// thread.
        /// </summary>
        private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            var state = e.State;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                Cursor = Cursors.Arrow;
                // Events for any other state only reset the cursor.
                if (state == CommunicationManagerEventArgs.States.Connected)
                {
                    // Any GetInfo reply is cached for RbReadFromController_OnClick, whether or not
                    // that button sent the request.
                    if (e.Command is FENTATIA.IO.RemoteCommands.Controller.Controller_GetInfo)
                    {
                        _ctrlInfo = e.Command as FENTATIA.IO.RemoteCommands.Controller.Controller_GetInfo;
                    }
                    else if (e.Command is Notify_LogMessage && _isLogging)
                    {
                        ManageReceivedData_Notify(e.Command.GetFullClone() as Notify_LogMessage);
                    }
                }
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <summary>
        /// Keeps the log near 200 lines by removing one leading line per message once the count
        /// exceeds 200, then appends the text and scrolls to the end.
        /// </summary>
        private void ManageReceivedData_Notify(Notify_LogMessage response)
        {
            txtSofiaLog.Dispatcher.InvokeIfRequired(() =>
            {
                // Example: at 201 lines the first line, with its line break, is cut, leaving 200
                // before the append. Only one line goes per call, so a message carrying several
                // lines can push the count above 200 for a while.
                if (txtSofiaLog.LineCount > 200)
                {
                    txtSofiaLog.Select(0, txtSofiaLog.GetLineLength(0));
                    txtSofiaLog.SelectedText = string.Empty;
                }

                txtSofiaLog.AppendText(response.LogMessage);
                // Moving the caret to the end makes any later typing or selection start after the
                // newest text; ScrollToEnd keeps the latest message in view.
                txtSofiaLog.CaretIndex = txtSofiaLog.Text.Length;
                txtSofiaLog.ScrollToEnd();
            }, DispatcherPriority.ApplicationIdle);
        }

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;
        /// <summary>
        /// The cast throws InvalidCastException if the wizard hosts a view model of another type.
        /// </summary>
        private TemplateProjectSettingsViewModel WizardViewModel => (TemplateProjectSettingsViewModel) this.IWizardViewModel;

        #endregion
        
        #region Public Methods
        /// <summary>
        /// Subscribes only if connected at show time. Both grids bind to the shared wizard view
        /// model, so edits on this page go straight into the template-project settings.
        /// </summary>
        protected override void OnBeforeShow()
        {
            if (Installation.CommunicationManager.IsConnected)
            {
                Installation.CommunicationManager.CommunicationChanged += CommunicationManager_CommunicationChanged;
            }

            this.grdContent.DataContext = WizardViewModel;
            this.grdContentAdvancedSettings.DataContext = WizardViewModel;

            // Outside debug mode the advanced settings tab is hidden, and this code never shows it
            // again.
            if (!Installation.GetInstance().IsDebugMode)
            {
                this.tiSofiaAdvancedSettings.Visibility = Visibility.Collapsed;
            }

            this.tiSofiaLog.Visibility = Visibility.Collapsed;
        }
        
        /// <summary>
        /// Undoes OnBeforeShow. Removing the handler stops log and controller-info updates while
        /// the page is hidden, and clearing DataContext detaches both grids from the view model.
        /// </summary>
        protected override void OnBeforeHide()
        {
            Installation.CommunicationManager.CommunicationChanged -= CommunicationManager_CommunicationChanged;

            this.grdContent.DataContext = null;
            this.grdContentAdvancedSettings.DataContext = null;
        }

        #endregion

        #region Localization

        /// <summary>
        /// Labels take the key object as Content, while each YesCaption gets an explicit string
        /// conversion of the key.
        /// </summary>
        private void LocalizeComponent()
        {
            UIStepName = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.PageTitle;

            this.ynIsEnabledSofiaProtocol.YesCaption = (string)Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.EnableProtocol;

            this.lblSofiaCupsNumber.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.CupsNumber;
            this.lblSofiaSx2WebMacAddress.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.ControllerMacAddress;
            this.lblSofiaSx2WebSerialNumber.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.ControllerSerialNumber;
            this.lblSofiServerUrl.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.ServerUrl;
            this.lblReadFromController.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.ReadParamsFromController;

            this.ynIsSofiaCestTimeFormat.YesCaption = (string)Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.UseCestTimeFormat;

            this.lblSofiaSendTimeoutDefault.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.SendTimeout;
            this.lblSofiaBulkTimeoutDefault.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.BulkTimeout;
            this.lblSofiaBulkIntervalDefault.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.BulkInterval;
            this.lblSofiaLibraryLockIntervalDefault.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.LibraryLockInterval;

            this.lblSofiaSslCertificate.Content = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.SslCertificate;

            this.tiSofiaAdvancedSettings.Header = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.TabTitle;
            this.tiPageSofiaSettings.Header = Localization.Keys.Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.TabTitle;
        }
        
        #endregion
        
        /// <summary>
        /// Sends a GetInfo request, then fills serial number and MAC address from _ctrlInfo. That
        /// field is set only by the dispatcher-queued event handler, so this click shows the reply
        /// cached before it. If no reply has been cached yet, the method returns and both boxes
        /// keep their values.
        /// </summary>
        private void RbReadFromController_OnClick(object sender, RoutedEventArgs e)
        {
            if (!Installation.CommunicationManager.IsConnected)
            {
                return;
            }

            CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());

            if (_ctrlInfo == null)
            {
                return;
            }

            this.teSofiaSx2WebSerialNumber.Text = _ctrlInfo.ControllerSerialNumber;
            this.teSofiaSx2WebMacAddress.Text = _ctrlInfo.ControllerMacAddress;
        }

        /// <summary>
        /// Copies only the lines the log still holds after ManageReceivedData_Notify's trimming.
        /// </summary>
        private void BtnCopySofiaLogToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            Clipboard.SetDataObject(this.txtSofiaLog.Text);
        }

        /// <summary>
        /// Gate read by the event handler; log messages are appended only while it is true.
        /// </summary>
        private bool _isLogging;
        private void BtnStartLogging_OnClick(object sender, RoutedEventArgs e)
        {
            if (!Installation.CommunicationManager.IsConnected)
            {
                return;
            }

            // Asks the controller for verbose Sofia-category logging; the flag is raised only
            // after the request has been sent.
            this.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LoggingSetLevel(FENTATIA.IO.Logging.Logging.LoggingCategoryType.Sofia, FENTATIA.IO.Logging.Logging.LoggingLevelType.Verbose));
            _isLogging = true;
        }

        /// <summary>
        /// Only clears the flag, and no command goes to the controller here; later log
        /// notifications are dropped by the handler. When disconnected, the early return leaves the
        /// flag set.
        /// </summary>
        private void BtnStopLogging_OnClick(object sender, RoutedEventArgs e)
        {
            if (!Installation.CommunicationManager.IsConnected)
            {
                return;
            }

            _isLogging = false;
        }

        /// <summary>
        /// Makes 0 unreachable by single steps: stepping up from -1 to 0 jumps to 1, and stepping
        /// down from 1 to 0 jumps to -1. Other changes, such as typing 0 over 5, keep 0. Setting
        /// the value raises this event again with old value 0, which matches neither branch, so it
        /// does not loop. Convert.ToInt32 turns a null value into 0.
        /// </summary>
        private void SpSofiaSendTimeout_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaSendTimeout.EditValue = this.spSofiaSendTimeout.Value = 1;
            }
            else if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaSendTimeout.EditValue = this.spSofiaSendTimeout.Value = -1;
            }
        }

        /// <summary>
        /// Same zero-skipping rule as SpSofiaSendTimeout_OnEditValueChanged, applied to the bulk
        /// timeout editor.
        /// </summary>
        private void SpSofiaBulkTimeout_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaBulkTimeout.EditValue = this.spSofiaBulkTimeout.Value = 1;
            }
            else if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaBulkTimeout.EditValue = this.spSofiaBulkTimeout.Value = -1;
            }
        }

        /// <summary>
        /// Same zero-skipping rule, applied to the bulk interval editor.
        /// </summary>
        private void SpSofiaBulkInterval_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaBulkInterval.EditValue = this.spSofiaBulkInterval.Value = 1;
            }
            else if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaBulkInterval.EditValue = this.spSofiaBulkInterval.Value = -1;
            }
        }

        /// <summary>
        /// Same zero-skipping rule, applied to the library lock interval editor.
        /// </summary>
        private void SpSofiaLibraryLockInterval_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaLibraryLockInterval.EditValue = this.spSofiaLibraryLockInterval.Value = 1;
            }
            else if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                this.spSofiaLibraryLockInterval.EditValue = this.spSofiaLibraryLockInterval.Value = -1;
            }
        }
    }
}
