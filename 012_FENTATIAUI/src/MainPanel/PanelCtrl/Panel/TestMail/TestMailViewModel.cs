/*
 * Backs the test-mail panel. It holds the SMTP server, credentials, sender, subject and recipient
 * the user edits, plus progress-bar state, and each property raises PropertyChanged only when its
 * value actually changes. CopyFromSettings and CopyToSettings move the shared fields between these
 * properties and the workspace mail settings; writing back to the settings happens only after the
 * user confirms an OK/Cancel dialog. OnCommandSet hands the current values to
 * CtrlManager.TaskTestMail, and OnStatusEvent feeds the progress reported back into the bar
 * properties. Label texts start from localization keys, and the two button images are loaded on
 * every read.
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

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestMail
{
    public class TestMailViewModel : CtrlPanelViewModel
    {
        /// <summary>
        /// Editable test values; all ten are passed, in a fixed order, to TaskTestMail in
        /// OnCommandSet.
        /// </summary>
        private string _server;
        private int _port;
        private int _timeout;
        private string _userName;
        private string _password;
        private bool _enableCert;
        private string _sender;
        private string _senderMail;
        private string _subject;
        private string _recipient;

        /// <summary>
        /// Progress-bar state, reset by OnInitData and afterwards changed only by OnStatusEvent.
        /// </summary>
        private int _barTotal;
        private int _barProgress;
        private string _barString;
        private Visibility _barVisibility;

        /// <summary>
        /// Label texts start as localization keys and can be replaced through their setters, each
        /// of which raises PropertyChanged.
        /// </summary>
        private string _serverTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.Server;
        private string _portTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.Port;
        private string _timeoutTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.Timeout;
        private string _userNameTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.UserName;
        private string _passwordTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.Password;
        private string _enableCertTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.EnableCert;
        private string _senderTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.Sender;
        private string _senderMailTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.SenderMail;
        private string _subjectTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.Subject;
        private string _recipientTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.Recipient;
        private string _copyFromSettingsTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.CopyFromSettings;
        private string _copyToSettingsTxt = FENTATIA.Localization.Keys.Ctrl.TestMail.CopyToSettings;

        public TestMailViewModel(CtrlViewModel vm) : base(vm)
        {
            // The panel starts collapsed, and its title, command text and command parameter are
            // fixed before InitData runs.
            IsCollapsed = true;
            Title = Keys.Ctrl.TestMail.Title;
            CmdText = Keys.Ctrl.TestMail.CmdSend;
            CmdParameter = "TestMail";
            InitData();
        }

        protected override void OnInitData()
        {
            // Resets every editable field: strings become empty rather than null, the port starts
            // at 587, the timeout at 5, and EnableCert is on.
            Server = string.Empty;
            Port = 587;
            Timeout = 5;
            UserName = string.Empty;
            Password = string.Empty;
            EnableCert = true;
            Sender = string.Empty;
            SenderMail = string.Empty;
            Subject = string.Empty;
            Recipient = string.Empty;

            // The bar stays hidden with zero progress until OnStatusEvent reports test data.
            BarTotal = 0;
            BarProgress = 0;
            BarString = string.Empty;
            BarVisibility = Visibility.Collapsed;
        }

        public void CopyFromSettings()
        {
            // Fetches the workspace mail settings again for each field. Recipient is not copied
            // and keeps whatever the user typed. Each setter fires PropertyChanged only for values
            // that differ from the current ones.
            Server = WorkSpace.GetMailSettings().ServerSMTP;
            Port = WorkSpace.GetMailSettings().ServerPort;
            Timeout = WorkSpace.GetMailSettings().Timeout;
            UserName = WorkSpace.GetMailSettings().Username;
            Password = WorkSpace.GetMailSettings().Password;
            EnableCert = WorkSpace.GetMailSettings().EnableCert;
            Sender = WorkSpace.GetMailSettings().Sender;
            SenderMail = WorkSpace.GetMailSettings().SenderMail;
            Subject = WorkSpace.GetMailSettings().Subject;
        }

        public void CopyToSettings()
        {
            // Asks the user to confirm before overwriting the workspace mail settings.
            bool? result = WorkSpace.Dialog.ShowDialogInfo(Keys.Ctrl.Panel.CopyToSettingsMsg, Model.WorkSpace.Dialog.DialogChoices.OkCancel);
            // The nullable result counts as consent only when it is true; false or null (no choice
            // made) leaves the settings untouched.
            if (result!=null && (bool)result)
            {
                // Writes the nine shared fields back; Recipient is not saved to the settings.
                WorkSpace.GetMailSettings().ServerSMTP = Server;
                WorkSpace.GetMailSettings().ServerPort = Port;
                WorkSpace.GetMailSettings().Timeout = Timeout;
                WorkSpace.GetMailSettings().Username = UserName;
                WorkSpace.GetMailSettings().Password = Password;
                WorkSpace.GetMailSettings().EnableCert = EnableCert;
                WorkSpace.GetMailSettings().Sender = Sender;
                WorkSpace.GetMailSettings().SenderMail = SenderMail;
                WorkSpace.GetMailSettings().Subject = Subject;
            }
        }

        public string Server
        {
            get { return _server; }
            set
            {
                // Ordinal comparison makes the guard case-sensitive: changing "smtp" to "SMTP"
                // raises PropertyChanged, while assigning the same text again does nothing. Two
                // nulls also compare equal, so no notification is raised for them.
                if (string.Equals(_server, value, StringComparison.Ordinal)) return;
                _server = value;
                OnPropertyChanged("Server");
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                // Value-type setters use the same guard, so assigning the current number raises no
                // notification.
                if (_port == value) return;
                _port = value;
                OnPropertyChanged("Port");
            }
        }

        public int Timeout
        {
            get { return _timeout; }
            set
            {
                if (_timeout == value) return;
                _timeout = value;
                OnPropertyChanged("Timeout");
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

        public bool EnableCert
        {
            get { return _enableCert; }
            set
            {
                if (_enableCert == value) return;
                _enableCert = value;
                OnPropertyChanged("EnableCert");
            }
        }

        public string Sender
        {
            get { return _sender; }
            set
            {
                if (string.Equals(_sender, value, StringComparison.Ordinal)) return;
                _sender = value;
                OnPropertyChanged("Sender");
            }
        }

        public string SenderMail
        {
            get { return _senderMail; }
            set
            {
                if (string.Equals(_senderMail, value, StringComparison.Ordinal)) return;
                _senderMail = value;
                OnPropertyChanged("SenderMail");
            }
        }

        public string Subject
        {
            get { return _subject; }
            set
            {
                if (string.Equals(_subject, value, StringComparison.Ordinal)) return;
                _subject = value;
                OnPropertyChanged("Subject");
            }
        }

        public string Recipient
        {
            get { return _recipient; }
            set
            {
                if (string.Equals(_recipient, value, StringComparison.Ordinal)) return;
                _recipient = value;
                OnPropertyChanged("Recipient");
            }
        }

        /// <summary>
        /// Set from the reported total in OnStatusEvent and taken as is, with no check against
        /// BarProgress.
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

        /// <summary>
        /// Collapsed hides the bar; OnStatusEvent switches between Visible and Collapsed on every
        /// status update.
        /// </summary>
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

        /// <summary>
        /// Label setters follow the same ordinal, case-sensitive guard as the data fields.
        /// </summary>
        public string ServerTxt
        {
            get { return _serverTxt; }
            set
            {
                if (string.Equals(_serverTxt, value, StringComparison.Ordinal)) return;
                _serverTxt = value;
                OnPropertyChanged("ServerTxt");
            }
        }

        public string PortTxt
        {
            get { return _portTxt; }
            set
            {
                if (string.Equals(_portTxt, value, StringComparison.Ordinal)) return;
                _portTxt = value;
                OnPropertyChanged("PortTxt");
            }
        }

        public string TimeoutTxt
        {
            get { return _timeoutTxt; }
            set
            {
                if (string.Equals(_timeoutTxt, value, StringComparison.Ordinal)) return;
                _timeoutTxt = value;
                OnPropertyChanged("TimeoutTxt");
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

        public string EnableCertTxt
        {
            get { return _enableCertTxt; }
            set
            {
                if (string.Equals(_enableCertTxt, value, StringComparison.Ordinal)) return;
                _enableCertTxt = value;
                OnPropertyChanged("EnableCertTxt");
            }
        }

        public string SenderTxt
        {
            get { return _senderTxt; }
            set
            {
                if (string.Equals(_senderTxt, value, StringComparison.Ordinal)) return;
                _senderTxt = value;
                OnPropertyChanged("SenderTxt");
            }
        }

        public string SenderMailTxt
        {
            get { return _senderMailTxt; }
            set
            {
                if (string.Equals(_senderMailTxt, value, StringComparison.Ordinal)) return;
                _senderMailTxt = value;
                OnPropertyChanged("SenderMailTxt");
            }
        }

        public string SubjectTxt
        {
            get { return _subjectTxt; }
            set
            {
                if (string.Equals(_subjectTxt, value, StringComparison.Ordinal)) return;
                _subjectTxt = value;
                OnPropertyChanged("SubjectTxt");
            }
        }

        public string RecipientTxt
        {
            get { return _recipientTxt; }
            set
            {
                if (string.Equals(_recipientTxt, value, StringComparison.Ordinal)) return;
                _recipientTxt = value;
                OnPropertyChanged("RecipientTxt");
            }
        }

        /// <summary>
        /// Calls ObjManager.LoadImage on every read instead of storing the result, so each
        /// evaluation of this property loads the image again.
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

        /// <summary>
        /// Uses the same per-read loading as CopyFromSettingsImage, with the save-settings icon
        /// path.
        /// </summary>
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
            // Passes the ten current values in this fixed order. Nothing is validated here, so
            // empty strings or a zero port reach CtrlManager unchanged.
            CtrlManager.TaskTestMail(Server, Port, Timeout, UserName, Password, EnableCert, Sender, SenderMail, Subject, Recipient);
        }

        protected override void OnStatusEvent(Model.CtrlManager.CtrlData.CtrlData d)
        {
            // DataReceived decides whether the report carries test progress. For example, a report
            // with Progress 3, Total 10 and a null Message sets BarProgress 3, BarTotal 10 and
            // BarString "", and shows the bar.
            if (d.TestMail.DataReceived)
            {
                BarProgress = d.TestMail.Progress;
                BarTotal = d.TestMail.Total;
                // A null message becomes an empty string, so BarString never turns null from a
                // report.
                BarString = d.TestMail.Message ?? "";
                BarVisibility = Visibility.Visible;
            }
            else
            {
                // Without test data only the visibility changes; the last progress values stay
                // stored until the next report overwrites them.
                BarVisibility = Visibility.Collapsed;
            }

            // The error text shows while no system data has been received, independently of the
            // test state.
            EnableSettings(!d.System.DataReceived);
        }

        protected override string OnGetClipBoardTxt()
        {
            // Copies only the panel title framed by separators: Separator, then Title, a newline,
            // and Separator again. None of the entered values, such as the password, is included.
            return Separator + Title + Environment.NewLine + Separator;
        }
    }
}
