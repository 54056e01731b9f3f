/*
 * Drives a password flyout with two modes: entering the password to connect to the controller, or
 * changing the password stored on the controller. SetEnterOrChange picks the mode, fills in the
 * texts and the command parameter, clears the new-password fields and opens the flyout. Each edit
 * of the new passwords reruns UpdateCommandVisibility, which shows the command only when the input
 * meets the rules of the current mode. ExecutePanelCommand acts only while that command is
 * visible. Either command sets _cmdSent before the flyout closes, because closing without a sent
 * command disconnects the controller and warns the user.
 */
using Dispatcher.Library.Json.Messages;
using NLog.Targets;
using ResourceLoader.Images;
using System;
using System.Windows;
using System.ComponentModel;
using FENTATIA.ObjectModel;
using FENTATIA.Localization;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Remote.CmtClient;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.MainView.FlyOut.Psw
{
    public class PswViewModel : BaseViewModel
    {
        #region fields
        /// <summary>
        /// Shown in enter mode; SetEnterOrChange always sets it to the opposite of
        /// modeChangeVisibility.
        /// </summary>
        private Visibility modeEnterVisibility = Visibility.Collapsed;
        #endregion
        #region fields
        private Visibility modeChangeVisibility = Visibility.Collapsed;
        #endregion
        #region fields
        private bool _isOpen;
        #endregion
        #region fields
        /// <summary>
        /// False means enter mode and true means change mode; SetEnterOrChange and
        /// UpdateCommandVisibility branch on it.
        /// </summary>
        private bool enterOrChange;
        #endregion
        #region fields
        private string message;
        #endregion
        #region fields
        private bool showOldPassword;
        #endregion
        #region fields
        private string pswOld;
        #endregion
        #region fields
        private string _psw1;
        #endregion
        #region fields
        /// <summary>
        /// Change-mode message, rebuilt by the Psw1MinLength setter with the required length filled
        /// in, and copied into Message by SetEnterOrChange.
        /// </summary>
        private string MsgChangeSafe;
        #endregion
        #region fields
        private int _Psw1MinLength;
        #endregion
        #region fields
        private string _psw2;
        #endregion
        #region fields
        private string cmdText;
        #endregion
        #region fields
        /// <summary>
        /// Either "WritePsw" or "SendPsw", matching the two cases that ExecutePanelCommand handles.
        /// </summary>
        private string cmdParameter;
        #endregion
        #region fields
        private Visibility cmdVisibility = Visibility.Collapsed;
        #endregion
        #region fields
        /// <summary>
        /// Label texts are taken from localization keys cast to string when the object is built;
        /// the setters let them be replaced later.
        /// </summary>
        private string oldTxt = (string)FENTATIA.Localization.Keys.Ctrl.Psw.Old;
        #endregion
        #region fields
        private string new1Txt = (string)FENTATIA.Localization.Keys.Ctrl.Psw.New1;
        #endregion
        #region fields
        private string new2Txt = (string)FENTATIA.Localization.Keys.Ctrl.Psw.New2;
        #endregion
        #region fields
        private bool passwordIsStrong;
        #endregion
        #region fields
        /// <summary>
        /// Set when a command goes out; the IsOpen setter reads it to tell a confirmed close from a
        /// skipped one. SetEnterOrChange clears it each time the flyout opens.
        /// </summary>
        private bool _cmdSent;
        #endregion
        #region fields
        private PanelCommand panelCmd;
        #endregion
        #region constructor
        public PswViewModel()
        {
           
            // Created before the design-mode check so that the designer also gets a bound command.
            PanelCmd = new PanelCommand(this);
            // In the designer the controller and password settings are not read, so the rest of
            // the setup is skipped.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;
            // The change message and the strength check name the editor's required length.
            Psw1MinLength = PasswordExtensions.PasswordRequiredLength;
            // Psw1 is still null at this point, so this call hides the command from the start.
            this.UpdateCommandVisibility();
        }
        #endregion
        #region properties
        public bool IsOpen
        {
            get => _isOpen;
            set
            {
                if (_isOpen != value)
                {
                    _isOpen = value;
                    OnPropertyChanged(nameof(IsOpen));

                    // Only a change to closed reaches this path. Opening never disconnects, and a
                    // close after a sent command leaves the connection alone.
                    if (_isOpen==false && _cmdSent==false)
                    {
                        // if the user did not confirm chanfing the user password
                        // when the flyout has been closed, disconnect the controller

                        CtrlManager.DisconnectFromCntrl();

                        WorkSpace.Dialog.ShowDialogWarning(FENTATIA.Localization.Keys.Ctrl.Panel.Error.PasswordSkipped);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets the mode first so that the later visibility check reads the right mode. It then
        /// resets the inputs, and only after that opens the flyout.
        /// </summary>
        public void SetEnterOrChange(bool mode)
        {
            EnterOrChange = mode;

            if (mode)
            {
                ModeEnterVisibility = Visibility.Collapsed;
                ModeChangeVisibility = Visibility.Visible;
                Message = this.MsgChangeSafe;
                CmdText = FENTATIA.Localization.Keys.Ctrl.Psw.CmdSend.Localize();
                CmdParameter = "WritePsw";

                // When the controller reports that its default password is in use, the
                // old-password field is hidden and filled with the fixed default value, so the
                // user types only the new one.
                if (CtrlManager.GetCtrlData().Psw.PswDef)
                {
                    // the default password is already being used
                    // hide the old password field and set its value to default
                    ShowOldPassword = false;
                    PswOld = "admin";
                }
                else
                {
                    ShowOldPassword = true;
                    PswOld = String.Empty;
                }
            }
            else
            {
                ModeEnterVisibility = Visibility.Visible;
                ModeChangeVisibility = Visibility.Collapsed;
                Message = FENTATIA.Localization.Keys.Ctrl.Psw.MsgEnter.Localize();
                CmdText = FENTATIA.Localization.Keys.Ctrl.Psw.CmdEnter.Localize();
                CmdParameter = "SendPsw";
                PswOld = String.Empty;
            }

            // reset additional fields
            Psw1 = String.Empty;
            // Together with the Psw1 reset just before it, this leaves Psw1 empty, so the command
            // opens hidden in both modes.
            Psw2 = String.Empty;

            UpdateCommandVisibility();

            // A transition to open never reaches the disconnect branch of the setter. If the
            // flyout is already open, this does nothing.
            IsOpen = true;

            // Cleared after opening, so that a later close without sending counts as skipped.
            _cmdSent= false;
        }

        #region properities
        public bool EnterOrChange
        {
            get => enterOrChange;
            set
            {
                if (enterOrChange == value)
                    return;

                enterOrChange = value;
                OnPropertyChanged(nameof(EnterOrChange));
            }
        }
        #endregion
        #region properities
        public string Message
        {
            get => message;
            set
            {
                if (string.Equals(message, value, StringComparison.Ordinal))
                    return;
                message = value;
                OnPropertyChanged(nameof(Message));
            }
        }
        #endregion
        #region properities
        public Visibility ModeEnterVisibility
        {
            get => modeEnterVisibility;
            set
            {
                if (modeEnterVisibility == value)
                    return;

                modeEnterVisibility = value;
                OnPropertyChanged(nameof(ModeEnterVisibility));
            }
        }
        #endregion
        #region properities
        public Visibility ModeChangeVisibility
        {
            get => modeChangeVisibility;
            set
            {
                if (modeChangeVisibility == value)
                    return;

                modeChangeVisibility = value;
                OnPropertyChanged(nameof(ModeChangeVisibility));
            }
        }
        #endregion
        #region properities
        public bool ShowOldPassword
        {
            get => showOldPassword;
            set
            {
                if (showOldPassword == value)
                    return;

                showOldPassword = value;
                OnPropertyChanged(nameof(ShowOldPassword));
            }
        }
        #endregion
        #region properities
        public string PswOld
        {
            get => pswOld;
            set
            {
                if (string.Equals(pswOld, value, StringComparison.Ordinal))
                    return;
                pswOld = value;
                OnPropertyChanged(nameof(PswOld));
            }
        }
        #endregion
        #region properities
        public string Psw1
        {
            get => _psw1;
            set
            {
                // PasswordIsStrong is updated before UpdateCommandVisibility runs, so the check
                // uses the strength of the new value. An empty or null value is never strong.
                if (_psw1 != value)
                {
                    _psw1 = value;
                    OnPropertyChanged(nameof(Psw1));
                    PasswordIsStrong = !string.IsNullOrEmpty(value) && value.GetPasswordStrength(out _, Psw1MinLength) == PasswordStrength.Strong;
                }
                // Runs even when the value is unchanged, so setting the same value again still
                // refreshes the command.
                UpdateCommandVisibility();
            }
        }
        #endregion
        #region properities
        public int Psw1MinLength
        {
            get => _Psw1MinLength;
            set
            {
                if (_Psw1MinLength != value)
                {
                    _Psw1MinLength = value;
                    // Example: with a required length of 8, the localized template is formatted
                    // with 8 as its argument. Setting the same length again skips this step and
                    // keeps the old message.
                    MsgChangeSafe = string.Format(FENTATIA.Localization.Keys.Ctrl.Psw.MsgChangeSafe.Localize(), Psw1MinLength);
                    OnPropertyChanged(nameof(Psw1MinLength));
                }
            }
        }
        #endregion
        #region properities
        public string Psw2
        {
            get => _psw2;
            set
            {
                if (_psw2 != value)
                {
                    _psw2 = value;
                    OnPropertyChanged(nameof(Psw2));
                }
                // Psw2 has no strength check; in change mode it only has to equal Psw1.
                UpdateCommandVisibility();
            }
        }
        #endregion
        #region properities
        public string CmdText
        {
            get => cmdText;
            set
            {
                if (string.Equals(cmdText, value, StringComparison.Ordinal))
                    return;
                cmdText = value;
                OnPropertyChanged(nameof(CmdText));
            }
        }
        #endregion
        #region properities
        public string CmdParameter
        {
            get => cmdParameter;
            set
            {
                if (string.Equals(cmdParameter, value, StringComparison.Ordinal))
                    return;
                cmdParameter = value;
                OnPropertyChanged(nameof(CmdParameter));
            }
        }
        #endregion
        #region properities
        public Visibility CmdVisibility
        {
            get => cmdVisibility;
            set
            {
                if (cmdVisibility == value)
                    return;

                cmdVisibility = value;
                OnPropertyChanged(nameof(CmdVisibility));
            }
        }
        #endregion
        #region properities
        public string OldTxt
        {
            get => oldTxt;
            set
            {
                if (string.Equals(oldTxt, value, StringComparison.Ordinal))
                    return;
                oldTxt = value;
                OnPropertyChanged(nameof(OldTxt));
            }
        }
        #endregion
        #region properities
        public string New1Txt
        {
            get => new1Txt;
            set
            {
                if (string.Equals(new1Txt, value, StringComparison.Ordinal))
                    return;
                new1Txt = value;
                OnPropertyChanged(nameof(New1Txt));
            }
        }
        #endregion
        #region properities
        public string New2Txt
        {
            get => new2Txt;
            set
            {
                if (string.Equals(new2Txt, value, StringComparison.Ordinal))
                    return;
                new2Txt = value;
                OnPropertyChanged(nameof(New2Txt));
            }
        }
        #endregion
        #region properities
        public bool PasswordIsStrong
        {
            get => passwordIsStrong;
            set
            {
                if (passwordIsStrong == value)
                    return;
                passwordIsStrong = value;
                OnPropertyChanged(nameof(PasswordIsStrong));
            }
        }
        #endregion
        /// <summary>
        /// Shows the command only when the input is usable. Example in change mode with Secure set:
        /// Psw1 and Psw2 equal and strong gives Visible, while an empty Psw2, any difference
        /// between them, or a weak Psw1 gives Collapsed. In enter mode any non-empty Psw1 is
        /// enough.
        /// </summary>
        private void UpdateCommandVisibility()
        {
            // no data at all – keep command hidden
            if (string.IsNullOrEmpty(Psw1))
            {
                CmdVisibility = Visibility.Collapsed;
                return;
            }

            // When the controller data does not ask for a secure password, strength is not checked
            // at all.
            bool strongOk = !CtrlManager.GetCtrlData().Psw.Secure || PasswordIsStrong;

            bool ok;
            if (EnterOrChange)           // change‑password mode
            {
                // Equals here is ordinal and case-sensitive, so two passwords that differ only in
                // case do not match.
                ok = !string.IsNullOrEmpty(Psw1) &&
                     !string.IsNullOrEmpty(Psw2) &&
                     Psw2.Equals(Psw1) && strongOk;
            }
            else
            {
                ok = true;
            }

            CmdVisibility = ok ? Visibility.Visible : Visibility.Collapsed;
        }
        #region methods
        /// <summary>
        /// Called through PanelCmd with CmdParameter. A null, empty or unknown command, or one
        /// issued while the command is hidden, does nothing.
        /// </summary>
        public void ExecutePanelCommand(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            // Reapplies the visibility rules as a guard, so input that fails them cannot be sent
            // even when this method is called directly.
            if (CmdVisibility != Visibility.Visible)
                return;

            switch (cmd)
            {
                case "WritePsw":
                    // hash the old (or default) password first
                    var oldPsw = this.PswOld;
                    // The old and the new password are both hashed with the controller's Uuid and
                    // the same two numeric arguments, so both hashes are made the same way.
                    string uuid = CtrlManager.GetCtrlData().Psw.Uuid;
                    string hash = CryptHelper.GetHashHex(oldPsw, uuid, 9376, 32);

                    // hash the new password
                    string newHash = CryptHelper.GetHashHex(this.Psw1, uuid, 9376, 32);

                    // The message carries only the two hex hashes, never the plain passwords.
                    var msg = MsgFactory.ChangeProtection(hash, newHash);
                    CtrlManager.Send(msg);

                    // Set before closing so that the IsOpen setter sees a sent command and does
                    // not disconnect.
                    _cmdSent = true;

                    //closes flyout
                    this.IsOpen = false;
                    break;

                case "SendPsw":

                    // Only the lengths are stored in the controller data; the password itself is
                    // handed to ConnectWithTls.
                    CtrlManager.GetCtrlData().Psw.PswLength = Psw1.Length;

                    CtrlManager.GetCtrlData().Psw.PswMinLength = this.Psw1MinLength;



                    // Unlike the change case, the plain password is passed on here. If this call
                    // throws, _cmdSent stays false and the flyout stays open.
                    CtrlManager.ConnectWithTls(Psw1);
                    _cmdSent = true;

                    //close flyout
                    this.IsOpen = false;

                    // Marked as entered only after the connect call has returned and the flyout
                    // has closed.
                    CtrlManager.GetCtrlData().Psw.PswEntered=true;

                    break;
            }
        }
        #endregion
        #region properities
        /// <summary>
        /// Bound by the view; PanelCommand is given this instance, and its execution comes back to
        /// ExecutePanelCommand.
        /// </summary>
        public PanelCommand PanelCmd
        {
            get => panelCmd;
            set
            {
                if (Object.Equals(panelCmd, value))
                    return;
                panelCmd = value;
                OnPropertyChanged(nameof(PanelCmd));
            }
        }
        #endregion
        #region properties
        /// <summary>
        /// Gets the CtrlManager.
        /// </summary>
        private ICtrlManager CtrlManager
        {
            // Read from the singleton on every access and never cached, so each GetCtrlData call
            // above goes through it again.
            get { return Model.CtrlManager.CtrlManager.Instance; }
        }
        #endregion
        #region properties
        /// <summary>
        /// Factory to create messages
        /// </summary>
        protected ICmtClientMessageFactory MsgFactory
        {
            // Returns the shared factory instance on every access.
            get { return Remote.CmtClient.CmtClientMessageFactory.Instance; }
        }
        #endregion
        #region properties
        /// <summary>
        /// Gets the WorkSpace.
        /// </summary>
        private static WorkSpace WorkSpace
        {
            // Static, so it can be used without an instance; it returns the shared WorkSpace
            // instance.
            get { return WorkSpace.Instance; }
        }
        #endregion
    }
}
