/*
 * Acts as the view model behind the controller panel. It owns seventeen child panel view models,
 * each built with a back reference to this object, and passes every controller status event,
 * refresh request and user command on to them. The constructor creates the panels and subscribes
 * OnStatusEvent to controller data events. Each event reads the shared CtrlData snapshot from the
 * controller manager singleton. It then either marks every panel disconnected or, on a new
 * connection, reinitialises the panels and requests their data. After that each panel reads its
 * part of the snapshot, and an overall State key is derived from the panels' get and set flags.
 * ExecutePanelCommand maps command strings to panel methods, clipboard copies, dialogs, and the
 * reset, reboot, firmware and backup flows below; several of these first offer to abort a running
 * backup, then send their message through the same manager.
 */
using Dispatcher.Library.Json.Messages;
using DialogChoices = FENTATIA.Model.WorkSpace.Dialog.DialogChoices;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Model.CtrlManager.CtrlData;
using FENTATIA.Model.CtrlManager.Events;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Remote;
using FENTATIA.Remote.CmtClient;
using FENTATIA.Remote.DisasterRecovery;
using FENTATIA.Remote.Tasks;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.About;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Acl;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Logs;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Clock;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Commands;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Database;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.DynDns;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Http;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Ip;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Master;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Psw;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.RemoteServer;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Resources;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Services;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestMail;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestModem;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.TestSms;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace FENTATIA.UI.MainPanel.PanelCtrl
{
    /// <summary>
    /// Each property notifies through BaseViewModel.OnPropertyChanged with its name written as a
    /// string literal, so renaming a property also means changing that string, or bindings stop
    /// updating.
    /// </summary>
    public class CtrlViewModel : FENTATIA.UI.Controls.BaseViewModel
    {

        #region Private Members

        /// <summary>
        /// Parent view model; used only by UpgradeFw to forward the chosen firmware file as a file
        /// request.
        /// </summary>
        private MainPanelViewModel _mpvm;

        #endregion

        #region Public Properties

        /// <summary>
        /// Backing field for the command object the view binds to; the constructor builds it from
        /// this instance before the design-mode check, so it exists even in the designer.
        /// </summary>
        private PanelCommand hbb;
        public PanelCommand PanelCmd
        {
            get { return this.hbb; }
            set
            {
                // Equals check, so assigning the same object again raises no PropertyChanged;
                // every setter in this class uses the same guard.
                if (object.Equals(this.hbb, value))
                {
                    return;
                }
                this.hbb = value;
                base.OnPropertyChanged("PanelCmd");
            }
        }


        private string hbc;
        public string Title
        {
            get
            {
                return this.hbc;
            }
            set
            {
                // Ordinal comparison: texts that differ only in letter case count as a change and
                // raise a notification.
                if (string.Equals(this.hbc, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.hbc = value;
                base.OnPropertyChanged("Title");
            }
        }

        private bool hbd;
        public bool Connected
        {
            get { return this.hbd; }
            set
            {
                if (this.hbd == value)
                {
                    return;
                }
                this.hbd = value;
                base.OnPropertyChanged("Connected");
            }
        }

        /// <summary>
        /// Holds a key from Keys.Ctrl.Panel.State, not display text. It starts as ConnectedNotYet,
        /// and OnStatusEvent later sets it to ConnectedNotYet, ConnectedWas, Gathering, Writing or
        /// Connected.
        /// </summary>
        private string hbe = Keys.Ctrl.Panel.State.ConnectedNotYet;
        public string State
        {
            get
            {
                return this.hbe;
            }
            set
            {
                if (string.Equals(this.hbe, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.hbe = value;
                base.OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Connection time text copied from CtrlData on each status event; OnStatusEvent treats an
        /// empty value as "never connected" when picking the disconnected State.
        /// </summary>
        private string hbf;
        public string ConnectionOn
        {
            get
            {
                return this.hbf;
            }
            set
            {
                if (string.Equals(this.hbf, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.hbf = value;
                base.OnPropertyChanged("ConnectionOn");
            }
        }

        /// <summary>
        /// Disconnection time text, copied from the same snapshot together with ConnectionOn.
        /// </summary>
        private string hbg;
        public string ConnectionOff
        {
            get
            {
                return this.hbg;
            }
            set
            {
                if (string.Equals(this.hbg, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.hbg = value;
                base.OnPropertyChanged("ConnectionOff");
            }
        }

        private string hbh = Keys.Ctrl.Panel.State.Gathering;
        public string StateTxt
        {
            get
            {
                return this.hbh;
            }
            set
            {
                if (string.Equals(this.hbh, value, StringComparison.Ordinal))
                {
                    return;
                }
                this.hbh = value;
                base.OnPropertyChanged("StateTxt");
            }
        }

        /// <summary>
        /// Each panel property below is assigned once in the constructor and stays null when the
        /// view model runs in the designer, because the constructor returns before creating the
        /// panels.
        /// </summary>
        private HttpViewModel hbi;
        public HttpViewModel Http
        {
            get { return this.hbi; }
            set
            {
                if (object.Equals(this.hbi, value))
                {
                    return;
                }
                this.hbi = value;
                base.OnPropertyChanged("Http");
            }
        }
        private DynDnsViewModel hbj;
        public DynDnsViewModel DynDns
        {
            get { return this.hbj; }
            set
            {
                if (object.Equals(this.hbj, value))
                {
                    return;
                }
                this.hbj = value;
                base.OnPropertyChanged("DynDns");
            }
        }

        private IpViewModel hbk;
        public IpViewModel Ip
        {
            get { return this.hbk; }
            set
            {
                if (object.Equals(this.hbk, value))
                {
                    return;
                }
                this.hbk = value;
                base.OnPropertyChanged("Ip");
            }
        }

        private AclViewModel hbl;
        public AclViewModel Acl
        {
            get { return this.hbl; }
            set
            {
                if (object.Equals(this.hbl, value))
                {
                    return;
                }
                this.hbl = value;
                base.OnPropertyChanged("Acl");
            }
        }

        private ClockViewModel hbm;
        public ClockViewModel Clock
        {
            get { return this.hbm; }
            set
            {
                if (object.Equals(this.hbm, value))
                {
                    return;
                }
                this.hbm = value;
                base.OnPropertyChanged("Clock");
            }
        }

        private PswViewModel hbn;
        public PswViewModel Psw
        {
            get { return this.hbn; }
            set
            {
                if (object.Equals(this.hbn, value))
                {
                    return;
                }
                this.hbn = value;
                base.OnPropertyChanged("Psw");
            }
        }

        private AboutViewModel hbo;
        public AboutViewModel About
        {
            get { return this.hbo; }
            set
            {
                if (object.Equals(this.hbo, value))
                {
                    return;
                }
                this.hbo = value;
                base.OnPropertyChanged("About");
            }
        }

        private CommandsViewModel hbp;
        public CommandsViewModel Commands
        {
            get { return this.hbp; }
            set
            {
                if (object.Equals(this.hbp, value))
                {
                    return;
                }
                this.hbp = value;
                base.OnPropertyChanged("Commands");
            }
        }

        private MasterViewModel hbq;
        public MasterViewModel Master
        {
            get { return this.hbq; }
            set
            {
                if (object.Equals(this.hbq, value))
                {
                    return;
                }
                this.hbq = value;
                base.OnPropertyChanged("Master");
            }
        }

        private ResourcesViewModel hbr;
        public ResourcesViewModel Resources
        {
            get { return this.hbr; }
            set
            {
                if (object.Equals(this.hbr, value))
                {
                    return;
                }
                this.hbr = value;
                base.OnPropertyChanged("Resources");
            }
        }

        private ServicesViewModel hbs;
        public ServicesViewModel Services
        {
            get { return this.hbs; }
            set
            {
                if (object.Equals(this.hbs, value))
                {
                    return;
                }
                this.hbs = value;
                base.OnPropertyChanged("Services");
            }
        }

        private TestMailViewModel hbt;
        public TestMailViewModel TestMail
        {
            get { return this.hbt; }
            set
            {
                if (object.Equals(this.hbt, value))
                {
                    return;
                }
                this.hbt = value;
                base.OnPropertyChanged("TestMail");
            }
        }

        private TestModemViewModel hbu;
        public TestModemViewModel TestModem
        {
            get { return this.hbu; }
            set
            {
                if (object.Equals(this.hbu, value))
                {
                    return;
                }
                this.hbu = value;
                base.OnPropertyChanged("TestModem");
            }
        }

        private TestSmsViewModel hbv;
        public TestSmsViewModel TestSms
        {
            get { return this.hbv; }
            set
            {
                if (object.Equals(this.hbv, value))
                {
                    return;
                }
                this.hbv = value;
                base.OnPropertyChanged("TestSms");
            }
        }

        private BackupViewModel hbw;
        public BackupViewModel Backup
        {
            get { return this.hbw; }
            set
            {
                if (object.Equals(this.hbw, value))
                {
                    return;
                }
                this.hbw = value;
                base.OnPropertyChanged("Backup");
            }
        }
        private RemoteServerViewModel hbx;
        public RemoteServerViewModel RemoteServer
        {
            get { return this.hbx; }
            set
            {
                if (object.Equals(this.hbx, value))
                {
                    return;
                }
                this.hbx = value;
                base.OnPropertyChanged("RemoteServer");
            }
        }

        private DatabaseViewModel hby;
        public DatabaseViewModel Database
        {
            get { return this.hby; }
            set
            {
                if (object.Equals(this.hby, value))
                {
                    return;
                }
                this.hby = value;
                base.OnPropertyChanged("Database");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: PanelCmd is created before the design-mode check, while panel creation
        /// and the event subscription happen only at runtime.
        /// </summary>
        public CtrlViewModel(MainPanelViewModel mpvm)
        {
            this._mpvm = mpvm;
            this.PanelCmd = new PanelCommand(this);

            // A new DependencyObject reports design mode when the XAML designer hosts this view
            // model; returning here means designer sessions build no panels and never subscribe to
            // controller events.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                return;
            }
            this.Clock = new ClockViewModel(this);
            this.Ip = new IpViewModel(this);
            this.DynDns = new DynDnsViewModel(this);
            this.Http = new HttpViewModel(this);
            this.Acl = new AclViewModel(this);
            this.Psw = new PswViewModel(this);
            this.About = new AboutViewModel(this);
            this.Commands = new CommandsViewModel(this);
            this.Master = new MasterViewModel(this);
            this.Resources = new ResourcesViewModel(this);
            this.Services = new ServicesViewModel(this);
            this.TestMail = new TestMailViewModel(this);
            this.TestModem = new TestModemViewModel(this);
            this.TestSms = new TestSmsViewModel(this);
            this.Backup = new BackupViewModel(this);
            this.RemoteServer = new RemoteServerViewModel(this);
            // Under the All filter rule, every published CtrlDataEvent invokes OnStatusEvent,
            // which drives all panel updates below.
            EvtService.Subscribe(OnStatusEvent, CtrlDataEvent.Name, BaseEventFilter.FilterRules.All);

            this.Database = new DatabaseViewModel(this);
        }

        #endregion

        #region Command

        /// <summary>
        /// Passes the given message unchanged to the controller manager's Send, so code that holds
        /// this object can issue requests through the same manager.
        /// </summary>
        public void SendGetDataCmd(IMessage msg)
        {
            CtrlManager.Send(msg);
        }

        /// <summary>
        /// Requests fresh data from twelve panels. Services, TestMail, TestModem, TestSms and
        /// RemoteServer are not asked here, while the disconnect and InitData loops in
        /// OnStatusEvent cover all seventeen.
        /// </summary>
        public void RefreshData()
        {
            this.Clock.CommandGet();
            this.Ip.CommandGet();
            this.DynDns.CommandGet();
            this.Http.CommandGet();
            this.Acl.CommandGet();
            this.Psw.CommandGet();
            this.About.CommandGet();
            this.Commands.CommandGet();
            this.Master.CommandGet();
            this.Resources.CommandGet();
            this.Backup.CommandGet();
            this.Database.CommandGet();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs on each controller data event. It reads the current CtrlData, copies the connection
        /// times and flag, then takes one of two branches. When disconnected, every panel is told
        /// so and State is set. When connected, a flagged new connection first reinitialises all
        /// panels and requests data from eight of them; then every panel reads the snapshot and
        /// State is recomputed from the panels' progress flags.
        /// </summary>
        void OnStatusEvent(IEventArgs ea)
        {
            bool isAnyPanelGetting = false;
            CtrlData ctrlData = CtrlManager.GetCtrlData();
            // With no snapshot there is nothing to show; all properties keep their previous
            // values.
            if (ctrlData == null)
            {
                return;
            }
            this.ConnectionOn = ctrlData.ConnectedTimeTxt;
            this.ConnectionOff = ctrlData.DisconnectedTimeTxt;
            // The connection flag is read from the manager's IsConnected, not from the snapshot.
            this.Connected = CtrlManager.IsConnected;
            if (!this.Connected)
            {

                // An empty or null connection time means the link was never up. For example,
                // ConnectionOn "" gives ConnectedNotYet, while any non-empty time text gives
                // ConnectedWas.
                this.State = string.IsNullOrEmpty(this.ConnectionOn) ? Keys.Ctrl.Panel.State.ConnectedNotYet : Keys.Ctrl.Panel.State.ConnectedWas;
                this.Clock.Disconnected();
                this.Ip.Disconnected();
                this.DynDns.Disconnected();
                this.Http.Disconnected();
                this.Acl.Disconnected();
                this.Psw.Disconnected();
                this.About.Disconnected();
                this.Commands.Disconnected();
                this.Master.Disconnected();
                this.Resources.Disconnected();
                this.Services.Disconnected();
                this.TestMail.Disconnected();
                this.TestModem.Disconnected();
                this.TestSms.Disconnected();
                this.Backup.Disconnected();
                this.RemoteServer.Disconnected();
                this.Database.Disconnected();
                // Returning here skips the panel status updates and the State computation below,
                // so panels keep whatever their Disconnected call left.
                return;
            }
            // When the manager flags ConnectEvent, InitData runs on all seventeen panels before
            // any CommandGet goes out, so each panel is reinitialised before its new request.
            if (CtrlManager.ConnectEvent)
            {
                // This Gathering value is provisional; the State computation at the end of the
                // same call always overwrites it.
                this.State = Keys.Ctrl.Panel.State.Gathering;
                this.Clock.InitData();
                this.Ip.InitData();
                this.DynDns.InitData();
                this.Http.InitData();
                this.Acl.InitData();
                this.Psw.InitData();
                this.About.InitData();
                this.Commands.InitData();
                this.Master.InitData();
                this.Resources.InitData();
                this.Services.InitData();
                this.TestMail.InitData();
                this.TestModem.InitData();
                this.TestSms.InitData();
                this.Backup.InitData();
                this.RemoteServer.InitData();
                this.Database.InitData();
                // Only eight panels send a request at connect time: Clock, Ip, DynDns, Http, Acl,
                // Resources, Backup and Database.
                this.Clock.CommandGet();
                this.Ip.CommandGet();
                this.DynDns.CommandGet();
                this.Http.CommandGet();
                this.Acl.CommandGet();
                this.Resources.CommandGet();
                this.Backup.CommandGet();
                this.Database.CommandGet();
            }
            // Every panel reads the same snapshot. The first five pass false as the second
            // argument, Psw passes whether its own data has been received, and the remaining
            // eleven pass isRefreshData true.
            this.Clock.StatusEvent(ctrlData, false);
            this.Ip.StatusEvent(ctrlData, false);
            // Ip also takes the modem address from the snapshot, right after its regular status
            // update.
            this.Ip.UpdateModemIp(ctrlData);
            this.DynDns.StatusEvent(ctrlData, false);
            this.Http.StatusEvent(ctrlData, false);
            this.Acl.StatusEvent(ctrlData, false);
            this.Psw.StatusEvent(ctrlData,ctrlData.Psw.DataReceived);
            this.About.StatusEvent(ctrlData, isRefreshData: true);
            this.Commands.StatusEvent(ctrlData, isRefreshData: true);
            this.Master.StatusEvent(ctrlData, isRefreshData: true);
            this.Resources.StatusEvent(ctrlData, isRefreshData: true);
            this.Services.StatusEvent(ctrlData, isRefreshData: true);
            this.TestMail.StatusEvent(ctrlData, isRefreshData: true);
            this.TestModem.StatusEvent(ctrlData, isRefreshData: true);
            this.TestSms.StatusEvent(ctrlData, isRefreshData: true);
            this.Backup.StatusEvent(ctrlData, isRefreshData: true);
            this.RemoteServer.StatusEvent(ctrlData, isRefreshData: true);
            this.Database.StatusEvent(ctrlData, isRefreshData: true);
            // The clock display strings are copied from ctrlData.Time after Clock.StatusEvent has
            // run, so these are the values left on the Clock panel at the end of the event.
            this.Clock.UwpTimeZone = ctrlData.Time.TimeZone;
            this.Clock.UwpTimeLocal = ctrlData.Time.TimeLocalTxt;
            this.Clock.UwpTimeUtc = ctrlData.Time.TimeUtcTxt;
            this.Clock.PcTimeLocal = ctrlData.Time.PcLocalTxt;

            // Only the six editable panels feed State: Clock, Ip, DynDns, Http, Acl and Psw. Their
            // GetInProgress flags are combined here and their SetInProgress flags just below; the
            // non-short-circuit | reads every flag.
            bool isAnyPanelSetting = isAnyPanelGetting | Clock.GetInProgress | Ip.GetInProgress | DynDns.GetInProgress |
                                     Http.GetInProgress | Acl.GetInProgress | Psw.GetInProgress;
            bool GettingWriting = false;
            GettingWriting |= Clock.SetInProgress;
            GettingWriting |= Ip.SetInProgress;
            GettingWriting |= DynDns.SetInProgress;
            GettingWriting |= Http.SetInProgress;
            GettingWriting |= Acl.SetInProgress;
            GettingWriting |= Psw.SetInProgress;
            // The priority is Gathering, then Writing, then Connected. For example,
            // Ip.GetInProgress true with Acl.SetInProgress true gives Gathering; Acl.SetInProgress
            // true alone gives Writing; all flags false gives Connected.
            if (isAnyPanelSetting)
            {
                State = Keys.Ctrl.Panel.State.Gathering;
            }
            else if (GettingWriting)
            {
                State = Keys.Ctrl.Panel.State.Writing;
            }
            else
            {
                State = Keys.Ctrl.Panel.State.Connected;
            }

        }



        /// <summary>
        /// Maps a command string to panel actions. Null or empty returns at once, and an unknown
        /// string matches no case and does nothing. Because it is async void, it returns to its
        /// caller at the first await, which happens only in DownloadBackupPcFile; an exception
        /// after that point cannot be caught by the caller.
        /// </summary>
        public async void ExecutePanelCommand(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }
            switch (cmd)
            {
                // Expand and Collapse write opposite IsCollapsed values to all seventeen panels;
                // how that value is drawn is decided by each panel and its view.
                case "Expand":
                    this.Clock.IsCollapsed = true;
                    this.Ip.IsCollapsed = true;
                    this.DynDns.IsCollapsed = true;
                    this.Http.IsCollapsed = true;
                    this.Acl.IsCollapsed = true;
                    this.About.IsCollapsed = true;
                    this.Commands.IsCollapsed = true;
                    this.Master.IsCollapsed = true;
                    this.Resources.IsCollapsed = true;
                    this.Services.IsCollapsed = true;
                    this.Psw.IsCollapsed = true;
                    this.TestMail.IsCollapsed = true;
                    this.TestModem.IsCollapsed = true;
                    this.TestSms.IsCollapsed = true;
                    this.Backup.IsCollapsed = true;
                    this.RemoteServer.IsCollapsed = true;
                    this.Database.IsCollapsed = true;
                    break;
                case "Collapse":
                    this.Clock.IsCollapsed = false;
                    this.Ip.IsCollapsed = false;
                    this.DynDns.IsCollapsed = false;
                    this.Http.IsCollapsed = false;
                    this.Acl.IsCollapsed = false;
                    this.About.IsCollapsed = false;
                    this.Commands.IsCollapsed = false;
                    this.Master.IsCollapsed = false;
                    this.Resources.IsCollapsed = false;
                    this.Services.IsCollapsed = false;
                    this.Psw.IsCollapsed = false;
                    this.TestMail.IsCollapsed = false;
                    this.TestModem.IsCollapsed = false;
                    this.TestSms.IsCollapsed = false;
                    this.Backup.IsCollapsed = false;
                    this.RemoteServer.IsCollapsed = false;
                    this.Database.IsCollapsed = false;
                    break;
                // Refreshes only the five editable network panels, a smaller set than RefreshData
                // covers.
                case "RefreshAllData":
                    this.Clock.CommandGet();
                    this.Ip.CommandGet();
                    this.DynDns.CommandGet();
                    this.Http.CommandGet();
                    this.Acl.CommandGet();
                    break;
                case "CopyToClipboard":
                    // Concatenates the clipboard text of thirteen panels in a fixed order; Psw,
                    // TestMail, TestModem and TestSms are not included.
                    UwpClipboard.SetText(string.Empty +
                        this.Clock.GetClipBoardTxt() +
                        this.Ip.GetClipBoardTxt() +
                        this.DynDns.GetClipBoardTxt() +
                        this.Http.GetClipBoardTxt() +
                        this.Acl.GetClipBoardTxt() +
                        this.About.GetClipBoardTxt() +
                        this.Commands.GetClipBoardTxt() +
                        this.Master.GetClipBoardTxt() +
                        this.Resources.GetClipBoardTxt() +
                        this.Services.GetClipBoardTxt() +
                        this.Backup.GetClipBoardTxt() +
                        this.RemoteServer.GetClipBoardTxt() +
                        this.Database.GetClipBoardTxt()
                    );
                    break;
                case "SetClock":
                    Clock.CommandSet();
                    break;
                case "SetIp":
                    Ip.CommandSet();
                    break;
                case "SetDynDns":
                    DynDns.CommandSet();
                    break;
                case "SetHttp":
                    Http.CommandSet();
                    break;
                // Restores the standard ports: 443, the HTTPS default, on PortS, and 80, the HTTP
                // default, on Port.
                case "HttpDefaultS":
                    Http.PortS = 443;
                    break;
                case "HttpDefault":
                    Http.Port = 80;
                    break;
                case "SetAcl":
                    Acl.CommandSet();
                    break;
                case "AclAddNewRow":
                    Acl.AclAddNewRow();
                    break;
                case "AclDeleteRows":
                    Acl.AclDeleteRows();
                    break;
                case "AclClear":
                    Acl.AclClear();
                    break;
                case "WritePsw":
                    Psw.CommandSet();
                    break;
                case "UpgradeFw":
                    UpgradeFw();
                    break;
                case "ConfigurationReset":
                    ConfigurationReset();
                    break;
                case "FactoryReset":
                    FactoryReset();
                    break;
                case "MasterReset":
                    MasterReset();
                    break;
                case "Reboot":
                    Reboot();
                    break;
                case "TestMail":
                    TestMail.CommandSet();
                    break;
                case "TestMailCopyFromSettings":
                    TestMail.CopyFromSettings();
                    break;
                // The command strings ending in CopyToProject call the panel's CopyToSettings.
                case "TestMailCopyToProject":
                    TestMail.CopyToSettings();
                    break;
                case "TestModem":
                    TestModem.CommandSet();
                    break;
                case "TestModemCopyFromSettings":
                    TestModem.CopyFromSettings();
                    break;
                case "TestModemCopyToProject":
                    TestModem.CopyToSettings();
                    break;
                case "TestSms":
                    TestSms.CommandSet();
                    break;
                // Copies the serial number, MAC and firmware strings as the About panel currently
                // holds them.
                case "CopySn":
                    UwpClipboard.SetText(this.About.CtrlSn);
                    break;
                case "CopyMac":
                    UwpClipboard.SetText(this.About.CtrlMac);
                    break;
                case "CopyFw":
                    UwpClipboard.SetText(this.About.CtrlFw);
                    break;
                case "GetStorageData":
                    Resources.CommandGet();
                    break;
                case "CopyRemoteServerFromSettings":
                    RemoteServer.CopyFromSettings();
                    break;
                case "CopyRemoteServerToSettings":
                    RemoteServer.CopyToSettings();
                    break;
                // TestServer runs the RemoteServer panel's get command.
                case "TestServer":
                    RemoteServer.CommandGet();
                    break;
                // The New command passes true and the plain one passes false, selecting which key
                // request RemoteServer makes.
                case "RemoteServerGetKeyNew":
                    RemoteServer.CommandGetKey(true);
                    break;
                case "RemoteServerGetKey":
                    RemoteServer.CommandGetKey(false);
                    break;
                case "RemoteServerPasswordGet":
                    RemoteServer.CommandGetPassword();
                    break;
                case "RemoteServerPasswordSave":
                    RemoteServer.CommandSavePassword();
                    break;
                case "SaveBackupPassword":
                    Backup.CommandBackupSetPassword();
                    break;
                // The restore starts only after the Backup panel's confirmation returns true.
                case "StartRestoreBackup":
                    if (!Backup.AskConfirmBeforeDoRestore())
                    {
                        break;
                    }
                    Backup.CommandRestoreStart();
                    break;
                // Each backup start stores the planned password first, so the start command runs
                // after that save.
                case "BackupStartBackground":
                    Backup.SavePlannedPassword();
                    Backup.CommandBackupStartBackground();
                    break;
                case "BackupStartFast":
                    Backup.SavePlannedPassword();
                    Backup.CommandBackupStartFast();
                    break;
                case "BackupStartPlanned":
                    Backup.SavePlannedPassword();
                    Backup.CommandBackupStartPlanned();
                    break;
                case "BackupAbort":
                    Backup.CommandBackupAbort();
                    break;
                case "GetNextBackup":
                    Backup.CommandBackupGetNextBackupEstimation();
                    Backup.CommandBackupGetRunningOperation();
                    break;
                // Opens the backup log window modally over the main window, bound to the Backup
                // panel; the switch continues only after the window closes.
                case "OpenLogsCommand":
                    LogsUc logsWindow = new LogsUc();
                    logsWindow.BindViewModel(Backup);
                    logsWindow.Owner = System.Windows.Application.Current.MainWindow;
                    logsWindow.ShowDialog();
                    break;
                // Local restore flow. After confirmation, it makes the controller storage writable
                // and waits for Backup.tcs or 25 s. It downloads and restores only if tcs finished
                // in time. It then asks for read-only storage again in every case: after a
                // timeout, a failed download or a started restore.
                case "DownloadBackupPcFile":
                    if (!Backup.AskConfirmBeforeDoRestore())
                    {
                        break;
                    }

                    //going to readonly -> readwrite
                    Backup.CommandBackupSetStorageWritable();

                    // A fresh TaskCompletionSource replaces any previous one in Backup.tcs.
                    // Task.WhenAny returns when either it or the 25000 ms delay ends first, and
                    // does not throw for either outcome.
                    Backup.tcs = new TaskCompletionSource<bool>();
                    await Task.WhenAny(Backup.tcs.Task, Task.Delay(25000));
                    // IsCompleted is also true for a faulted or cancelled task, so those outcomes
                    // go on to the download as well.
                    if (Backup.tcs.Task.IsCompleted)
                    {
                        // The local restore starts only when the download reports true.
                        if (Backup.CommandBackupDownloadFile())
                        {
                            Backup.CommandRestoreLocalStart();
                        }
                    }
                    Backup.CommandBackupSetStorageReadonly();
                    break;
                // The reset request runs first, then the Database panel starts its reset monitor;
                // the monitor starts even if DbReset returned early or the user declined.
                case "DbResetCommand":
                    DbReset();
                    Database.StartResetMonitor();
                    break;
            }
        }

        /// <summary>
        /// Lets the user pick a firmware file and passes it to the parent as a FirmwareUpgrade file
        /// request; a cancelled dialog gives an empty path and nothing is sent. The dialog opens in
        /// FirmwareSE or Firmware under the process path, depending on whether the controller
        /// reports the secure edition, and its filter is built from the current firmware version.
        /// </summary>
        public void UpgradeFw()
        {
            CtrlData ctrlData = CtrlManager.GetCtrlData();
            if (ctrlData == null)
            {
                return;
            }

            string currentSwVer = ctrlData.System.CtrlFw;

            bool isSecureEdition = ctrlData.System.GetIsSecureEdition();

            string subPath = "";
            // A trailing separator is added only when the firmware version is known. For example,
            // with version text present the start folder ends in Firmware\, and with an empty
            // version it ends in Firmware.
            if (!string.IsNullOrEmpty(currentSwVer))
            {
                subPath = "\\";
            }

            string path = "";
            if (isSecureEdition)
            {
                path = WorkSpace.Dialog.GetFileDialog(
                    ToolVersionHelper.Instance.GetFileDialogFirmwareFilter(currentSwVer), "_signed.bin",
                    DescriptiveInformationHelper.GetCurrentProcessPath() + "\\FirmwareSE" + subPath);
            }
            else
            {
                path = WorkSpace.Dialog.GetFileDialog(
                    ToolVersionHelper.Instance.GetFileDialogFirmwareFilter(currentSwVer), "_signed.bin",
                    DescriptiveInformationHelper.GetCurrentProcessPath() + "\\Firmware" + subPath);
            }
            if (!string.IsNullOrEmpty(path))
            {
                _mpvm.FileRequest(FileRequestEnum.FirmwareUpgrade, path, 0, 0);
            }
        }

        /// <summary>
        /// The backup guard here is shared with FactoryReset, Reboot and DbReset. The abort
        /// question appears only when a controller task flag or a tool task is set and a backup
        /// operation is also running. Yes sends the backup abort at once; No cancels the whole
        /// reset. With no task, or no running backup, the flow goes straight to the reset
        /// confirmation.
        /// </summary>
        public void ConfigurationReset()
        {
            CtrlData ctrlData = CtrlManager.GetCtrlData();
            if (ctrlData == null)
            {
                return;
            }
            bool dialogResult = true;

            if (ctrlData.Master.TaskFlags != CtrlEnum.CtrlTaskEnum.None || CtrlManager.ToolTask != CtrlEnum.ToolTaskEnum.None)
            {
                if (ctrlData.BackupRunning.Operation != DisasterRecoveryOperationRunningEvent.OperationRunningEnum.None)
                {
                    dialogResult = WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.BackupIsRunningAbort,
                            DialogChoices.YesNo) == true;
                    if (dialogResult)
                    {
                        var mBackupAbortMessage = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupAbortCommandMsg();
                        CtrlManager.Send(mBackupAbortMessage);
                    }
                }
            }
            // Any abort has already been sent at this point, so declining the reset question below
            // still leaves the backup aborted.
            if (dialogResult)
            {
                if (WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.ConfigurationReset,
                        DialogChoices.YesNo) == true)
                {
                    // Sent only after the second Yes; the message comes from the CmtClient
                    // factory.
                    IMessage message = CmtClientMessageFactory.Instance.GetToolResetConfigurationMsg();
                    CtrlManager.Send(message);
                }
            }
        }

        /// <summary>
        /// Uses the same two-step confirmation as ConfigurationReset, ending in the factory reset
        /// message.
        /// </summary>
        public void FactoryReset()
        {
            CtrlData ctrlData = CtrlManager.GetCtrlData();
            if (ctrlData == null)
            {
                return;
            }
            bool dialogResult = true;

            if (ctrlData.Master.TaskFlags != CtrlEnum.CtrlTaskEnum.None || CtrlManager.ToolTask != CtrlEnum.ToolTaskEnum.None)
            {
                if (ctrlData.BackupRunning.Operation != DisasterRecoveryOperationRunningEvent.OperationRunningEnum.None)
                {
                    dialogResult = WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.BackupIsRunningAbort,
                            DialogChoices.YesNo) == true;
                    if (dialogResult)
                    {
                        var mBackupAbortMessage = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupAbortCommandMsg();
                        CtrlManager.Send(mBackupAbortMessage);
                    }
                }
                
            }
            if (dialogResult)
            {
                if (WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.FactoryReset,
                        DialogChoices.YesNo) == true)
                {
                    IMessage message = CmtClientMessageFactory.Instance.GetToolFactoryResetMsg();
                    CtrlManager.Send(message);
                }
            }

        }

        /// <summary>
        /// Unlike the other resets, it needs no CtrlData and skips the backup check, so it can be
        /// confirmed and sent even before any controller data has arrived.
        /// </summary>
        public void MasterReset()
        {
            if (WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.MasterReset,
                    DialogChoices.YesNo) == true)
            {
                IMessage message = TaskMessageFactory.Instance.GetMasterReset();
                CtrlManager.Send(message);
            }
        }

        /// <summary>
        /// Uses the same backup guard and confirmation as ConfigurationReset; the final message is
        /// the tool hardware reset.
        /// </summary>
        public void Reboot()
        {
            CtrlData ctrlData = CtrlManager.GetCtrlData();
            if (ctrlData == null)
            {
                return;
            }
            bool dialogResult = true;
            if (ctrlData.Master.TaskFlags != CtrlEnum.CtrlTaskEnum.None || CtrlManager.ToolTask != CtrlEnum.ToolTaskEnum.None)
            {
                if (ctrlData.BackupRunning.Operation != DisasterRecoveryOperationRunningEvent.OperationRunningEnum.None)
                {
                    dialogResult = WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.BackupIsRunningAbort,
                             DialogChoices.YesNo) == true;
                    if (dialogResult)
                    {
                        var mBackupAbortMessage = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupAbortCommandMsg();
                        CtrlManager.Send(mBackupAbortMessage);
                    }
                }
            }
            if (dialogResult)
            {
                if (WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.Reboot,
                        DialogChoices.YesNo) == true)
                {
                    IMessage message = CmtClientMessageFactory.Instance.GetToolHardwareResetMsg();
                    CtrlManager.Send(message);
                }
            }
        }
        #endregion

        #region Public properties

        #region ImagesTxt

        /// <summary>
        /// Static properties that return fixed localization keys for the two copy buttons.
        /// </summary>
        public static string CopyFromSettingsTxt
        {
            get { return Keys.Ctrl.Panel.CopyFromSettings; }
        }

        public static string CopyToSettingsTxt
        {
            get { return Keys.Ctrl.Panel.CopyToSettings; }
        }
        #endregion

        #region Images

        /// <summary>
        /// Expression-bodied, so each read calls LoadImage again rather than reusing a stored
        /// image.
        /// </summary>
        public ImageSource CopyFromSettingsImage => ObjManager.LoadImage("Command/ArrowLeft.svg");
        public ImageSource CopyToSettingsImage => ObjManager.LoadImage("Command/ArrowRight.svg");
        #endregion

        #endregion

        #region Private properties

        /// <summary>
        /// Resolved from the singleton on each access; every Send, GetCtrlData, IsConnected and
        /// ToolTask call in this class goes through it.
        /// </summary>
        private ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;

        /// <summary>
        /// Fetched from the factory on each access.
        /// </summary>
        private static IEventService EvtService
        {
            get { return FactoryEventService.GetEventService(); }
        }
        protected WorkSpace WorkSpace => WorkSpace.Instance;
        protected IObjectTypeManager ObjManager => ObjectTypeManager.Instance;

        #endregion
        #region DbReset
        /// <summary>
        /// Builds a database reset request from the Database panel's three checkboxes and date
        /// range, and sends it after the confirmations. Start and stop become Unix seconds through
        /// DateTimeOffset, which applies the machine's local offset to a local or unspecified
        /// DateTime. A disabled bound is sent as 0.
        /// </summary>
        public void DbReset()
        {
            CtrlData ctrlData = CtrlManager.GetCtrlData();
            if (ctrlData == null)
            {
                return;
            }
            bool EnableResetHistory = Database.EnableResetHistory;
            bool EnableResetEvents = Database.EnableResetEvents;
            bool EnableResetAlarms = Database.EnableResetAlarms;
            DateTimeOffset DateTimeOffsetStart = new DateTimeOffset(Database.DateTimeStart);
            long StartPeriod = DateTimeOffsetStart.ToUnixTimeSeconds();
            
            DateTimeOffset DateTimeOffsetStop = new DateTimeOffset(Database.DateTimeStop);
            long StopPeriod = DateTimeOffsetStop.ToUnixTimeSeconds();
            // 0 stands for an open bound. For example, with start disabled and stop enabled,
            // StartPeriod is 0 and StopPeriod holds the stop time in seconds.
            if (Database.EnableStartPeriod == false) StartPeriod = 0;
            if (Database.EnableStopPeriod == false) StopPeriod = 0;

            bool dialogResultConfig = true;
            bool dialogResultService = true;
            // The same backup-abort guard as the other resets; its result is kept in
            // dialogResultService.
            if (ctrlData.Master.TaskFlags != CtrlEnum.CtrlTaskEnum.None || CtrlManager.ToolTask != CtrlEnum.ToolTaskEnum.None)
            {
                if (ctrlData.BackupRunning.Operation != DisasterRecoveryOperationRunningEvent.OperationRunningEnum.None)
                {
                    dialogResultService = WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.BackupIsRunningAbort,
                            DialogChoices.YesNo) == true;
                    if (dialogResultService)
                    {
                        var mBackupAbortMessage = DisasterRecoveryMessageFactory.Instance.DisasterRecoveryBackupAbortCommandMsg();
                        CtrlManager.Send(mBackupAbortMessage);
                    }
                }
            }
            // A reset already in progress shows an error and cancels, even if the backup was just
            // aborted above.
            if (ctrlData.ResetDbStatus.Resetting)
            {
                WorkSpace.Dialog.ShowDialogError(Keys.Database.DatabaseCommands.ResetAlreadyRun,
                         DialogChoices.Ok);
                dialogResultService = false;
            }
            if (dialogResultService)
            {
                // When both period values are 0, an extra yes/no warning is shown first, and an
                // explicit No ends the flow here.
                if ((StartPeriod == 0) && (StopPeriod == 0))
                {
                    if (WorkSpace.Dialog.ShowDialogWarning(Keys.Application.Message.Questions.Reboot,
                            DialogChoices.YesNo) == false)
                    {
                        dialogResultConfig = false;
                    }
                }
                if (dialogResultConfig)
                {
                    // The final deletion confirmation must return true; only then is the reset
                    // message built with the three flags and both period values.
                    if (WorkSpace.Dialog.ShowDialogWarning(Keys.Database.DatabaseCommands.ResetConfirmDeletion,
                            DialogChoices.YesNo) == true)
                    {
                        IMessage message = CmtClientMessageFactory.Instance.ToolResetDbMsg(EnableResetHistory, EnableResetEvents, 
                                EnableResetAlarms, StartPeriod, StopPeriod);
                        CtrlManager.Send(message);
                    }
                }
            }

        }
        #endregion


    }


}
