/*
 * Drives the Modbus address flyout: four filters pick which buses or modules an action covers
 * (TCP/IP, RS485 A, RS485 B, SIN), and four mutually exclusive actions pick what to do with them.
 * OnOpenPanel sets each filter's Enable flag from the project's ModuleList. UpdateVisibility then
 * clears filters that cannot apply, gates the assign actions, and shows the Apply command only
 * while an action is chosen. Every filter and action setter calls UpdateVisibility, and the
 * _disableUpdate flag keeps it from re-entering itself. On Apply, OnPanelCmdExecute passes the
 * chosen filters to the matching AddressHelper method.
 */
using System.Linq;
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using FENTATIA.UI.ModuleManager.ProjectItems;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.UI.ModuleManager.ProjectItems.FlyOut.Address
{
    /// <summary>
    ///     Focuses on the ViewModel of the application.
    /// </summary>
    public class FlyOutAddressViewModel : FlyOutBaseViewModel
    {
        /// <summary>
        /// Source of the module list read on open and the target handed to every AddressHelper
        /// call; when it is null, Apply does nothing.
        /// </summary>
        private ProjectItemsViewModel _vm;
        private bool _tcpIpEnable;
        private bool _rs485AEnable;
        private bool _rs485BEnable;
        private bool _sinEnable;
        private bool _tcpIp;
        private bool _rs485A;
        private bool _rs485B;
        private bool _sin;
        private bool _check;
        private bool _assigNotValid;
        private bool _assigNotValidEnable;
        private bool _assigAll;
        private bool _assigAllEnable;
        private bool _resetAll;
        /// <summary>
        /// While true, UpdateVisibility returns at once; it is set during construction and during
        /// UpdateVisibility's own run, so setters called from inside it do not recurse.
        /// </summary>
        private bool _disableUpdate;

        public FlyOutAddressViewModel(ProjectItemsViewModel vm)
        {
            _vm = vm;
            Type = "Address";
            Name = "Modbus address settings";
            PanelCmdText = "Apply";
            PanelCmdParameter = "Action";

            // The Enable flags are still false here, so letting UpdateVisibility run would clear
            // these three filters straight away; the guard keeps them preset to true until the
            // panel opens.
            _disableUpdate = true;
            TcpIp = true;
            Rs485A = true;
            Rs485B = true;
            _disableUpdate = false;
        }

        protected override void OnOpenPanel()
        {
            // A bus filter is available only when a submaster of that exact object type is
            // present; SIN instead needs a module whose global property is a BaseSin.
            TcpIpEnable = _vm.ModuleList.Any(o => o.IsSubmaster && o.Module.ObjectType == ObjEnum.DCTTCPIPMASTER);
            Rs485AEnable = _vm.ModuleList.Any(o => o.IsSubmaster && o.Module.ObjectType == ObjEnum.DCTMASTERRS485A);
            Rs485BEnable = _vm.ModuleList.Any(o => o.IsSubmaster && o.Module.ObjectType == ObjEnum.DCTMASTERRS485B);
            SinEnable    = _vm.ModuleList.Any(o => o.IsModule     && o.Module.GetGlobalProperty() is BaseSin);
            _disableUpdate = false;
            // Runs after the Enable flags are set, so a filter whose bus is absent is switched
            // off; nothing here switches it back on when a later open finds the bus again.
            UpdateVisibility();
        }

        public bool TcpIpEnable
        {
            get { return _tcpIpEnable; }
            set
            {
                if (_tcpIpEnable == value)
                {
                    return;
                }
                _tcpIpEnable = value;
                OnPropertyChanged("TcpIpEnable");
            }
        }

        public bool Rs485AEnable
        {
            get { return _rs485AEnable; }
            set
            {
                if (_rs485AEnable == value)
                {
                    return;
                }
                _rs485AEnable = value;
                OnPropertyChanged("Rs485AEnable");
            }
        }

        public bool Rs485BEnable
        {
            get { return _rs485BEnable; }
            set
            {
                if (_rs485BEnable == value)
                {
                    return;
                }
                _rs485BEnable = value;
                OnPropertyChanged("Rs485BEnable");
            }
        }

        public bool SinEnable
        {
            get { return _sinEnable; }
            set
            {
                if (_sinEnable == value)
                {
                    return;
                }
                _sinEnable = value;
                OnPropertyChanged("SinEnable");
            }
        }

        public bool TcpIp
        {
            get { return _tcpIp; }
            set
            {
                // Only a real change notifies and rechecks; setting the same value does nothing.
                if (_tcpIp != value)
                {
                    _tcpIp = value;
                    OnPropertyChanged("TcpIp");
                    UpdateVisibility();
                }
            }
        }

        public bool Rs485A
        {
            get { return _rs485A; }
            set
            {
                if (_rs485A != value)
                {
                    _rs485A = value;
                    OnPropertyChanged("Rs485A");
                    UpdateVisibility();
                }
            }
        }

        public bool Rs485B
        {
            get { return _rs485B; }
            set
            {
                if (_rs485B != value)
                {
                    _rs485B = value;
                    OnPropertyChanged("Rs485B");
                    UpdateVisibility();
                }
            }
        }

        public bool Sin
        {
            get { return _sin; }
            set
            {
                if (_sin != value)
                {
                    _sin = value;
                    OnPropertyChanged("Sin");
                    UpdateVisibility();
                }
            }
        }

        public bool Check
        {
            get { return _check; }
            set
            {
                if (_check != value)
                {
                    _check = value;
                    OnPropertyChanged("Check");
                    // Turning an action on switches the other three off; turning it off leaves
                    // them alone, so at most one action is on at any time.
                    if (value) { AssignNotValid = false; AssignAll = false; ResetAll = false; }
                    UpdateVisibility();
                }
            }
        }

        public bool AssignNotValid
        {
            get { return _assigNotValid; }
            set
            {
                if (_assigNotValid != value)
                {
                    _assigNotValid = value;
                    OnPropertyChanged("AssignNotValid");
                    if (value) { Check = false; AssignAll = false; ResetAll = false; }
                    UpdateVisibility();
                }
            }
        }

        public bool AssignNotValidEnable
        {
            get { return _assigNotValidEnable; }
            set
            {
                if (_assigNotValidEnable == value)
                {
                    return;
                }
                _assigNotValidEnable = value;
                OnPropertyChanged("AssignNotValidEnable");
            }
        }

        public bool AssignAll
        {
            get { return _assigAll; }
            set
            {
                if (_assigAll != value)
                {
                    _assigAll = value;
                    OnPropertyChanged("AssignAll");
                    if (value) { Check = false; AssignNotValid = false; ResetAll = false; }
                    UpdateVisibility();
                }
            }
        }

        public bool AssignAllEnable
        {
            get { return _assigAllEnable; }
            set
            {
                if (_assigAllEnable == value)
                {
                    return;
                }
                _assigAllEnable = value;
                OnPropertyChanged("AssignAllEnable");
            }
        }

        public bool ResetAll
        {
            get { return _resetAll; }
            set
            {
                if (_resetAll != value)
                {
                    _resetAll = value;
                    OnPropertyChanged("ResetAll");
                    if (value) { Check = false; AssignNotValid = false; AssignAll = false; }
                    UpdateVisibility();
                }
            }
        }

        public void UpdateVisibility()
        {
            // Re-entry guard: the setters called below would otherwise each start a new pass.
            if (_disableUpdate)
            {
                return;
            }
            _disableUpdate = true;

            // Step one: a selected filter whose bus or module type was not found on open is
            // cleared.
            if (!TcpIpEnable)
            {
                TcpIp = false;
            }
            if (!Rs485AEnable)
            {
                Rs485A = false;
            }
            if (!Rs485BEnable)
            {
                Rs485B = false;
            }
            if (!SinEnable)
            {
                Sin = false;
            }
            // Both assign actions need at least one bus filter; SIN alone does not count. Example:
            // with only Sin selected, both flags become false, which clears AssignNotValid and
            // AssignAll, while Check and ResetAll stay usable because they also take Sin.
            AssignNotValidEnable = AssignAllEnable = Rs485A || Rs485B || TcpIp;
            if (!AssignNotValidEnable)
            {
                AssignNotValid = false;
            }
            if (!AssignAllEnable)
            {
                AssignAll = false;
            }

            // When more than one action is on, these checks keep the first in the order Check,
            // AssignNotValid, AssignAll, ResetAll and clear the rest.
            if (Check)
            {
                AssignNotValid = false;
                AssignAll = false;
                ResetAll = false;
            }
            if (AssignNotValid)
            {
                Check = false;
                AssignAll = false;
                ResetAll = false;
            }
            if (AssignAll)
            {
                Check = false;
                AssignNotValid = false;
                ResetAll = false;
            }
            if (ResetAll)
            {
                Check = false;
                AssignNotValid = false;
                AssignAll = false;
            }
            // Apply is shown only while some action is selected.
            PanelCmdVisibility = Check || AssignNotValid || AssignAll || ResetAll ? Visibility.Visible : Visibility.Collapsed;
            _disableUpdate = false;
        }

        protected override void OnPanelCmdExecute(string cmd)
        {
            if(string.IsNullOrEmpty(cmd))
            {
                return;
            }
            // "Action" is the PanelCmdParameter set in the constructor; any other command text is
            // ignored.
            if (cmd == "Action" && _vm != null)
            {
                // Actions are tested in the same order as in UpdateVisibility; with none selected,
                // nothing runs.
                if (Check)
                {
                    AddressHelper.AddressCheck(Rs485A, Rs485B, TcpIp, Sin, _vm);
                }
                else if (AssignNotValid)
                {
                    // The assign helpers take only the three bus flags; Sin is passed only to the
                    // check and reset helpers.
                    AddressHelper.ModbusIdAssign(Rs485A, Rs485B, TcpIp, _vm);
                }
                else if (AssignAll)
                {
                    AddressHelper.ModbusIdAssignAll(Rs485A, Rs485B, TcpIp, _vm);
                }
                else if (ResetAll)
                {
                    AddressHelper.AddressResetAll(Rs485A, Rs485B, TcpIp, Sin, _vm);
                }
            }
        }
    }
}
