/*
 * View model for the DALI group list. It builds GroupRow entries from the gateway's INetDali2
 * network object and keeps them in step with the group bits set on the gear rows of GearViewModel.
 * Load reads the signals of the gear-group object and then calls UpdateDaliGroupState. That method
 * ORs all gear group masks, adds rows for set bits among indexes 0 to 15, sets each row's linked
 * state and rebuilds row subscriptions. Save writes or discards the rows and then empties Rows, so
 * Load has to run again to show them.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddGroup;
using FENTATIA.UI.ModuleManager.Dali2.Gears;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items;
using L = FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Modules.Net;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.UI.ModuleManager.Dali2.Groups
{
    public class GroupViewModel : BaseViewModel
    {
        /// <summary>
        /// Gear view model whose ProjectRows supply the group masks used in UpdateDaliGroupState.
        /// </summary>
        readonly GearViewModel _gvm;
        /// <summary>
        /// Owning view model. It provides the gateway through GetGw, plus GwCmdVm and GroupVm.
        /// </summary>
        readonly Dali2ViewModel _vm;

        public GroupViewModel(GearViewModel gvm, Dali2ViewModel vm)
        {
            _gvm = gvm;
            _vm = vm;

            GroupCmd = new GroupCommand(this);
            FlyOutAddGroupsVm = new AddGroupVm(this);

            Rows = new AsyncObservableCollection<GroupRow>();
            RowsSelected = new List<GroupRow>();

            // Keys 0 to 2 map to the localization keys of the reserved choices.
            ReservedList = new Dictionary<int, string>
            {
                {0, L.Dali2.Gear.Reserved.Auto},
                {1, L.Dali2.Gear.Reserved.Std},
                {2, L.Dali2.Gear.Reserved.Tc},
            };
        }

        AddGroupVm _flyOutAddGroupsVm;
        public AddGroupVm FlyOutAddGroupsVm
        {
            get { return _flyOutAddGroupsVm; }
            set
            {
                if (Equals(_flyOutAddGroupsVm, value))
                {
                    return;
                }
                _flyOutAddGroupsVm = value;
                OnPropertyChanged("FlyOutAddGroupsVm");
            }
        }

        IDictionary<int, string> _reservedList;
        public IDictionary<int, string> ReservedList
        {
            get { return _reservedList; }
            set
            {
                if (Equals(_reservedList, value))
                {
                    return;
                }
                _reservedList = value;
                OnPropertyChanged("ReservedList");
            }
        }

        AsyncObservableCollection<GroupRow> _rows;
        public AsyncObservableCollection<GroupRow> Rows
        {
            get { return _rows; }
            set
            {
                if (Equals(_rows, value))
                {
                    return;
                }
                _rows = value;
                OnPropertyChanged("Rows");
            }
        }

        GroupRow _rowCurrent;
        public GroupRow RowCurrent
        {
            get { return _rowCurrent; }
            set
            {
                if (Equals(_rowCurrent, value))
                {
                    return;
                }
                _rowCurrent = value;
                OnPropertyChanged("RowCurrent");
            }
        }

        /// <summary>
        /// Starts as an empty list. MultiEditingDaliGroupName renames every row it contains.
        /// </summary>
        IList<GroupRow> _rowsSelected;
        public IList<GroupRow> RowsSelected
        {
            get { return _rowsSelected; }
            set
            {
                if (Equals(_rowsSelected, value))
                {
                    return;
                }
                _rowsSelected = value;
                OnPropertyChanged("RowsSelected");
            }
        }

        GroupRow _rowSelected;
        public GroupRow RowSelected
        {
            get { return _rowSelected; }
            set
            {
                // Compares by reference. Only an actual change raises the notification and asks
                // GwCmdVm to recompute visibility.
                if (!ReferenceEquals(_rowSelected, value))
                {
                    _rowSelected = value;
                    OnPropertyChanged("RowSelected");
                    _vm.GwCmdVm.UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Returns silently unless the gateway is an INetDali2. Rows are appended rather than
        /// replaced; Save and ClearAll are what empty them.
        /// </summary>
        public void Load()
        {
            var net = _vm.GetGw() as INetDali2;
            if (net == null)
            {
                return;
            }

            // Only the first group object of type GwDali2GroupGears is read. If there is none, no rows are
            // loaded and the linked state is not refreshed.
            var daliGroup = net.GroupList.FirstOrDefault(o => o.Value.ObjectType == ObjEnum.GwDali2GroupGears).Value;
            if (daliGroup == null)
            {
                return;
            }
            foreach (var sig in daliGroup.SignalList)
            {
                Rows.Add( new GroupRow(sig.Value, this));
            }

            UpdateDaliGroupState();
        }
     
        public void AddOffLine(int index, string name)
        {
            // Does nothing when a row with this Index0 already exists or the gateway is not an
            // INetDali2.
            var row = Rows.FirstOrDefault(o => o.Index0 == index);
            if (row != null)
            {
                return;
            }
            var net = _vm.GetGw() as INetDali2;
            if (net == null)
            {
                return;
            }

            var sig = net.GetOrCreateSignalGroup(index);
            Rows.Add(new GroupRow(sig, this));
        }

        /// <summary>
        /// With save false, the rows are dropped without calling Save on them. In both cases Rows
        /// is emptied and the add-group flyout is closed.
        /// </summary>
        public void Save(bool save)
        {
            if (save)
            {
                foreach (var row in Rows)
                {
                    row.Save();
                }
            }
            ClearAll();
            FlyOutAddGroupsVm.ClosePanel();
        }

        public void ClearAll()
        {
            Rows.Clear();
        }

        int _enabledGroups;
        public int EnabledGroups
        {
            get { return _enabledGroups; }
            set
            {
                if (_enabledGroups == value) return;
                _enabledGroups = value;
                OnPropertyChanged("EnabledGroups");
            }
        }

        /// <summary>
        /// Example: gear rows with Groups 0b0101 and 0b0100 give grps = 5, so bits 0 and 2 are set.
        /// Rows for groups 0 and 2 are created if missing and marked linked. Any other existing row
        /// is marked unlinked.
        /// </summary>
        public void UpdateDaliGroupState()
        {
            var net = _vm.GetGw() as INetDali2;
            if (net == null)
            {
                return;
            }

            int grps = 0;
            // Only gear rows with a Field take part. The same filtered list is reused below for
            // subscriptions.
            var group = _gvm.ProjectRows.Where(o => o.Field != null).ToList();
            foreach (var row in group)
            {
                grps |= row.Field.Groups;
            }
            EnabledGroups = grps;

            // Only bits 0 to 15 are examined, so a higher bit in Groups never produces a row.
            for (var grpIndex = 0; grpIndex < 16; grpIndex++)
            {
                bool state = (grps & (1 << grpIndex)) != 0;
                // Rows are created only for set bits. A row that already exists for a clear bit is
                // kept and just marked unlinked.
                if (Rows.FirstOrDefault(o => o.Index0 == grpIndex) == null && state)
                {
                    var sig = net.GetOrCreateSignalGroup(grpIndex);
                    Rows.Add(new GroupRow(sig, this));
                }
                // Looked up again because the row may have been added in the step above.
                var loc = Rows.FirstOrDefault(o => o.Index0 == grpIndex);
                loc?.UpdateLinked(state);
            }

            //Корректировка отслеживаемых дали групп в устройствах
            foreach (var locRow in Rows)
            {
                // Resetting first means the next loop builds subscriptions from the current gear
                // rows only, not on top of earlier ones.
                locRow.SubscriptionReset();
            }

            foreach (var devDali in group)
            {
                foreach (var o in Rows)
                {
                    // Every group row receives every gear row that has a Field, whatever that
                    // gear's group mask.
                    o.SubscriptionAdd(devDali);
                }
            }
        }

        GroupCommand _groupCmd;
        public GroupCommand GroupCmd
        {
            get { return _groupCmd; }
            set
            {
                if (Equals(_groupCmd, value))
                {
                    return;
                }
                _groupCmd = value;
                OnPropertyChanged("GroupCmd");
            }
        }

        bool _enableNoTaskConfigurationDaliGroupSeleted;
        public bool EnableNoTaskConfigurationDaliGroupSeleted
        {
            get { return _enableNoTaskConfigurationDaliGroupSeleted; }
            set
            {
                if (_enableNoTaskConfigurationDaliGroupSeleted == value) return;
                _enableNoTaskConfigurationDaliGroupSeleted = value;
                OnPropertyChanged("EnableNoTaskConfigurationDaliGroupSeleted");
            }
        }

        public void UpdateEnableCommands()
        {
            // Reads the selection through _vm.GroupVm. The result is true only when a group row is
            // selected and GwCmdVm.EnableNoTask is set.
            EnableNoTaskConfigurationDaliGroupSeleted = _vm.GroupVm.RowSelected != null && _vm.GwCmdVm.EnableNoTask;
        }

        public void PanelCmdExecute(string cmd)
        {
            // Null, empty and unrecognized commands are ignored. "LinkToggle" flips the linked
            // state of RowCurrent when one is set.
            if (string.IsNullOrEmpty(cmd))
            {
                return;
            }

            if (cmd == "LinkToggle")
            {
                if (RowCurrent != null)
                {
                    RowCurrent.UpdateLinked(!RowCurrent.Linked);
                }
            }
        }

        bool _disableMultiEditing;
        public bool DisableMultiEditing
        {
            get { return _disableMultiEditing; }
            set
            {
                if (_disableMultiEditing == value) return;
                _disableMultiEditing = value;
                OnPropertyChanged("DisableMultiEditing");
            }
        }

        /// <summary>
        /// Gives every row in RowsSelected the same name. DisableMultiEditing is true while the
        /// names are assigned and false once the loop ends.
        /// </summary>
        public void MultiEditingDaliGroupName(string name)
        {
            if (RowsSelected != null)
            {
                DisableMultiEditing = true;
                foreach (var item in RowsSelected)
                {
                    item.Name = name;
                }
                DisableMultiEditing = false;
            }
        }

        /// <summary>
        /// Localized tooltip texts exposed for binding in the view.
        /// </summary>
        public string LinkOnGroupToolTip
        {
            get { return L.Dali2.Gear.LinkOnGroupToolTip; }
        }

        public string LinkOffGroupToolTip
        {
            get { return L.Dali2.Gear.LinkOffGroupToolTip; }
        }
    }
}
