/*
 * Drives the password panel: it reads the password flags from the control data in CtrlManager,
 * decides which inputs and messages to show, checks the entered passwords and sends a
 * protection-change message. The setters of Enable and the three password fields feed
 * UpdateCommandVisibility, which recomputes the visibilities, Message, CanWritePsw and
 * CmdVisibility from the current control data. A _disableUpdate flag stops that recomputation from
 * re-entering itself when it assigns those same properties, and OnInitData uses the flag to reset
 * the fields before one final recompute. OnCommandSet, after a yes/no warning, hashes the old and
 * new passwords with the control data's Uuid and sends both; OnStatusEvent clears the received
 * flag and recomputes.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Psw
{
    public class PswViewModel : CtrlPanelViewModel
    {
        System.Windows.Visibility _enableVisibility = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _changeVisibility = System.Windows.Visibility.Collapsed;
        System.Windows.Visibility _oldVisibility = System.Windows.Visibility.Collapsed;
        bool _isDefault, _passwordIsStrong, _showPasswordRequirements, _canWritePsw;
        /// <summary>
        /// The label and message fields start out holding localization keys and can be replaced
        /// through their public setters; only MsgChangeSafe is built from a localized template.
        /// </summary>
        string com_enableName = FENTATIA.Localization.Keys.Ctrl.Psw.Enable;
        string com_oldName = FENTATIA.Localization.Keys.Ctrl.Psw.Old;
        string com_new1Name = FENTATIA.Localization.Keys.Ctrl.Psw.New1;
        string com_new2Name = FENTATIA.Localization.Keys.Ctrl.Psw.New2;
        string com_msgDefault = FENTATIA.Localization.Keys.Ctrl.Psw.MsgDefault;
        string com_msgChange = FENTATIA.Localization.Keys.Ctrl.Psw.MsgChange;
        string com_msgChangeDefault = FENTATIA.Localization.Keys.Ctrl.Psw.MsgChangeDefault;

        /// <summary>
        /// _disableUpdate is the re-entrancy guard for UpdateCommandVisibility: while it is true,
        /// that method returns at once.
        /// </summary>
        bool _enable, _disableUpdate;
        int _PswMinLength;
        string _passwordOld, _password, _password2;
        System.Windows.Media.ImageSource _pswStatus;
        string _pswStatusTooltip, _msgChangeSafe;

        public PswViewModel(CtrlViewModel vm) : base(vm)
        {
            IsCollapsed = true;
            Title = FENTATIA.Localization.Keys.Ctrl.Psw.Title;
            CmdText = FENTATIA.Localization.Keys.Ctrl.Psw.CmdSend;
            CmdParameter = "WritePsw";
            InitData();
        }

        protected override void OnInitData()
        {
            // Raising the guard lets every reset below run without each setter starting a
            // recompute from half-reset state; the call at the end recomputes once with the guard
            // lowered.
            _disableUpdate = true;
            Enable = false;
            IsDefault = false;
            EnableVisibility = System.Windows.Visibility.Collapsed;
            ChangeVisibility = System.Windows.Visibility.Collapsed;
            OldVisibility = System.Windows.Visibility.Collapsed;
            CanWritePsw = false;
            PasswordOld = string.Empty;
            Password = string.Empty;
            Password2 = string.Empty;
            _disableUpdate = false;
            UpdateCommandVisibility();
        }

        public bool IsDefault
        {
            get => _isDefault;
            set
            {
                if (_isDefault == value)
                    return;
                _isDefault = value;
                OnPropertyChanged(nameof(IsDefault));
            }
        }

        public System.Windows.Visibility EnableVisibility
        {
            get => _enableVisibility;
            set
            {
                if (_enableVisibility == value)
                    return;
                _enableVisibility = value;
                OnPropertyChanged(nameof(EnableVisibility));
            }
        }

        public System.Windows.Visibility ChangeVisibility
        {
            get => _changeVisibility;
            set
            {
                if (_changeVisibility == value)
                    return;
                _changeVisibility = value;
                OnPropertyChanged(nameof(ChangeVisibility));
            }
        }

        public System.Windows.Visibility OldVisibility
        {
            get => _oldVisibility;
            set
            {
                if (_oldVisibility == value)
                    return;
                _oldVisibility = value;
                OnPropertyChanged(nameof(OldVisibility));
            }
        }

        public bool PasswordIsStrong
        {
            get => _passwordIsStrong;
            set
            {
                if (_passwordIsStrong == value)
                    return;
                _passwordIsStrong = value;
                OnPropertyChanged(nameof(PasswordIsStrong));
            }
        }

        public bool ShowPasswordRequirements
        {
            get => _showPasswordRequirements;
            set
            {
                if (_showPasswordRequirements == value)
                    return;
                _showPasswordRequirements = value;
                OnPropertyChanged(nameof(ShowPasswordRequirements));
            }
        }

        public bool CanWritePsw
        {
            get => _canWritePsw;
            set
            {
                if (_canWritePsw == value)
                    return;
                _canWritePsw = value;
                OnPropertyChanged(nameof(CanWritePsw));
            }
        }

        public bool Enable
        {
            get => _enable;
            set
            {
                // Only a real change recomputes, so when UpdateCommandVisibility assigns Enable
                // the nested call happens only on a change and then stops at the guard.
                if (_enable != value)
                {
                    _enable = value;
                    OnPropertyChanged(nameof(Enable));
                    UpdateCommandVisibility();
                }
            }
        }

        public string PasswordOld
        {
            get => _passwordOld;
            set
            {
                if (_passwordOld != value)
                {
                    _passwordOld = value;
                    OnPropertyChanged(nameof(PasswordOld));
                }
                // Unlike Enable, the recompute runs even when the value is unchanged, so assigning
                // the same text again still refreshes CanWritePsw and CmdVisibility.
                UpdateCommandVisibility();
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (_password != value)
                {
                    _password = value;
                    OnPropertyChanged(nameof(Password));
                    // Strength is re-evaluated only when the text changes. Null or empty gives
                    // false without calling GetPasswordStrength, and any result below Strong also
                    // gives false. The length passed is PasswordExtensions.PasswordRequiredLength,
                    // not PswMinLength.
                    PasswordIsStrong = !string.IsNullOrEmpty(value) && FENTATIA.UI.Common.PasswordExtensions.GetPasswordStrength(value, out _,
                        FENTATIA.UI.Common.PasswordExtensions.PasswordRequiredLength) == DevExpress.Xpf.Editors.PasswordStrength.Strong;
                }
                UpdateCommandVisibility();
            }
        }

        public string Password2
        {
            get => _password2;
            set
            {
                if (_password2 != value)
                {
                    _password2 = value;
                    OnPropertyChanged(nameof(Password2));
                }
                UpdateCommandVisibility();
            }
        }

        public int PswMinLength
        {
            get => _PswMinLength;
            set
            {
                if (_PswMinLength != value)
                {
                    _PswMinLength = value;
                    // The new length fills placeholder 0 of the localized template. Because the
                    // field starts at 0 and equal values are skipped, MsgChangeSafe stays
                    // unassigned until a non-zero length is set.
                    MsgChangeSafe = string.Format(FENTATIA.Localization.Keys.Ctrl.Psw.MsgChangeSafe.Localize(), _PswMinLength);
                    OnPropertyChanged(nameof(PswMinLength));
                }
            }
        }

        public System.Windows.Media.ImageSource PswStatus
        {
            get => _pswStatus;
            set
            {
                if (Equals(_pswStatus, value))
                    return;
                _pswStatus = value;
                OnPropertyChanged(nameof(PswStatus));
            }
        }

        public string PswStatusTooltip
        {
            get => _pswStatusTooltip;
            set
            {
                // The comparison is ordinal, so only an exact text change raises PropertyChanged.
                if (string.Equals(_pswStatusTooltip, value, System.StringComparison.Ordinal))
                    return;
                _pswStatusTooltip = value;
                OnPropertyChanged(nameof(PswStatusTooltip));
            }
        }

        public string EnableTxt
        {
            get => com_enableName;
            set
            {
                if (string.Equals(com_enableName, value, System.StringComparison.Ordinal))
                    return;
                com_enableName = value;
                OnPropertyChanged(nameof(EnableTxt));
            }
        }

        public string OldTxt
        {
            get => com_oldName;
            set
            {
                if (string.Equals(com_oldName, value, System.StringComparison.Ordinal))
                    return;
                com_oldName = value;
                OnPropertyChanged(nameof(OldTxt));
            }
        }

        public string New1Txt
        {
            get => com_new1Name;
            set
            {
                if (string.Equals(com_new1Name, value, System.StringComparison.Ordinal))
                    return;
                com_new1Name = value;
                OnPropertyChanged(nameof(New1Txt));
            }
        }

        public string New2Txt
        {
            get => com_new2Name;
            set
            {
                if (string.Equals(com_new2Name, value, System.StringComparison.Ordinal))
                    return;
                com_new2Name = value;
                OnPropertyChanged(nameof(New2Txt));
            }
        }

        public string MsgChangeSafe
        {
            get => _msgChangeSafe;
            set
            {
                if (string.Equals(_msgChangeSafe, value, System.StringComparison.Ordinal))
                    return;
                _msgChangeSafe = value;
                OnPropertyChanged(nameof(MsgChangeSafe));
            }
        }

        public string MsgDefault
        {
            get => com_msgDefault;
            set
            {
                if (string.Equals(com_msgDefault, value, System.StringComparison.Ordinal))
                    return;
                com_msgDefault = value;
                OnPropertyChanged(nameof(MsgDefault));
            }
        }

        public string MsgChange
        {
            get => com_msgChange;
            set
            {
                if (string.Equals(com_msgChange, value, System.StringComparison.Ordinal))
                    return;
                com_msgChange = value;
                OnPropertyChanged(nameof(MsgChange));
            }
        }

        public string MsgChangeDefault
        {
            get => com_msgChangeDefault;
            set
            {
                if (string.Equals(com_msgChangeDefault, value, System.StringComparison.Ordinal))
                    return;
                com_msgChangeDefault = value;
                OnPropertyChanged(nameof(MsgChangeDefault));
            }
        }

        /// <summary>
        /// Recomputes the panel state from the control data in this order: default flag, message
        /// and visibilities from the Secure and PswDef flags, then the status image and CanWritePsw
        /// from the entered passwords, and last CmdVisibility. The guard stays raised for the whole
        /// run, so the setters it calls do not recurse into it.
        /// </summary>
        private void UpdateCommandVisibility()
        {
            if (_disableUpdate)
                return;

            _disableUpdate = true;

            var ctrlData = FENTATIA.Model.CtrlManager.CtrlManager.Instance.GetCtrlData();
            // With no control data nothing is recomputed. The guard is lowered before returning so
            // that later calls are not blocked.
            if (ctrlData is null)
            {
                _disableUpdate = false;
                return;
            }

            IsDefault = ctrlData.Psw.PswDef;

            MessageVisibility = System.Windows.Visibility.Visible;

            // In secure mode the enable switch is forced off and hidden, the change and
            // old-password fields are always shown, and the message is the length-based
            // MsgChangeSafe.
            if (ctrlData.Psw.Secure)
            {
                Enable = false;
                EnableVisibility = System.Windows.Visibility.Collapsed;
                ChangeVisibility = System.Windows.Visibility.Visible;
                OldVisibility = System.Windows.Visibility.Visible;
                Message = MsgChangeSafe;
            }
            else
            {
                // The OR keeps Enable once it is on. If the password is not the default, Enable is
                // forced on. Example: with PswDef true and Enable false, the switch shows, the
                // change fields stay collapsed and Message is MsgDefault. Once the user turns
                // Enable on, the change fields show, the old field hides and Message becomes
                // MsgChangeDefault.
                Enable |= !ctrlData.Psw.PswDef;
                EnableVisibility = ctrlData.Psw.PswDef ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                ChangeVisibility = Enable || !ctrlData.Psw.PswDef ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                if (Enable)
                {
                    Message = ctrlData.Psw.PswDef ? MsgChangeDefault : MsgChange;
                    OldVisibility = ctrlData.Psw.PswDef ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                    if (ctrlData.Psw.PswDef)
                    {
                        // While the default password is in use the old-password field is hidden,
                        // so PasswordOld is filled with this fixed text for OnCommandSet to hash
                        // as the old password.
                        var defaultPassword = "admin";
                        PasswordOld = defaultPassword;
                    }
                }
                else
                    Message = ctrlData.Psw.PswDef ? MsgDefault : MsgChange;
            }
            // An empty new password shows the level-0 image with a tooltip key and blocks writing.
            // The image and tooltip are assigned only in this branch, and ShowPasswordRequirements
            // only in the other one.
            if (string.IsNullOrEmpty(Password))
            {
                PswStatus = ObjManager.LoadImage("Ctrl/Password/SecurityLevel0.svg");
                PswStatusTooltip = FENTATIA.Localization.Keys.Ctrl.Psw.MsgLevel0;
                CanWritePsw = false;
            }
            else
            {
                ShowPasswordRequirements = ctrlData.Psw.Secure;
                if (ctrlData.Psw.Secure)
                {
                    // Secure mode additionally requires a non-empty old password and
                    // PasswordIsStrong, which the Password setter computes.
                    CanWritePsw = ChangeVisibility == System.Windows.Visibility.Visible && !string.IsNullOrEmpty(PasswordOld) && !string.IsNullOrEmpty(Password) &&
                        !string.IsNullOrEmpty(Password2) && Password2.Equals(Password) && PasswordIsStrong;
                }
                else
                {
                    // Outside secure mode the old password is not checked. The change fields must
                    // be visible and both new entries must be non-empty and equal, compared
                    // case-sensitively.
                    CanWritePsw = ChangeVisibility == System.Windows.Visibility.Visible && !string.IsNullOrEmpty(Password) &&
                        !string.IsNullOrEmpty(Password2) && Password2.Equals(Password);
                }
            }

            // The send command is shown only when the entered data passes the checks above.
            CmdVisibility = CanWritePsw ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            _disableUpdate = false;
        }

        protected override void OnCommandGet()
        {
        }

        protected override void OnCommandSet()
        {
            // GetValueOrDefault turns a closed dialog with no answer into false, so only an
            // explicit yes goes on to send.
            if (!WorkSpace.Dialog.ShowDialogWarning(FENTATIA.Localization.Keys.Application.Message.Questions.PasswordChangeDisconnect, FENTATIA.Model.WorkSpace.Dialog.DialogChoices.YesNo).GetValueOrDefault())
                return;

            // Both hashes use the same Uuid and the same numeric arguments, so the old and new
            // values are derived in the same way.
            var uuid = FENTATIA.Model.CtrlManager.CtrlManager.Instance.GetCtrlData().Psw.Uuid;
            var oldHash = FENTATIA.Model.Helpers.CryptHelper.GetHashHex(PasswordOld, uuid, 9376, 32);
            var newHash = FENTATIA.Model.Helpers.CryptHelper.GetHashHex(Password, uuid, 9376, 32);
            // The message carries only the two hashes; the plain passwords are not passed to
            // MsgFactory.
            var msg = MsgFactory.ChangeProtection(oldHash, newHash);
            SendSetDataCmd(msg);
        }

        protected override void OnStatusEvent(FENTATIA.Model.CtrlManager.CtrlData.CtrlData d)
        {
            // The received flag on the password data is cleared, settings are disabled, and then
            // the panel is recomputed from the current control data.
            d.Psw.DataReceived = false;
            EnableSettings(false);
            UpdateCommandVisibility();
        }

        protected override string OnGetClipBoardTxt()
        {
            // Example: with Separator "---" and Title "Pwd", the text is "---Pwd", then a new
            // line, then "---".
            return Separator + Title + System.Environment.NewLine + Separator;
        }
    }
}
