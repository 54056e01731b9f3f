/*
 * Holds the editable state of a modem settings panel: mode, ping reset, mobile data credentials,
 * SMS options and a list of SMS receivers, each exposed as a change-notifying property for WPF
 * binding. Four overrides move values between the panel and a DataModem record: OnReload copies
 * the record in, OnSave writes it back, OnChangeCheck compares the two, and OnCopyFrom clones
 * another modem panel. Some setters drive derived Visibility properties, so parts of the view show
 * or hide with the data. Receiver rows are added and removed through ReceiverCommand, which
 * forwards its string parameter to ReceiverCmdExecute.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

using FENTATIA.ObjectModel.Settings;
using FENTATIA.ObjectModel.Settings.Data;

namespace FENTATIA.UI.MultiProject.Panels.Modem
{
    /// <summary>
    /// The constructor passes the data type, panel number and parent view model through to
    /// PanelBaseViewModel unchanged.
    /// </summary>
    public class PanelModemViewModel : PanelBaseViewModel
    {
	    private bool _modemIsCollapsed;
        private int _Mode;
        /// <summary>
        /// Starts Collapsed to match the default Mode of 0, because the Mode setter only recomputes
        /// this value when Mode actually changes.
        /// </summary>
        private Visibility _ModemVisibility = Visibility.Collapsed;
        private int _Activation;
        private int _PeriodicReset;
        private bool _PingReset;
        private string _PingUrl;
        /// <summary>
        /// Starts Collapsed to match PingReset's default of false; like ModemVisibility, it is only
        /// updated when PingReset changes.
        /// </summary>
        private Visibility _PingUrlVisibility = Visibility.Collapsed;
        private bool _Enable4G;
        private string _APN;
        private string _Username;
        private string _Password;
        private string _SmsPassword;
        private int _SmsRetry;
        private int _SmsQueueTime;
        private int _SmsMaxQueue;
        private bool _SmsMulti;
        private IDictionary<int, string> _ActivationList;
        private IDictionary<int, string> _ModeList;
        private IDictionary<int, string> _PeriodicResetList;
        private bool _Roaming;
        private System.Collections.Generic.IDictionary<int, string> _AuthModeList;
        private int _CurrentAuthMode;
        private System.Collections.Generic.IDictionary<int, string> _PdpContextList;
        private int _CurrentPdpContext;
        private ReceiverAddRow _CurrentReceiver;
        private ObservableCollection<ReceiverAddRow> _ReceiverList;
        /// <summary>
        /// Left at the enum default, Visibility.Visible, so the empty-password warning shows until
        /// SmsPassword is first set to a non-empty value.
        /// </summary>
        private Visibility _SmsPasswordValidityVisibility;
        private ReceiverCommand _ReceiverCmd;

        /// <summary>
        /// Fills the combo box sources and creates the command and an empty receiver list before
        /// any reload, so bindings and OnReload find non-null collections.
        /// </summary>
        public PanelModemViewModel(DataEnum.DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm) 
        {
            //設定combo可視選項
            ModeList = DataEnum.GetModemTypeList();
            ActivationList = DataEnum.GetModemModeList();
            PeriodicResetList = DataEnum.GetModemresetPeriodList();

            ReceiverCmd = new ReceiverCommand(this);
            ReceiverList = new ObservableCollection<ReceiverAddRow>();

            // The keys are the values stored in DataModem.PppAuth through CurrentAuthMode; the
            // strings are only what the combo box shows.
            AuthModeList = new Dictionary<int, string>
            {
                { 0, "None" },
                { 1, "PAP" },
                { 2, "CHAP" },
                { 3, "Auto" }
            };

            // Keys 1 and 2 are stored in DataModem.PdpContextt through CurrentPdpContext, and the
            // display text equals the key.
            PdpContextList = new Dictionary<int, string>
            {
                { 1, "1" },
                { 2, "2" }
            };

            // The section starts collapsed; the setter raises PropertyChanged here because the
            // field default is false.
            ModemIsCollapsed = true;
        }

        /// <summary>
        /// Like the other setters, this returns early on an unchanged value, so PropertyChanged
        /// fires only on real changes.
        /// </summary>
        public bool ModemIsCollapsed
        {
            get { return _modemIsCollapsed; }
            set
            {
                if (_modemIsCollapsed == value)
                {
                    return;
                }
                _modemIsCollapsed = value;
                OnPropertyChanged(nameof(ModemIsCollapsed));
            }
        }

        #region Panel

        /// <summary>
        /// Loads every field from a DataModem record; any other BaseData type is ignored and leaves
        /// the panel as it was. Assigning through the property setters raises change notifications
        /// and refreshes ModemVisibility, PingUrlVisibility and the SMS password warning.
        /// </summary>
        protected override void OnReload(BaseData baseData)
        {
            if (baseData is not DataModem data)
            {
                return;
            }
            this.Mode = data.Mode;
            this.Activation = data.Activation;
            this.PeriodicReset = data.PeriodicReset;
            this.PingReset = data.PingReset;
            this.PingUrl = data.PingUrl;
            this.Enable4G = data.Enable4G;
            this.APN = data.APN;
            this.Username = data.Username;
            this.Password = data.Password;
            this.SmsPassword = data.SmsPassword;
            this.SmsRetry = data.SmsRetry;
            this.SmsQueueTime = data.SmsQueueTime;
            this.SmsMaxQueue = data.SmsMaxQueue;
            this.SmsMulti = data.SmsMulti;
            this.Roaming = data.Roaming;
            this.CurrentAuthMode = data.PppAuth;
            this.CurrentPdpContext = data.PdpContextt;
            // The receiver list is cleared and rebuilt in the record's order; each row holds its
            // own copies of the fields, so editing a row leaves data.Object.Receivers untouched
            // until OnSave.
            this.ReceiverList.Clear();
            foreach (FENTATIA.ObjectModel.Settings.Data.Objects.Sms.SmsElement element in data.Object.Receivers)
            {
                var newElement = new FENTATIA.ObjectModel.Settings.Data.Objects.Sms.SmsElement();
                newElement.Id = element.Id;
                newElement.Name = element.Name;
                newElement.Phone = element.Phone;
                newElement.Password = element.Password;
                ReceiverList.Add(new ReceiverAddRow(newElement));
            }
        }

        /// <summary>
        /// Copies all settings from another modem panel; a source of any other panel type does
        /// nothing.
        /// </summary>
        protected override void OnCopyFrom(PanelBaseViewModel source)
        {
            if (source is not PanelModemViewModel modem)
            {
                return;
            }
            this.Mode = modem.Mode;
            this.Activation = modem.Activation;
            this.PeriodicReset = modem.PeriodicReset;
            this.PingReset = modem.PingReset;
            this.PingUrl = modem.PingUrl;
            this.Enable4G = modem.Enable4G;
            this.APN = modem.APN;
            this.Username = modem.Username;
            this.Password = modem.Password;
            this.SmsPassword = modem.SmsPassword;
            this.SmsRetry = modem.SmsRetry;
            this.SmsQueueTime = modem.SmsQueueTime;
            this.SmsMaxQueue = modem.SmsMaxQueue;
            this.SmsMulti = modem.SmsMulti;
            this.Roaming = modem.Roaming;
            this.CurrentAuthMode = modem.CurrentAuthMode;
            this.CurrentPdpContext = modem.CurrentPdpContext;
            // Rows are recreated rather than shared, so later edits in either panel do not show in
            // the other; Selected is not copied and starts false.
            this.ReceiverList.Clear();
            foreach (ReceiverAddRow element in modem.ReceiverList)
            {
                var newElement = new ReceiverAddRow(element.Id);
                newElement.Name = element.Name;
                newElement.Phone = element.Phone;
                newElement.Password = element.Password;
                ReceiverList.Add(newElement);
            }
        }

        /// <summary>
        /// Returns true when any panel value differs from the DataModem record, and false when all
        /// match or when the record is of another type. Scalars are compared first; the receiver
        /// checks run only if they all match.
        /// </summary>
        protected override bool OnChangeCheck(BaseData baseData)
        {
            if (baseData is not DataModem data)
            {
                return false;
            }
            bool result = false;
            // Strings are compared with != as ordinal equality, so null and an empty string count
            // as a difference.
            result |= (this.Mode != data.Mode);
            result |= (this.Activation != data.Activation);
            result |= (this.PeriodicReset != data.PeriodicReset);
            result |= (this.PingReset != data.PingReset);
            result |= (this.PingUrl != data.PingUrl);
            result |= (this.Enable4G != data.Enable4G);
            result |= (this.APN != data.APN);
            result |= (this.Username != data.Username);
            result |= (this.Password != data.Password);
            result |= (this.SmsPassword != data.SmsPassword);
            result |= (this.SmsRetry != data.SmsRetry);
            result |= (this.SmsQueueTime != data.SmsQueueTime);
            result |= (this.SmsMaxQueue != data.SmsMaxQueue);
            result |= (this.SmsMulti != data.SmsMulti);
            result |= (this.Roaming != data.Roaming);
            result |= (this.CurrentAuthMode != data.PppAuth);
            result |= (this.CurrentPdpContext != data.PdpContextt);
            if (!result)
            {
                // A count mismatch alone marks a change, which covers rows added or deleted in the
                // panel.
                result |= (ReceiverList.Count != data.Object.Receivers.Count);
            }
            if (!result)
            {
                // With equal counts, each record receiver is looked up by Id and compared field by
                // field; the first miss or differing field stops the loop. Example: record Ids 1
                // and 2, panel Ids 1 and 3: the counts match, Id 2 is not found, and the result is
                // true. Selected is not compared.
                foreach (FENTATIA.ObjectModel.Settings.Data.Objects.Sms.SmsElement element in data.Object.Receivers)
                {
                    ReceiverAddRow receiver = ReceiverList.FirstOrDefault(o => o.Id == element.Id);
                    if(receiver == null)
                    { 
                        result = true;
                        break;
                    }
                    if (receiver.Name != element.Name)
                    { 
                        result = true;
                        break;

                    }
                    if (receiver.Phone != element.Phone)
                    { 
                        result = true;
                        break;
                    }
                    if (receiver.Password != element.Password)
                    { 
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes every panel value into a DataModem record; other BaseData types are left
        /// untouched. The receiver collection is emptied and refilled with new SmsElement objects
        /// in panel order, so the record ends up matching ReceiverList.
        /// </summary>
        protected override void OnSave(BaseData baseData)
        {
            if (baseData is not DataModem data)
            {
                return;
            }
            data.Mode = this.Mode;
            data.Activation = this.Activation;
            data.PeriodicReset = this.PeriodicReset;
            data.PingReset = this.PingReset;
            data.PingUrl = this.PingUrl;
            data.Enable4G = this.Enable4G;
            data.APN = this.APN;
            data.Username = this.Username;
            data.Password = this.Password;
            data.SmsPassword = this.SmsPassword;
            data.SmsRetry = this.SmsRetry;
            data.SmsQueueTime = this.SmsQueueTime;
            data.SmsMaxQueue = this.SmsMaxQueue;
            data.SmsMulti = this.SmsMulti;
            data.Roaming = this.Roaming;
            data.PppAuth = this.CurrentAuthMode;
            data.PdpContextt = this.CurrentPdpContext;
            data.Object.Receivers.Clear();
            foreach (ReceiverAddRow element in ReceiverList)
            {
                var newElement = new FENTATIA.ObjectModel.Settings.Data.Objects.Sms.SmsElement();
                newElement.Id = element.Id;
                newElement.Name = element.Name;
                newElement.Phone = element.Phone;
                newElement.Password = element.Password;
                data.Object.Receivers.Add(newElement);
            }
        }

        #endregion

        /// <summary>
        /// Setting Mode raises its own notification, then sets ModemVisibility: any nonzero mode
        /// shows the modem fields and 0 hides them. Example: Mode 2 gives Visible, and Mode 0 gives
        /// Collapsed.
        /// </summary>
        public int Mode 
        {
            get { return _Mode; }
            set
            {
                if(_Mode!=value)
                {
                    _Mode = value;
                    OnPropertyChanged(nameof(Mode));
                    ModemVisibility = Mode != 0 ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
        public Visibility ModemVisibility
        {
            get { return _ModemVisibility; }
            set
            {
                if (_ModemVisibility == value)
                {
                    return;
                }
                _ModemVisibility = value;
                OnPropertyChanged(nameof(ModemVisibility));
            }
        }

        public int Activation
        {
            get { return _Activation; }
            set
            {
                if (_Activation == value)
                {
                    return;
                }
                _Activation = value;
                OnPropertyChanged(nameof(Activation));
            }
        }

        public int PeriodicReset
        {
            get { return _PeriodicReset; }
            set
            {
                if (_PeriodicReset == value)
                {
                    return;
                }
                _PeriodicReset = value;
                OnPropertyChanged(nameof(PeriodicReset));
            }
        }

        /// <summary>
        /// Turning PingReset on shows the ping URL field, and turning it off collapses it; PingUrl
        /// itself keeps its value either way.
        /// </summary>
        public bool PingReset 
        {
            get { return _PingReset; }
            set
            {
                if(_PingReset != value)
                {
                    _PingReset = value;
                    OnPropertyChanged(nameof(PingReset));
                    PingUrlVisibility = PingReset ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The ordinal comparison here, and in APN, Username and Password, means a change of letter
        /// case counts as a new value.
        /// </summary>
        public string PingUrl
        {
            get { return _PingUrl; }
            set
            {
                if (string.Equals(_PingUrl, value, StringComparison.Ordinal))
                {
                    return;
                }
                _PingUrl = value;
                OnPropertyChanged(nameof(PingUrl));
            }
        }

        public Visibility PingUrlVisibility
        {
            get { return _PingUrlVisibility; }
            set
            {
                if (_PingUrlVisibility == value)
                {
                    return;
                }
                _PingUrlVisibility = value;
                OnPropertyChanged(nameof(PingUrlVisibility));
            }
        }


        #region TCP 設定

        public bool Enable4G 
        {
            get { return _Enable4G; }
            set
            {
                if (_Enable4G == value)
                {
                    return;
                }
                _Enable4G = value;
                OnPropertyChanged(nameof(Enable4G));
            }
        }

        public string APN 
        {
            get { return _APN; }
            set
            {
                if (string.Equals(_APN, value, StringComparison.Ordinal))
                {
                    return;
                }
                _APN = value;
                OnPropertyChanged(nameof(APN));
            }
        }

        public string Username 
        {
            get { return _Username; }
            set
            {
                if (string.Equals(_Username, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Username = value;
                OnPropertyChanged(nameof(Username));
            }
        }

        public string Password
        {
            get { return _Password; }
            set
            {
                if (string.Equals(_Password, value, StringComparison.Ordinal))
                {
                    return;
                }
                _Password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        #endregion TCP 設定

        #region SMS 設定

        public string SmsPassword 
        {
            get { return _SmsPassword; }
            set
            {
                // The warning visibility is updated before SmsPassword notifies, so both agree
                // when the view reads them.
                if (_SmsPassword != value)
                {
                    _SmsPassword = value;
                    // Null or empty shows the warning; any other text uses Hidden, which keeps the
                    // warning's layout space reserved rather than collapsing it.
                    if (_SmsPassword == null || _SmsPassword == string.Empty)
                    {
                        SmsPasswordValidityVisibility = Visibility.Visible;
                    }
                    else
                    {
                        SmsPasswordValidityVisibility = Visibility.Hidden;
                    }
                    OnPropertyChanged(nameof(SmsPassword));
                }
            }
        }

        public int SmsRetry 
        {
            get { return _SmsRetry; }
            set
            {
                if (_SmsRetry == value)
                {
                    return;
                }
                _SmsRetry = value;
                OnPropertyChanged(nameof(SmsRetry));
            }
        }

        public int SmsQueueTime 
        {
            get { return _SmsQueueTime; }
            set
            {
                if (_SmsQueueTime == value)
                {
                    return;
                }
                _SmsQueueTime = value;
                OnPropertyChanged(nameof(SmsQueueTime));
            }
        }

        public int SmsMaxQueue
        {
            get { return _SmsMaxQueue; }
            set
            {
                if (_SmsMaxQueue == value)
                {
                    return;
                }
                _SmsMaxQueue = value;
                OnPropertyChanged(nameof(SmsMaxQueue));
            }
        }

        public bool SmsMulti 
        {
            get { return _SmsMulti; }
            set
            {
                if (_SmsMulti == value)
                {
                    return;
                }
                _SmsMulti = value;
                OnPropertyChanged(nameof(SmsMulti));
            }
        }

        #endregion SMS 設定


        #region 下拉選單

        public IDictionary<int, string> ActivationList 
        {
            get { return _ActivationList; }
            set
            {
                if (Equals(_ActivationList, value))
                {
                    return;
                }
                _ActivationList = value;
                OnPropertyChanged(nameof(ActivationList));
            }
        }

        public IDictionary<int, string> ModeList 
        {
            get { return _ModeList; }
            set
            {
                if (Equals(_ModeList, value))
                {
                    return;
                }
                _ModeList = value;
                OnPropertyChanged(nameof(ModeList));
            }
        }

        public IDictionary<int, string> PeriodicResetList 
        {
            get { return _PeriodicResetList; }
            set
            {
                if (Equals(_PeriodicResetList, value))
                {
                    return;
                }
                _PeriodicResetList = value;
                OnPropertyChanged(nameof(PeriodicResetList));
            }
        }

        public bool Roaming 
        {
            get { return _Roaming; }
            set
            {
                if (_Roaming == value)
                {
                    return;
                }
                _Roaming = value;
                OnPropertyChanged(nameof(Roaming));
            }
        }

        public System.Collections.Generic.IDictionary<int, string> AuthModeList
        {
            get { return _AuthModeList; }
            set
            {
                if (Equals(_AuthModeList, value))
                {
                    return;
                }
                _AuthModeList = value;
                OnPropertyChanged(nameof(AuthModeList));
            }
        }

        public int CurrentAuthMode 
        {
            get { return _CurrentAuthMode; }
            set
            {
                if (_CurrentAuthMode == value)
                {
                    return;
                }
                _CurrentAuthMode = value;
                OnPropertyChanged(nameof(CurrentAuthMode));
            }
        }

        public System.Collections.Generic.IDictionary<int, string> PdpContextList
        {
            get { return _PdpContextList; }
            set
            {
                if (Equals(_PdpContextList, value))
                {
                    return;
                }
                _PdpContextList = value;
                OnPropertyChanged(nameof(PdpContextList));
            }
        }

        public int CurrentPdpContext 
        {
            get { return _CurrentPdpContext; }
            set
            {
                if (_CurrentPdpContext == value)
                {
                    return;
                }
                _CurrentPdpContext = value;
                OnPropertyChanged(nameof(CurrentPdpContext));
            }
        }

        /// <summary>
        /// This is the row that DeleteReceiver removes; it is moved to the last remaining row after
        /// each delete.
        /// </summary>
        public ReceiverAddRow CurrentReceiver
        {
            get { return _CurrentReceiver; }
            set
            {
                if (Equals(_CurrentReceiver, value))
                {
                    return;
                }
                _CurrentReceiver = value;
                OnPropertyChanged(nameof(CurrentReceiver));
            }
        }

        /// <summary>
        /// Replacing the whole collection notifies bindings, whereas the On* overrides clear and
        /// refill the existing instance, which raises the collection's own change events.
        /// </summary>
        public ObservableCollection<ReceiverAddRow> ReceiverList
        {
            get { return _ReceiverList; }
            set
            {
                if (Equals(_ReceiverList, value))
                {
                    return;
                }
                _ReceiverList = value;
                OnPropertyChanged(nameof(ReceiverList));
            }
        }

        #endregion 下拉選單

        /// <summary>
        /// Each read asks the object type manager for the warning-circle image again; the result is
        /// not cached here.
        /// </summary>
        public ImageSource ImgSrc
        { 
            get
            {
                return ObjManager.LoadImage("Generic/WarningCircle.svg"); 
            }
        }

        /// <summary>
        /// Always returns the shared ObjectTypeManager.Instance.
        /// </summary>
        protected IObjectTypeManager ObjManager 
        {
            get { return ObjectTypeManager.Instance; }
        }

        public Visibility SmsPasswordValidityVisibility
        {
            get { return _SmsPasswordValidityVisibility; }
            set
            {
                if (_SmsPasswordValidityVisibility == value)
                {
                    return;
                }
                _SmsPasswordValidityVisibility = value;
                OnPropertyChanged(nameof(SmsPasswordValidityVisibility));
            }
        }

        public ReceiverCommand ReceiverCmd
        {
            get { return _ReceiverCmd; }
            set
            {
                if (Equals(_ReceiverCmd, value))
                {
                    return;
                }
                _ReceiverCmd = value;
                OnPropertyChanged(nameof(ReceiverCmd));
            }
        }

        /// <summary>
        /// Handles receiver commands by name; null, empty or unknown names do nothing.
        /// </summary>
        public void ReceiverCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            switch (cmd)
            {
                case "AddReceiver":
                    {
                        // New Ids are one above the current maximum, starting at 1 on an empty
                        // list. Example: Ids 1, 2 and 5 give 6; if 5 were deleted first, the new
                        // Id would be 3. Ids therefore stay unique, which OnChangeCheck depends on
                        // when it matches receivers by Id.
                        int maxId = 0;
                        if (ReceiverList.Any())
                        {
                            maxId = ReceiverList.Max(o => o.Id);
                        }
                        ReceiverList.Add(new ReceiverAddRow(maxId + 1));
                    }
                    break;
                case "DeleteReceiver":
                    // With no current row nothing is removed, but the selection still moves to the
                    // last row, or to null when the list is empty.
                    if (CurrentReceiver != null)
                    {
                        ReceiverList.Remove(CurrentReceiver);
                    }
                    CurrentReceiver = ReceiverList.LastOrDefault();
                    break;
            }
        }
    }

    /// <summary>
    /// Plain data row for one SMS receiver; its properties raise no change notifications, so code
    /// that alters a row after it is displayed does not refresh the view.
    /// </summary>
    public class ReceiverAddRow
    {
        /// <summary>
        /// Copies the four fields out of an SmsElement; the row keeps no reference to it.
        /// </summary>
        public ReceiverAddRow(FENTATIA.ObjectModel.Settings.Data.Objects.Sms.SmsElement e)
        {
            Id = e.Id;
            Name = e.Name;
            Phone = e.Phone;
            Password = e.Password;
            Selected = false;
        }

        /// <summary>
        /// Blank row for the add command; its text fields start empty rather than null.
        /// </summary>
        public ReceiverAddRow(int id)
        {
            Id = id;
            Name = "";
            Phone = "";
            Password = "";
            Selected = false;
        }


        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Password { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// Command object the view can bind to for adding and deleting receivers; it is always
    /// executable and never raises CanExecuteChanged.
    /// </summary>
    public class ReceiverCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        readonly private PanelModemViewModel _vm;

        public ReceiverCommand(PanelModemViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// The parameter must be a string or null, since the cast throws on any other type; the
        /// name is passed to ReceiverCmdExecute.
        /// </summary>
        public void Execute(object parameter)
        {
            _vm.ReceiverCmdExecute((string)parameter);
        }
    }
}
