/*
 * Backs a collapsible control panel for HTTP and HTTPS port settings. The constructor sets the
 * panel's title, command text and command parameter, then fills in defaults. OnCommandGet and
 * OnCommandSet pack the current Port, PortS and Enable values into messages built by MsgFactory.
 * OnStatusEvent later reads the outcome from d.Http in the shared CtrlData, copies received values
 * into the bound properties and resets each handled state to None. OnGetClipBoardTxt turns the
 * current values into a plain-text block.
 */
#region Using
using FENTATIA.Model.CtrlManager.CtrlData;
#endregion

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Http
{
    public class HttpViewModel : CtrlPanelViewModel
    {
        #region Variablen
        /// <summary>
        /// Backing fields for the bound values. Each setter returns early on an equal value, so no
        /// change notice is raised then. The label setters compare ordinally, so a change only in
        /// letter case still counts as a change.
        /// </summary>
        private int _port = 0;
        private int _portS = 0;
        private bool _enable = false;
        private string _portTxt = Localization.Keys.Ctrl.Http.Port;
        private string _portSTxt = Localization.Keys.Ctrl.Http.PortS;
        private string _enableTxt = Localization.Keys.Ctrl.Http.Enable;
        private string _defaultPortTxt = Localization.Keys.Ctrl.Http.DefaultPort;

        #endregion

        public HttpViewModel(CtrlViewModel vm) : base(vm)
        {
            IsCollapsed = true;
            Title = Localization.Keys.Ctrl.Http.Title;
            CmdText = Localization.Keys.Ctrl.Http.CmdSend;
            CmdParameter = "SetHttp";
            InitData();
        }

        #region  InitData
        /// <summary>
        /// Default state is Port 80 and PortS 443, the standard HTTP and HTTPS ports, with Enable
        /// off. Assigning through the properties raises a notice only where the field differs; for
        /// example, on first use _port goes from 0 to 80.
        /// </summary>
        protected override void OnInitData()
        {
            Enable = false;
            Port = 80;
            PortS = 443;
        }
        #endregion

        #region Properties
        public int Port
        {
            get { return _port; }
            set
            {
                if (_port == value)
                    return;

                _port = value;
                OnPropertyChanged();
            }
        }

        public int PortS
        {
            get { return _portS; }
            set
            {
                if (_portS == value)
                    return;

                _portS = value;
                OnPropertyChanged();
            }
        }

        public bool Enable
        {
            get { return _enable; }
            set
            {
                if (_enable == value)
                    return;

                _enable = value;
                OnPropertyChanged();
            }
        }

        public string PortTxt
        {
            get { return _portTxt; }
            set
            {
                if (string.Equals(_portTxt, value, System.StringComparison.Ordinal))
                    return;

                _portTxt = value;
                OnPropertyChanged();
            }
        }

        public string PortSTxt
        {
            get { return _portSTxt; }
            set
            {
                if (string.Equals(_portSTxt, value, System.StringComparison.Ordinal))
                    return;

                _portSTxt = value;
                OnPropertyChanged();
            }
        }

        public string EnableTxt
        {
            get { return _enableTxt; }
            set
            {
                if (string.Equals(_enableTxt, value, System.StringComparison.Ordinal))
                    return;

                _enableTxt = value;
                OnPropertyChanged();
            }
        }

        public string DefaultPortTxt
        {
            get { return _defaultPortTxt; }
            set
            {
                if (string.Equals(_defaultPortTxt, value, System.StringComparison.Ordinal))
                    return;

                _defaultPortTxt = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands
        protected override void OnCommandGet()
        {
            // The get request is also built from the current values, with PortS passed before
            // Port.
            var msg = MsgFactory.GetToolGetHttpsSettings(PortS, Port, Enable);
            SendGetDataCmd(msg, true);
        }

        protected override void OnCommandSet()
        {
            var msg = MsgFactory.GetToolSetHttpsSettings(PortS, Port, Enable);
            SendSetDataCmd(msg);
        }

        protected override void OnStatusEvent(CtrlData d)
        {
            // An error on the get side is checked first. If get and set both report Error in one
            // event, only StateGet is reset here, and StateSet stays Error until a later event. On
            // either error, the properties keep their current values.
            if (d.Http.StateGet == CtrlRquestEnum.Error)
            {
                d.Http.StateGet = CtrlRquestEnum.None;
                EnableSettings(true);
            }
            else if (d.Http.StateSet == CtrlRquestEnum.Error)
            {
                d.Http.StateSet = CtrlRquestEnum.None;
                EnableSettings(true);
            }
            else
            {
                // Both OK states are cleared before one shared refresh, so a get and a set that
                // finish together update the properties only once. Resetting to None keeps the
                // same result from being applied again on the next event.
                bool update = false;

                if (d.Http.StateGet == CtrlRquestEnum.OK)
                {
                    d.Http.StateGet = CtrlRquestEnum.None;
                    update = true;
                }

                if (d.Http.StateSet == CtrlRquestEnum.OK)
                {
                    d.Http.StateSet = CtrlRquestEnum.None;
                    update = true;
                }

                if (update)
                {
                    // The received EnableS flag fills Enable, and each assignment raises a change
                    // notice only if the value differs.
                    Port = d.Http.Port;
                    PortS = d.Http.PortS;
                    Enable = d.Http.EnableS;
                    // Settings are enabled again after a successful refresh, with the error hidden.
                    EnableSettings(false);
                }
            }
        }
        #endregion

        #region GetClipboardTxt
        protected override string OnGetClipBoardTxt()
        {
            // Lines follow the order PortS, Enable, Port, each given as label, colon and value.
            // Enable prints through bool formatting, so the defaults give 443, False and 80 after
            // their labels.
            string res = Separator;
            res += Title + System.Environment.NewLine;
            res += Separator;
            res += $"{PortSTxt}: {PortS}" + System.Environment.NewLine;
            res += $"{EnableTxt}: {Enable}" + System.Environment.NewLine;
            res += $"{PortTxt}: {Port}" + System.Environment.NewLine;
            return res;
        }
        #endregion
    }
}
