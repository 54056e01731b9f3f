/*
 * Presents message boxes, file pickers and tool windows for two callers, the installation model
 * and the workspace model, by implementing both their dialog interfaces on one class. The
 * workspace members are explicit implementations that translate the workspace's choice values and
 * forward to the public methods, so both callers get the same boxes. Most methods build and show
 * their window inside a lambda passed to InvokeIfRequired on a dispatcher, copy the outcome into a
 * captured local, and return it after the call. Message-box outcomes reduce to a nullable bool
 * through GetButton and GetResult.
 */
namespace FENTATIA.UI.Windows
{
    using DevExpress.Xpf.Core;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using FENTATIA.Localization;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Tasks.DatabaseUpload;
    using FENTATIA.Model.Tasks.PasteSpecial;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Windows.ChangeDefaultProtectionController;
    using FENTATIA.UI.Windows.CheckUpdate;
    using FENTATIA.UI.Windows.DctDriverVersioning;
    using FENTATIA.UI.Windows.ModelDialogs.CopyPaste;
    using FENTATIA.UI.Windows.ModelDialogs.ControllerPassword;
    using FENTATIA.UI.Windows.ModelDialogs.ReportTimeInterval;
    using FENTATIA.UI.Windows.UnLockController;
    using FENTATIA.UI.Windows.UserNotifyLog;
    using FENTATIA.UI.Wizards;
    using Model.Tasks.ImportSccFile;
    using FENTATIA.UI.Extensions;
    using WsDialog = FENTATIA.Model.WorkSpace.Dialog;
    using Keys = FENTATIA.Localization.Keys;

    /// <summary>
    /// The dialogs of the installation (Model.Interfaces) and of the workspace (WorkSpace.Dialog): the
    /// workspace's calls run through the same dialogs, its choices mapped by name.
    /// </summary>
    public class DialogActivator : IDialog, WsDialog.IDialog
    {
        /// <summary>
        /// One backing store for both interfaces' invoker, because the workspace's setter writes to
        /// this property too.
        /// </summary>
        public IDialogInvoker DialogInvoker { get; set; }

        WsDialog.IDialogInvoker WsDialog.IDialog.DialogInvoker
        {
            // Because of the as cast, this yields null when the stored invoker does not also
            // implement the workspace's invoker interface.
            get => DialogInvoker as WsDialog.IDialogInvoker;
            set => DialogInvoker = value;
        }

        /// <summary>
        /// The workspace choice is converted first. For example, a workspace CancelOk becomes
        /// OkCancel, which GetButton then turns into an OK and Cancel button pair.
        /// </summary>
        bool? WsDialog.IDialog.ShowDialogInfo(string body, WsDialog.DialogChoices dc) => ShowDialogInfo(body, ToChoices(dc));

        bool? WsDialog.IDialog.ShowDialogWarning(string body, WsDialog.DialogChoices dc) => ShowDialogWarning(body, ToChoices(dc));

        bool? WsDialog.IDialog.ShowDialogError(string body, WsDialog.DialogChoices dc) => ShowDialogError(body, ToChoices(dc));

        WsDialog.IWindow WsDialog.IDialog.GetDeserializationLogWindow(bool startAsHidden) => GetDeserializationLogWindow(startAsHidden);

        /// <summary>
        /// Maps workspace choices to the installation's by member, not by numeric value, and any
        /// value without a case becomes Ok. Yes maps to Yes, but GetButton has no Yes case, so a
        /// workspace Yes shows a lone OK button, and clicking it returns true.
        /// </summary>
        private static DialogChoices ToChoices(WsDialog.DialogChoices dc)
        {
            switch (dc)
            {
                case WsDialog.DialogChoices.Yes:
                    return DialogChoices.Yes;
                case WsDialog.DialogChoices.YesNo:
                    return DialogChoices.YesNo;
                case WsDialog.DialogChoices.YesNoCancel:
                    return DialogChoices.YesNoCancel;
                case WsDialog.DialogChoices.CancelOk:
                    return DialogChoices.OkCancel;
                default:
                    return DialogChoices.Ok;
            }
        }

        private void OnDialogInvokerActivated(object sender, EventArgs e)
        {
        }

        private void OnDialogInvokerDeactivated(object sender, EventArgs e)
        {
        }

        public bool? ShowDialogInfo(string body, DialogChoices dc = DialogChoices.Ok)
        {
            // Starts at None, so that if the box result is never assigned, GetResult turns it into
            // null.
            MessageBoxResult mbr = MessageBoxResult.None;

            // The box goes through the application dispatcher so that callers on worker threads
            // get it on the UI thread. mbr is read right after this call, so the code relies on
            // InvokeIfRequired running the lambda before it returns.
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                // The caption comes from the localized generic Info key, and the icon matches the
                // method: Information here, Warning and Error in the two methods below.
                mbr = DXMessageBox.Show(body, Keys.Application.UserMessages.Generic.Info, GetButton(dc), MessageBoxImage.Information);
            }, DispatcherPriority.Normal);

            return GetResult(mbr);
        }

        public bool? ShowDialogWarning(string body, DialogChoices dc = DialogChoices.Ok)
        {
            MessageBoxResult mbr = MessageBoxResult.None;

            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                mbr = DXMessageBox.Show(body, Keys.Application.UserMessages.Generic.Warning, GetButton(dc), MessageBoxImage.Warning);
            }, DispatcherPriority.Normal);

            return GetResult(mbr);
        }

        public bool? ShowDialogError(string body, DialogChoices dc = DialogChoices.Ok)
        {
            MessageBoxResult mbr = MessageBoxResult.None;

            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                mbr = DXMessageBox.Show(body, Keys.Application.UserMessages.Generic.Error, GetButton(dc), MessageBoxImage.Error);
            }, DispatcherPriority.Normal);
            return GetResult(mbr);
        }

        /// <summary>
        /// Defaults to a single OK button, and any choice without a case, such as Yes, keeps that
        /// default.
        /// </summary>
        private static MessageBoxButton GetButton(DialogChoices dc)
        {
            MessageBoxButton mbb = MessageBoxButton.OK;
            switch (dc)
            {
                case DialogChoices.Ok:
                    mbb = MessageBoxButton.OK;
                    break;
                case DialogChoices.YesNo:
                    mbb = MessageBoxButton.YesNo;
                    break;
                case DialogChoices.YesNoCancel:
                    mbb = MessageBoxButton.YesNoCancel;
                    break;
                case DialogChoices.OkCancel:
                    mbb = MessageBoxButton.OKCancel;
                    break;
                default:
                    break;
            }

            return mbb;
        }

        /// <summary>
        /// OK and Yes both give true and No gives false. Cancel, None and any other result give
        /// null, so a cancelled or unanswered box stays distinct from an explicit No.
        /// </summary>
        private static bool? GetResult(MessageBoxResult mbr)
        {
            bool? b = null;
            switch (mbr)
            {
                case MessageBoxResult.OK:
                    b = true;
                    break;
                case MessageBoxResult.Yes:
                    b = true;
                    break;
                case MessageBoxResult.No:
                    b = false;
                    break;
                default:
                    break;
            }

            return b;
        }

        /// <summary>
        /// The singleton is looked up on each access rather than cached, so the save dialog uses
        /// the document's default directory as it is at call time.
        /// </summary>
        private Installation Installation
        {
            get { return Installation.GetInstance(); }
        }

        /// <summary>
        /// Shown on the UI thread whatever thread calls, like the messages. Returns an empty string
        /// when the user cancels.
        /// </summary>
        public string GetFileDialog(string filter, string defaultExt, string startUpPath = "")
        {
            string retString = string.Empty;
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = filter
                };
                // Without a start path, InitialDirectory stays unset and the system decides where
                // the dialog opens.
                if (!string.IsNullOrEmpty(startUpPath))
                {
                    openFileDialog.InitialDirectory = startUpPath;
                }
                openFileDialog.DefaultExt = defaultExt;
                // Single selection, so FileName holds exactly one path.
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == true)
                {
                    retString = openFileDialog.FileName;
                }
            }, DispatcherPriority.Normal);

            return retString;
        }

        /// <summary>
        /// Always starts in the project's default directory and returns null on cancel. Like
        /// GetFileDialog, it is shown on the UI thread.
        /// </summary>
        public FileInfo GetSaveFileDialog(string defaultExt, string defaultFilter, string filename = "")
        {
            FileInfo fileInfo = null;
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                SaveFileDialog sfd = new SaveFileDialog
                {
                    FileName = filename,
                    Filter = defaultFilter,
                    DefaultExt = defaultExt,
                    InitialDirectory = Installation.Document.UserProjectDefaultDirectory
                };
                if (sfd.ShowDialog() == true)
                {
                    // The FileInfo only wraps the chosen path; the file need not exist yet, as
                    // usual for a save target.
                    fileInfo = new FileInfo(sfd.FileName);
                }
            }, DispatcherPriority.Normal);
            return fileInfo;
        }

        public string GetUserPasswordDialog()
        {
            // Stays empty when the dialog is not confirmed, so a cancel and a confirmed blank
            // password both return an empty string.
            string userPassword = string.Empty;
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                PasswordDialogWindow passwordDialog = new PasswordDialogWindow();
                bool? dialogResult = passwordDialog.ShowDialog();
                if (dialogResult == true)
                {
                    // Read from the window's text box after ShowDialog has returned, while the
                    // closed window object is still referenced.
                    userPassword = passwordDialog.txtStandardLevelPassword.Text;
                }
            }, DispatcherPriority.Normal);

            return userPassword;
        }

        public PasteSpecialParameters GetUserPasteSpecialParamsDialog()
        {
            // The lambda replaces this default instance in both branches: with the window's
            // parameters on confirmation, or with null otherwise.
            PasteSpecialParameters pasteSpecialParams = new PasteSpecialParameters();
            Application.Current.Dispatcher.InvokeIfRequired(() =>
            {
                CopyPasteOptionsWindow passwordDialog = new CopyPasteOptionsWindow();
                bool? dialogResult = passwordDialog.ShowDialog();
                if (dialogResult == true)
                {
                    pasteSpecialParams = passwordDialog.GetPasteSpecialParameters();
                }
                else
                {
                    // cancel paste-op if the user has cancelled the paste-special-options dialog
                    pasteSpecialParams = null;
                }
            }, DispatcherPriority.Normal);

            return pasteSpecialParams;
        }

        public ReportTimeInterval GetReportTimeInterval()
        {
            // Unlike the message and file dialogs, this window is created and shown on the calling
            // thread without going through a dispatcher. The method returns null unless the user
            // confirms.
            ReportTimeIntervalWindow reportingDate = new ReportTimeIntervalWindow();
            bool? dialogResult = reportingDate.ShowDialog();

            if (dialogResult == true)
            {
                return reportingDate.ReportInterval;
            }

            return null;
        }

        public bool GetSccElementToImport(Model.Tasks.ImportSccFile.Task sccTimporTask)
        {
            // Delegates entirely to the wizard helper, passing the import task through and
            // returning its bool as is.
            return WizardHelper.GetSccUserSelectedElement(sccTimporTask);
        }

        public IWindow GetDeserializationLogWindow(bool startAsHidden = true)
        {
            // Falls back to the calling thread's dispatcher, which WPF creates if the thread has
            // none, so the window can be built even when no Application object exists.
            Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            DctDriverVersioningWindow wnd = null;

            dispatcher.InvokeIfRequired(() =>
            {
                // Created without being shown by default; the caller receives it and controls it
                // through the returned IWindow.
                wnd = new DctDriverVersioningWindow();

                if (!startAsHidden)
                {
                    // Setting Visibility to Visible shows the window modelessly, so the method
                    // returns while the window stays open.
                    wnd.Visibility = Visibility.Visible;
                }
            }, DispatcherPriority.Normal);

            return wnd;
        }

        public IWindow GetCheckUpdateWindow(string fullVersionString, string buildDateString, string releaseNotesMarkdown)
        {
            Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            CheckUpdateWindow wnd = null;

            dispatcher.InvokeIfRequired(() =>
            {
                // The window is only constructed here, never shown; the caller shows it through
                // the returned IWindow.
                wnd = new CheckUpdateWindow(fullVersionString, buildDateString, releaseNotesMarkdown);
            }, DispatcherPriority.Normal);

            return wnd;
        }

        public IWindow GetUserNotifyLogWindow(string windowsTitle, bool startAsHidden = true)
        {
            Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
            UserNotifyLogWindow wnd = null;

            dispatcher.InvokeIfRequired(() =>
            {
                wnd = new UserNotifyLogWindow();
                // The title is set inside the dispatcher call because the window belongs to that
                // dispatcher's thread.
                wnd.Title = windowsTitle;

                if (!startAsHidden)
                {
                    wnd.Visibility = Visibility.Visible;
                }
            }, DispatcherPriority.Normal);

            return wnd;
        }

        public void OpenChangeProtectionController()
        {
            Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            ChangeDefaultProtectionController.ChangeDefaultProtectionController wnd = null;

            dispatcher.InvokeIfRequired(() =>
            {
                // ShowDialog blocks inside the dispatcher call until the window closes; its result
                // is discarded and the method returns nothing.
                wnd = new ChangeDefaultProtectionController.ChangeDefaultProtectionController();
                wnd.ShowDialog();
            }, DispatcherPriority.Normal);
        }

        public void OpenUnLockControllerWindow()
        {
            Dispatcher dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            FENTATIA.UI.Windows.UnLockController.UnLockController wnd = null;

            dispatcher.InvokeIfRequired(() =>
            {
                wnd = new FENTATIA.UI.Windows.UnLockController.UnLockController();
                // Shown modally like the protection window above, so the caller waits until it
                // closes, and no outcome is passed back.
                wnd.ShowDialog();
            }, DispatcherPriority.Normal);
        }
    }
}
