/*
 * Panel view model for the controller's commands section, built on CtrlPanelViewModel. It holds
 * four label strings initialised from Localization.Keys values and exposed as properties that
 * notify bindings when changed. The constructor marks the panel collapsed, sets its title and then
 * runs the base InitData. Status updates enable or disable the panel's settings according to
 * whether system data has been received. The clipboard text holds only the title framed by
 * separators, since the panel keeps no values of its own.
 */
using System;
using FENTATIA.Model.CtrlManager.CtrlData;
using Dispatcher.Library.Json.Messages;
using FENTATIA.Model.CtrlManager;
using FENTATIA.Localization;
using Loc = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Commands
{
    public class CommandsViewModel : CtrlPanelViewModel
    {
        #region Properties

        #region Panel
        /// <summary>
        /// Label texts start from Localization.Keys values and can be replaced later through the
        /// properties below.
        /// </summary>
        private string configurationResetTxt = FENTATIA.Localization.Keys.Ctrl.Commands.ConfigurationReset;
        private string factoryResetTxt = FENTATIA.Localization.Keys.Ctrl.Commands.FactoryReset;
        private string masterResetTxt = FENTATIA.Localization.Keys.Ctrl.Commands.MasterReset;
        private string rebootTxt = FENTATIA.Localization.Keys.Ctrl.Commands.Reboot;

        public string ConfigurationResetTxt
        {
            get
            {
                return configurationResetTxt;
            }
            set
            {
                // The ordinal comparison means a change that differs only in case still counts as
                // a change and raises PropertyChanged; an equal value raises nothing.
                if (string.Equals(configurationResetTxt, value, StringComparison.Ordinal) == false)
                {
                    configurationResetTxt = value;
                    OnPropertyChanged("ConfigurationResetTxt");
                }
            }
        }
        public string FactoryResetTxt
        {
            get
            {
                return factoryResetTxt;
            }
            set
            {
                if (string.Equals(factoryResetTxt, value, StringComparison.Ordinal) == false)
                {
                    factoryResetTxt = value;
                    OnPropertyChanged("FactoryResetTxt");
                }
            }
        }
        public string MasterResetTxt
        {
            get
            {
                return masterResetTxt;
            }
            set
            {
                if (string.Equals(masterResetTxt, value, StringComparison.Ordinal) == false)
                {
                    masterResetTxt = value;
                    OnPropertyChanged("MasterResetTxt");
                }
            }
        }
        public string RebootTxt
        {
            get
            {
                return rebootTxt;
            }
            set
            {
                if (string.Equals(rebootTxt, value, StringComparison.Ordinal) == false)
                {
                    rebootTxt = value;
                    OnPropertyChanged("RebootTxt");
                }
            }
        }


        #endregion

        #endregion

        #region Member functions

        public CommandsViewModel(CtrlViewModel vm) : base(vm)
        {
            // The panel starts collapsed with its title from the localization keys, and InitData
            // from the base class runs only after both are set.
            IsCollapsed = true;
            Title = FENTATIA.Localization.Keys.Ctrl.Commands.Title;            
            InitData();
        }

        /// <summary>
        /// Left empty because the panel has no editable values to reset.
        /// </summary>
        protected override void OnInitData()
        {
        }
        
        /// <summary>
        /// Handle status event
        /// </summary>
        protected override void OnStatusEvent(CtrlData d)
        {
            // The error text shows until system data has been received from the device.
            this.EnableSettings(!d.System.DataReceived);
        }

        /// <summary>
        /// Get clipboard
        /// </summary>
        protected override string OnGetClipBoardTxt()
        {
            // The result is Separator, then Title followed by a newline, then Separator again; no
            // value lines follow because the panel holds none.
            string result = Separator;
            result = result + this.Title + Environment.NewLine;
            result = result + Separator;
            return result;
        }
        #endregion
    }
}
