/*
 * Backs the test-modem panel. It holds the APN, credentials and 4G flag the user edits, plus
 * progress-bar state, and each property raises PropertyChanged only on a real change.
 * CopyFromSettings and CopyToSettings exchange these four values with the workspace modem
 * settings, writing only after an OK/Cancel confirmation. OnInitData also decides from the
 * connection state and the controller's address whether the modem command is enabled. OnCommandSet
 * starts CtrlManager.TaskTestModem with the current values, and OnStatusEvent mirrors the reported
 * progress into the bar.
 */
using System;
using Keys = FENTATIA.Localization.Keys;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.ObjectModel;
using FENTATIA.WebHelp;
using FENTATIA.Localization;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestModem
{
    public class TestModemViewModel : CtrlPanelViewModel
    {
        private string _apn;
        private string _userName;
        private string _password;
        private bool _enable4G;
        private bool _enableCmdModem;

        private int _barTotal;
        private int _barProgress;
        private string _barString;
        private Visibility _barVisibility;

        private string _apnTxt = FENTATIA.Localization.Keys.Ctrl.TestModem.Apn;
        private string _userNameTxt = FENTATIA.Localization.Keys.Ctrl.TestModem.UserName;
        private string _passwordTxt = FENTATIA.Localization.Keys.Ctrl.TestModem.Password;
        private string _enable4GTxt = FENTATIA.Localization.Keys.Ctrl.TestModem.Enable4G;
        private string _copyFromSettingsTxt = FENTATIA.Localization.Keys.Ctrl.TestModem.CopyFromSettings;
        private string _copyToSettingsTxt = FENTATIA.Localization.Keys.Ctrl.TestModem.CopyToSettings;

        public TestModemViewModel(CtrlViewModel vm) : base(vm)
        {
            // Starts with the modem command disabled; OnInitData recomputes the flag from the
            // connection state.
            EnableCmdModem = false;
            IsCollapsed = true;
            Title = Keys.Ctrl.TestModem.Title;
            CmdText = Keys.Ctrl.TestModem.CmdSend;
            CmdParameter = "TestModem";
            InitData();
        }

        protected override void OnInitData()
        {
            // Resets the editable values to empty strings with Enable4G on, and hides the bar with
            // zero progress.
            Apn = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            Enable4G = true;

            BarTotal = 0;
            BarProgress = 0;
            BarString = string.Empty;
            BarVisibility = Visibility.Collapsed;

            // The command is enabled only when the controller is connected and its address text
            // matches this one fixed address exactly. A connected controller at any other address,
            // or no connection at all, leaves it disabled. The plain string equality means a
            // differently formatted address, for instance one with leading zeros, does not match.
            if (CtrlManager.IsConnected && CtrlManager.ControllerIpAddress == "192.168.254.254")
            {
                EnableCmdModem = true;
            }
            else
            {
                EnableCmdModem = false;
            }
        }

        public void CopyFromSettings()
        {
            // Reads the workspace modem settings again for each field; only these four values are
            // shared with the settings.
            Apn = WorkSpace.GetModemSettings().APN;
            UserName = WorkSpace.GetModemSettings().Username;
            Password = WorkSpace.GetModemSettings().Password;
            Enable4G = WorkSpace.GetModemSettings().Enable4G;
        }

        public void CopyToSettings()
        {
            // Settings are overwritten only when the nullable dialog result is true; Cancel, or
            // closing without a choice, leaves them as they were.
            bool? result = WorkSpace.Dialog.ShowDialogInfo(Keys.Ctrl.Panel.CopyToSettingsMsg, Model.WorkSpace.Dialog.DialogChoices.OkCancel);
            if (result!=null && (bool)result)
            {
                WorkSpace.GetModemSettings().APN = Apn;
                WorkSpace.GetModemSettings().Username = UserName;
                WorkSpace.GetModemSettings().Password = Password;
                WorkSpace.GetModemSettings().Enable4G = Enable4G;
            }
        }

        public string Apn
        {
            get { return _apn; }
            set
            {
                // Ordinal comparison makes the guard case-sensitive, so an APN changed only in
                // letter case still raises PropertyChanged.
                if (string.Equals(_apn, value, StringComparison.Ordinal)) return;
                _apn = value;
                OnPropertyChanged("Apn");
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (string.Equals(_userName, value, StringComparison.Ordinal)) return;
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (string.Equals(_password, value, StringComparison.Ordinal)) return;
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        public bool Enable4G
        {
            get { return _enable4G; }
            set
            {
                if (_enable4G == value) return;
                _enable4G = value;
                OnPropertyChanged("Enable4G");
            }
        }

        /// <summary>
        /// Gates the modem command and raises PropertyChanged, so listeners see the value
        /// OnInitData computes.
        /// </summary>
        public bool EnableCmdModem
        {
            get { return _enableCmdModem; }
            set
            {
                if (_enableCmdModem == value) return;
                _enableCmdModem = value;
                OnPropertyChanged("EnableCmdModem");
            }
        }

        /// <summary>
        /// Filled only from test-modem status reports in OnStatusEvent and zeroed by OnInitData.
        /// </summary>
        public int BarTotal
        {
            get { return _barTotal; }
            set
            {
                if (_barTotal == value) return;
                _barTotal = value;
                OnPropertyChanged("BarTotal");
            }
        }

        public int BarProgress
        {
            get { return _barProgress; }
            set
            {
                if (_barProgress == value) return;
                _barProgress = value;
                OnPropertyChanged("BarProgress");
            }
        }

        public string BarString
        {
            get { return _barString; }
            set
            {
                if (string.Equals(_barString, value, StringComparison.Ordinal)) return;
                _barString = value;
                OnPropertyChanged("BarString");
            }
        }

        public Visibility BarVisibility
        {
            get { return _barVisibility; }
            set
            {
                if (_barVisibility == value) return;
                _barVisibility = value;
                OnPropertyChanged("BarVisibility");
            }
        }

        public string ApnTxt
        {
            get { return _apnTxt; }
            set
            {
                if (string.Equals(_apnTxt, value, StringComparison.Ordinal)) return;
                _apnTxt = value;
                OnPropertyChanged("ApnTxt");
            }
        }

        public string UserNameTxt
        {
            get { return _userNameTxt; }
            set
            {
                if (string.Equals(_userNameTxt, value, StringComparison.Ordinal)) return;
                _userNameTxt = value;
                OnPropertyChanged("UserNameTxt");
            }
        }

        public string PasswordTxt
        {
            get { return _passwordTxt; }
            set
            {
                if (string.Equals(_passwordTxt, value, StringComparison.Ordinal)) return;
                _passwordTxt = value;
                OnPropertyChanged("PasswordTxt");
            }
        }

        public string Enable4GTxt
        {
            get { return _enable4GTxt; }
            set
            {
                if (string.Equals(_enable4GTxt, value, StringComparison.Ordinal)) return;
                _enable4GTxt = value;
                OnPropertyChanged("Enable4GTxt");
            }
        }

        /// <summary>
        /// Loads the image again on every read; nothing is cached in this view model.
        /// </summary>
        public ImageSource CopyFromSettingsImage
        {
            get
            {
                return ObjManager.LoadImage("Ctrl/ImportSettings.svg");
            }
        }

        public string CopyFromSettingsTxt
        {
            get { return _copyFromSettingsTxt; }
            set
            {
                if (string.Equals(_copyFromSettingsTxt, value, StringComparison.Ordinal)) return;
                _copyFromSettingsTxt = value;
                OnPropertyChanged("CopyFromSettingsTxt");
            }
        }

        public ImageSource CopyToSettingsImage
        {
            get
            {
                return ObjManager.LoadImage("Ctrl/SaveSettings.svg");
            }
        }

        public string CopyToSettingsTxt
        {
            get { return _copyToSettingsTxt; }
            set
            {
                if (string.Equals(_copyToSettingsTxt, value, StringComparison.Ordinal)) return;
                _copyToSettingsTxt = value;
                OnPropertyChanged("CopyToSettingsTxt");
            }
        }

        protected override void OnCommandSet()
        {
            // Passes the four current values unchanged; EnableCmdModem is not checked here.
            CtrlManager.TaskTestModem(Apn, UserName, Password, Enable4G);
        }

        protected override void OnStatusEvent(Model.CtrlManager.CtrlData.CtrlData d)
        {
            // With test data, progress, total and message (null turned into an empty string) are
            // copied and the bar is shown. Otherwise only the bar is hidden, and the old values
            // stay until the next report.
            if (d.TestModem.DataReceived)
            {
                BarProgress = d.TestModem.Progress;
                BarTotal = d.TestModem.Total;
                BarString = d.TestModem.Message ?? "";
                BarVisibility = Visibility.Visible;
            }
            else
            {
                BarVisibility = Visibility.Collapsed;
            }

            // The error text shows while no system data has been received, independently of the
            // test state.
            EnableSettings(!d.System.DataReceived);
        }

        protected override string OnGetClipBoardTxt()
        {
            // Copies only the framed title, so no entered values such as the APN or password reach
            // the clipboard.
            return Separator + Title + Environment.NewLine + Separator;
        }
    }
}
