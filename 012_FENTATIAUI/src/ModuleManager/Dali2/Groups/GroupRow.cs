/*
 * Wraps one Dali2 group signal as an editable grid row. The constructor copies the name, group
 * index and reserved mode from the signal's Dali2GearGrp property. Project rows are then collected
 * as subscribers when their group bitmask includes this group. UpdateLinked derives the linked
 * flag from the owning view model's enabled-group mask. Save writes the name, flags, subscriber
 * ids and a modality derived from the subscribers back to the signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.Dali2;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Items;

namespace FENTATIA.UI.ModuleManager.Dali2.Groups
{
    public class GroupRow:BaseViewModel
    {
        private GroupViewModel _vm;
        public GroupRow(ISignal iSig, GroupViewModel vm)
        {
            _vm = vm;
            Signal = iSig;
            Id = Signal.UId;
            _name = Signal.Name;
            Signal.DisableUndo = true;
            _subscriptions = new List<ProjectRow>();
            // A signal without a Dali2GearGrp property leaves both indices and Reserved at zero.
            if (Signal.GetSignalAdvanceProperty() is Dali2GearGrp daliGroup)
            {
                Index0 = daliGroup.GrpIndex.Value;
                // Index0 selects the bit in group masks and Index1 is the one-based number, so
                // GrpIndex 3 gives mask bit 8 and number 4.
                Index1 = daliGroup.GrpIndex.Value + 1;
                Reserved = daliGroup.Reserved.Value;
            }
        }

        private ISignal _signal;
        public ISignal Signal { get => _signal; set => SetProperty(ref _signal, value); }

        private int _id;
        public int Id { get => _id; set => SetProperty(ref _id, value); }

        private int _index0;
        public int Index0 { get => _index0; set => SetProperty(ref _index0, value); }

        private int _index1;
        public int Index1 { get => _index1; set => SetProperty(ref _index1, value); }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                    // Unless multi-editing is disabled, the new name is passed on to the view
                    // model's multi-editing handler.
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingDaliGroupName(Name);
                }
            }
        }

        private int _reserved;
        public int Reserved { get => _reserved; set => SetProperty(ref _reserved, value); }

        private bool _linked;
        public bool Linked { get => _linked; set => SetProperty(ref _linked, value); }

        private string _linkedToolTip;
        public string LinkedToolTip { get => _linkedToolTip; set => SetProperty(ref _linkedToolTip, value); }

        private readonly IList<ProjectRow> _subscriptions;

        public void SubscriptionReset() => _subscriptions.Clear();
        public void SubscriptionAdd(ProjectRow prow)
        {
            if (prow == null) return;
            if (prow.Field == null) return;
            // Only rows whose Groups mask has this group's bit are kept, and each row is added
            // once.
            if ((prow.Field.Groups & (1 << Index0)) == 0) return;
            if (!_subscriptions.Contains(prow)) _subscriptions.Add(prow);
        }

        public void UpdateLinked(bool linked)
        {
            // Linked follows bit Index0 of the view model's EnabledGroups mask.
            Linked = (_vm.EnabledGroups & (1 << Index0)) != 0;
            LinkedToolTip = Linked ? _vm.LinkOnGroupToolTip : _vm.LinkOffGroupToolTip;
        }
        public void Save()
        {
            if (!(Signal.GetSignalAdvanceProperty() is Dali2GearGrp daliGroup))
                return;

            Signal.Name = Name;
            daliGroup.SigLinked.Value = Linked;
            daliGroup.Reserved.Value = Reserved;

            var isTc = false;
            daliGroup.Signals.Ids.Clear();
            foreach (var p in _subscriptions)
            {
                // Any subscriber reporting TC makes the group TC, unless Reserved overrides it
                // below.
                isTc |= p.GetIsTc();
                if (p.Signal != null) daliGroup.Signals.Ids.Add(p.Signal.UId);
            }

            // Reserved 1 forces the plain modality and 2 forces TC; any other value keeps the
            // result derived from the subscribers.
            switch (Reserved)
            {
                case 1: isTc = false; break;
                case 2: isTc = true; break;
            }
            Signal.GetSignalProperty().Modality.Value = isTc ? "DimmerDaliT8Tc" : "DimmerDaliT8";
            Signal.GetSignalProperty().WorkMode.Value = isTc ? 1 : 0;
        }
    }
}
