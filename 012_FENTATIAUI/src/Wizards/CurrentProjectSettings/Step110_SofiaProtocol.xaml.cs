/*
 * Drives the Sofia protocol settings page of the wizard. While the page is shown, its grids are
 * bound to the wizard's CurrentProjectSettingsViewModel. When the controller link is up, the page
 * can fetch the controller serial number and MAC address and stream controller log lines into a
 * text box. Replies come through the CommunicationChanged event and are queued onto the UI thread,
 * where they are stored as the latest controller info or, while the logging flag is set, appended
 * to the log. The page subscribes in the constructor and OnBeforeShow and unsubscribes in
 * OnBeforeHide.
 */
using Clipboard = System.Windows.Clipboard;
using FENTATIA.UI.Extensions;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.CurrentProjectSettings
{
    using Wizards = FENTATIA.Localization.Keys.Wizards;

    public partial class Step110_SofiaProtocol : WizardStepPage
    {
        #region Constructor

        public Step110_SofiaProtocol()
        {
            InitializeComponent();

            IPageViewModel = new BaseWizardPageViewModel();
            // Placeholder name; LocalizeComponent below overwrites it with the localized page
            // title.
            UIStepName = new BaseStringKey("Sofia protocol");

            // Must follow InitializeComponent, because it writes captions into the named controls
            // that InitializeComponent creates.
            LocalizeComponent();

            // The connection is checked only here, so the enabled state of the controller controls
            // reflects the link at construction time. OnBeforeShow does not recheck it, and the
            // disconnected branch leaves the log tab's visibility as the markup sets it.
            if (Installation.CommunicationManager.IsConnected)
            {
                Installation.CommunicationManager.CommunicationChanged +=
                    CommunicationManager_CommunicationChanged;

                lblReadFromController.IsEnabled = true;
                bReadFromController.IsEnabled = true;
                tiSofiaLog.Visibility = Visibility.Visible;
                btnStopLogging.IsEnabled =
                    btnCopySofiaLogToClipboard.IsEnabled =
                        btnStartLogging.IsEnabled = true;
            }
            else
            {
                lblReadFromController.IsEnabled = false;
                bReadFromController.IsEnabled = false;
                btnStopLogging.IsEnabled =
                    btnCopySofiaLogToClipboard.IsEnabled =
                        btnStartLogging.IsEnabled = false;
            }
        }

        #endregion

        #region Deklaration / Definition

        /// <summary>
        /// Set by the start button and cleared by the stop button; while false, the event handler
        /// drops incoming log notifications.
        /// </summary>
        private bool _isLogging;

        /// <summary>
        /// Resolves the instance on each access and is used only to send commands. Connection
        /// checks and event subscription go through Installation.CommunicationManager instead.
        /// </summary>
        internal InstallationCommunicationManager CommunicationManager
        {
            get { return InstallationCommunicationManager.GetInstance(); }
        }

        /// <summary>
        /// Latest controller info received through CommunicationChanged. It stays null until the
        /// first Controller_GetInfo reply is handled and is read by the read-from-controller
        /// button.
        /// </summary>
        private Controller_GetInfo _ctrlInfo { get; set; }

        #endregion

        #region Communication manager events

        /// <summary>
        /// Queues the work on the page's dispatcher so fields and controls are touched on the UI
        /// thread. The state is copied before queuing, while e.Command is read when the delegate
        /// runs.
        /// </summary>
        private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            var state = e.State;

            Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Resets the cursor for every event, whatever its state or command.
                    Cursor = Cursors.Arrow;

                    if (state == CommunicationManagerEventArgs.States.Connected)
                    {
                        // Controller info is only stored here; the read button copies it into the
                        // text fields later.
                        if (e.Command is Controller_GetInfo info)
                        {
                            _ctrlInfo = info;
                            return;
                        }

                        // Log notifications are forwarded only while logging is on; other commands
                        // and non-Connected states are ignored.
                        if (e.Command is Notify_LogMessage notify && _isLogging)
                        {
                            ManageReceivedData_Notify(notify.GetFullClone() as Notify_LogMessage);
                        }
                    }
                }),
                DispatcherPriority.Normal);
        }

        #endregion

        #region Data / Events

        /// <summary>
        /// Keeps the log near 200 lines: each message that arrives while LineCount exceeds 200
        /// removes just the first line before appending. For example, at 201 lines one line goes
        /// and the new text is added.
        /// </summary>
        private void ManageReceivedData_Notify(Notify_LogMessage response)
        {
            txtSofiaLog.Dispatcher.InvokeIfRequired(() =>
                {
                    if (txtSofiaLog.LineCount > 200)
                    {
                        txtSofiaLog.Select(0, txtSofiaLog.GetLineLength(0));
                        // TextBox.Cut removes the selected first line and also places it on the
                        // clipboard.
                        txtSofiaLog.Cut();
                    }

                    txtSofiaLog.AppendText(response.LogMessage);
                    // Caret and scroll move to the end so the newest message stays in view.
                    txtSofiaLog.CaretIndex = txtSofiaLog.Text.Length;
                    txtSofiaLog.ScrollToEnd();
                },
                DispatcherPriority.ApplicationIdle);
        }

        #endregion

        #region Wizard page derived object

        private BaseWizardPageViewModel PageViewModel
        {
            get { return IPageViewModel; }
        }

        #endregion

        #region Wizard derived object

        private CurrentProjectSettingsViewModel WizardViewModel
        {
            // Yields null when the wizard view model is of another type, which leaves both grids
            // without a DataContext.
            get { return IWizardViewModel as CurrentProjectSettingsViewModel; }
        }

        #endregion

        #region Event handler

        protected override void OnBeforeShow()
        {
            // Removing before adding keeps the page subscribed only once, even though the
            // constructor may already have subscribed. The pair runs only when connected.
            if (Installation.CommunicationManager.IsConnected)
            {
                Installation.CommunicationManager.CommunicationChanged -=
                    CommunicationManager_CommunicationChanged;
                Installation.CommunicationManager.CommunicationChanged +=
                    CommunicationManager_CommunicationChanged;
            }

            grdContent.DataContext = WizardViewModel;
            grdContentAdvancedSettings.DataContext = WizardViewModel;

            // The advanced settings tab is collapsed outside debug mode; nothing on this page
            // makes it visible again.
            if (!Model.Installation.Installation.GetInstance().IsDebugMode)
            {
                tiSofiaAdvancedSettings.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Unsubscribes whether or not connected, and clears the DataContexts so the hidden page
        /// stops binding to the wizard view model.
        /// </summary>
        protected override void OnBeforeHide()
        {
            Installation.CommunicationManager.CommunicationChanged -=
                CommunicationManager_CommunicationChanged;

            grdContent.DataContext = null;
            grdContentAdvancedSettings.DataContext = null;
        }
        #endregion

        #region Localization

        private void LocalizeComponent()
        {
            UIStepName = Wizards.SystemSettings.Pages.SofiaProtocolPage.PageTitle;

            ynIsEnabledSofiaProtocol.YesCaption = Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.EnableProtocol;
            lblSofiaCupsNumber.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.CupsNumber;

            lblSofiaSx2WebMacAddress.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.ControllerMacAddress;
            lblSofiaSx2WebSerialNumber.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.ControllerSerialNumber;
            lblSofiServerUrl.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.ServerUrl;
            lblReadFromController.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.ReadParamsFromController;
            ynIsSofiaCestTimeFormat.YesCaption = Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.UseCestTimeFormat;

            lblSofiaSendTimeoutDefault.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.SendTimeout;
            lblSofiaBulkTimeoutDefault.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.BulkTimeout;
            lblSofiaBulkIntervalDefault.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.BulkInterval;
            lblSofiaLibraryLockIntervalDefault.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.DefaultValues.LibraryLockInterval;

            lblSofiaSslCertificate.Content = Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.SslCertificate;

            tiSofiaAdvancedSettings.Header = Wizards.SystemSettings.Pages.SofiaProtocolPage.AdvancedSettingsTab.TabTitle;
            tiPageSofiaSettings.Header = Wizards.SystemSettings.Pages.SofiaProtocolPage.SettingsTab.TabTitle;
            tiSofiaLog.Header = Wizards.SystemSettings.Pages.SofiaProtocolPage.LogsTab.TabTitle;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sends a GetInfo request, then fills the fields from _ctrlInfo. The reply is stored by
        /// the CommunicationChanged handler through Dispatcher.BeginInvoke, which cannot run until
        /// this handler returns. So the fields show info from an earlier reply, and while _ctrlInfo
        /// is still null nothing is filled.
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

            teSofiaSx2WebSerialNumber.Text = _ctrlInfo.ControllerSerialNumber;
            teSofiaSx2WebMacAddress.Text = _ctrlInfo.ControllerMacAddress;
        }

        private void BtnCopySofiaLogToClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            Clipboard.SetDataObject(txtSofiaLog.Text);
        }

        /// <summary>
        /// Starts controller logging and sets the Sofia category to Verbose, then sets the flag so
        /// the event handler forwards log notifications.
        /// </summary>
        private void BtnStartLogging_OnClick(object sender, RoutedEventArgs e)
        {
            if (!Installation.CommunicationManager.IsConnected)
            {
                return;
            }

            CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LoggingStart());
            CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LoggingSetLevel(IO.Logging.Logging.LoggingCategoryType.Sofia, IO.Logging.Logging.LoggingLevelType.Verbose));
            _isLogging = true;
        }

        /// <summary>
        /// When disconnected, returns before sending, so the flag keeps its value.
        /// </summary>
        private void BtnStopLogging_OnClick(object sender, RoutedEventArgs e)
        {
            if (!Installation.CommunicationManager.IsConnected)
            {
                return;
            }

            CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LoggingStop());
            _isLogging = false;
        }

        /// <summary>
        /// Makes the editor skip 0 between -1 and 1: stepping up from -1 to 0 lands on 1, and
        /// stepping down from 1 to 0 lands on -1. Other moves to 0, such as 5 to 0, are kept.
        /// Convert.ToInt32 turns a null value into 0, so neither rule fires for it. If setting
        /// EditValue raises this event again, old 0 and new ±1 match neither rule, so it stops
        /// there.
        /// </summary>
        private void SpSofiaSendTimeout_OnEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaSendTimeout.EditValue = spSofiaSendTimeout.Value = 1;
            }

            if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaSendTimeout.EditValue = spSofiaSendTimeout.Value = -1;
            }
        }

        /// <summary>
        /// Same skip-over-zero rule between -1 and 1, applied to the bulk timeout editor.
        /// </summary>
        private void SpSofiaBulkTimeout_OnEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaBulkTimeout.EditValue = spSofiaBulkTimeout.Value = 1;
            }

            if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaBulkTimeout.EditValue = spSofiaBulkTimeout.Value = -1;
            }
        }

        /// <summary>
        /// Same skip-over-zero rule between -1 and 1, applied to the bulk interval editor.
        /// </summary>
        private void SpSofiaBulkInterval_OnEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaBulkInterval.EditValue = spSofiaBulkInterval.Value = 1;
            }

            if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaBulkInterval.EditValue = spSofiaBulkInterval.Value = -1;
            }
        }

        /// <summary>
        /// Same skip-over-zero rule between -1 and 1, applied to the library lock interval editor.
        /// </summary>
        private void SpSofiaLibraryLockInterval_OnEditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (Convert.ToInt32(e.OldValue) == -1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaLibraryLockInterval.EditValue = spSofiaLibraryLockInterval.Value = 1;
            }

            if (Convert.ToInt32(e.OldValue) == 1 && Convert.ToInt32(e.NewValue) == 0)
            {
                spSofiaLibraryLockInterval.EditValue = spSofiaLibraryLockInterval.Value = -1;
            }
        }

        #endregion
    }
}
