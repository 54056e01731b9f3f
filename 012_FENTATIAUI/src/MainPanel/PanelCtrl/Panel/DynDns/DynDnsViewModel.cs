/*
 * View model for the dynamic DNS settings panel: it keeps the enable flag, the provider list and
 * selection, user, password and domain, plus their label texts, all with change notification. The
 * get and set commands build messages with MsgFactory and send them through the base class.
 * OnStatusEvent reads the request states in CtrlData.DynDns to copy the received values back into
 * the properties, or re-enables editing after an error. The provider list is a copy of
 * Constants.DynDnsProviders, and its first entry is selected at construction. The clipboard text
 * lists each label with its current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.CtrlManager.CtrlData;
using Loc = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.DynDns
{
    public class DynDnsViewModel : CtrlPanelViewModel
    {

        #region Properties
        /// <summary>
        /// These editable values are sent by OnCommandSet and overwritten from CtrlData.DynDns when
        /// a get or set completes. OnInitData clears all of them except Provider.
        /// </summary>
        private bool enable = false;
        private IList<string> providers;
        private string provider;
        private string user;
        private string password;
        private string domain;

        #region TextProperties
        /// <summary>
        /// Label texts start from Localization.Keys values. Their setters compare with the string
        /// != operator, which is also an ordinal value comparison.
        /// </summary>
        private string enableTxt = Loc.Ctrl.DynDns.Enable;
        private string domainTxt = Loc.Ctrl.DynDns.Domain;
        private string passwordTxt = Loc.Ctrl.DynDns.Password;
        private string providerTxt = Loc.Ctrl.DynDns.Provider;
        private string userTxt = Loc.Ctrl.DynDns.User;
        #endregion

        #region PanelProperties
        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                if (enable != value)
                {
                    enable = value;
                    this.OnPropertyChanged("Enable");
                }
            }
        }
        public IList<string> Providers
        {
            get
            {
                return providers;
            }
            set
            {
                // For list types that do not override Equals, this is a reference comparison, so a
                // new list with the same providers still notifies.
                if (!object.Equals(providers, value))
                {
                    providers = value;
                    this.OnPropertyChanged("Providers");
                }
            }
        }
        public string Provider
        {
            get
            {
                return provider;
            }
            set
            {
                if (string.Equals(provider, value, StringComparison.Ordinal) == false)
                {
                    provider = value;
                    this.OnPropertyChanged("Provider");
                }
            }
        }
        public string User
        {
            get
            {
                return user;
            }
            set
            {
                if (string.Equals(user, value, StringComparison.Ordinal) == false)
                {
                    user = value;
                    this.OnPropertyChanged("User");
                }
            }
        }
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                if (string.Equals(password, value, StringComparison.Ordinal) == false)
                {
                    password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }
        public string Domain
        {
            get
            {
                return domain;
            }
            set
            {
                if (string.Equals(domain, value, StringComparison.Ordinal) == false)
                {
                    domain = value;
                    this.OnPropertyChanged("Domain");
                }
            }
        }
        #region TextProperties
        public string EnableTxt
        {
            get
            {
                return enableTxt;
            }
            set
            {
                if (enableTxt != value)
                {
                    enableTxt = value;
                    OnPropertyChanged("EnableTxt");
                }
            }
        }
        public string DomainTxt
        {
            get
            {
                return domainTxt;
            }
            set
            {
                if (domainTxt != value)
                {
                    domainTxt = value;
                    OnPropertyChanged("DomainTxt");
                }
            }
        }
        public string PasswordTxt
        {
            get
            {
                return passwordTxt;
            }
            set
            {
                if (passwordTxt != value)
                {
                    passwordTxt = value;
                    OnPropertyChanged("PasswordTxt");
                }
            }
        }
        public string ProviderTxt
        {
            get
            {
                return providerTxt;
            }
            set
            {
                if (providerTxt != value)
                {
                    providerTxt = value;
                    OnPropertyChanged("ProviderTxt");
                }
            }
        }
        public string UserTxt
        {
            get
            {
                return userTxt;
            }
            set
            {
                if (userTxt != value)
                {
                    userTxt = value;
                    OnPropertyChanged("UserTxt");
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region Member functions

        public DynDnsViewModel(CtrlViewModel vm) : base(vm)
        {
            IsCollapsed = true;
            Title = FENTATIA.Localization.Keys.Ctrl.DynDns.Title;
            CmdText = FENTATIA.Localization.Keys.Ctrl.DynDns.CmdSend;
            CmdParameter = "SetDynDns";
            // Copying into a new List keeps edits to Providers away from the constant.
            // FirstOrDefault yields null when the constant list is empty, leaving Provider null.
            Providers = new List<string>(Constants.DynDnsProviders);
            Provider = Providers.FirstOrDefault();
            InitData();
        }

        /// <summary>
        /// Provider is left untouched, so the selection made in the constructor remains after the
        /// other fields are cleared.
        /// </summary>
        protected override void OnInitData()
        {
            Enable = false;
            User = string.Empty;
            Password = string.Empty;
            Domain = string.Empty;
        }

        /// <summary>
        /// Send get command
        /// </summary>
        protected override void OnCommandGet()
        {
            Dispatcher.Library.Json.Messages.IMessage msg = MsgFactory.GetDynDns();
            this.SendGetDataCmd(msg, true);
        }

        /// <summary>
        /// send set command
        /// </summary>
        protected override void OnCommandSet()
        {
            // Sends the current property values as they stand, including a null Provider when the
            // provider list was empty.
            Dispatcher.Library.Json.Messages.IMessage msg = MsgFactory.SetDynDns(
                Enable,
                Provider,
                User,
                Password,
                Domain);
            this.SendSetDataCmd(msg);
        }

        /// <summary>
        /// Handle status event
        /// </summary>
        protected override void OnStatusEvent(CtrlData d)
        {
            // Errors are handled one per status event, and a get error takes priority. A set error
            // arriving in the same update stays Error until a later event clears it. Each error
            // resets its state to Free and calls EnableSettings(true).
            if (d.DynDns.StateGet == CtrlRquestEnum.Error)
            {
                d.DynDns.StateGet = CtrlRquestEnum.Free;
                this.EnableSettings(true);
            }
            else if (d.DynDns.StateSet == CtrlRquestEnum.Error)
            {
                d.DynDns.StateSet = CtrlRquestEnum.Free;
                this.EnableSettings(true);
            }
            else
            {
                // Done states for both get and set are cleared in the same pass, and either one
                // triggers a single copy of values. For example, StateGet Done with StateSet Free
                // sets update to true, copies the values and calls EnableSettings(false).
                bool update = false;
                if (d.DynDns.StateGet == CtrlRquestEnum.Done)
                {
                    d.DynDns.StateGet = CtrlRquestEnum.Free;
                    update = true;
                }
                if (d.DynDns.StateSet == CtrlRquestEnum.Done)
                {
                    d.DynDns.StateSet = CtrlRquestEnum.Free;
                    update = true;
                }
        
                if (update)
                {
                    // Copying through the setters raises PropertyChanged only for values that
                    // actually differ from the current ones.
                    this.Enable = d.DynDns.Enabled;
                    this.Provider = d.DynDns.Provider;
                    this.User = d.DynDns.User;
                    this.Domain = d.DynDns.Domain;
                    this.Password = d.DynDns.Password;
                    this.EnableSettings(false);
                }
            }
        }

        /// <summary>
        /// Get clipboard
        /// </summary>
        protected override string OnGetClipBoardTxt()
        {
            // The layout is Separator, then the title line, then Separator, then five "label:
            // value" lines. Enable prints as True or False, and Password is listed with its value
            // like the other fields.
            string result = Separator;
            result = result + this.Title + Environment.NewLine;            
            
            result = result + Separator;
            result = result + $"{EnableTxt}: {Enable}" + Environment.NewLine;
            result = result + $"{DomainTxt}: {Domain}" + Environment.NewLine;
            result = result + $"{PasswordTxt}: {Password}" + Environment.NewLine;
            result = result + $"{ProviderTxt}: {Provider}" + Environment.NewLine;
            result = result + $"{UserTxt}: {User}" + Environment.NewLine;
            return result;
        }
        #endregion


    }
}
