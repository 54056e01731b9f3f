/*
 * Wraps one DALI group signal as a bindable row that mirrors a DaliT8Group's booking, level and
 * colour-temperature limits. When Booked changes or UpdateLinked is called, the row recomputes its
 * limits from the view model's ProjectRows whose field has this group's bit set. It then writes
 * Booked and the limits back to the group and derives the signal's Modality and WorkMode. A change
 * to the group's Enable flag is reported through the shared view model's Pivm, so other views can
 * refresh the matching control-gear row.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using FENTATIA.DataAccess;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Signals.Global.DaliT8;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public class GroupRow : BaseViewModel
    {
        private DaliT8ViewModel _vm;

        public GroupRow(ISignal iSig, DaliT8Group pg, DaliT8ViewModel vm)
        {
            // _vm must be set first, because the Name setter used below calls into it.
            _vm = vm;
            Signal = iSig;
            Id = iSig.UId;
            // The ordinal letter becomes a zero-based group index, so 'A' gives 0 and 'C' gives 2.
            // UpdateMinMax later turns this into the bit mask 1 << Index.
            Index = Signal.GetSignalProperty().Ordinal.Value - 'A';
            Name = Signal.Name;
            Signal.DisableUndo = true;
            // Setting Booked here calls UpdateLinked, which returns at once because DaliT8Group is
            // still null. That is why DaliT8Group is assigned last: the group's stored values are
            // not overwritten with the zeros in Min and Max before they are loaded.
            Booked = pg.Booked.Value;
            Min = pg.LevelMin.Value;
            Max = pg.LevelMax.Value;
            TcMin = pg.TcMin.Value;
            TcMax = pg.TcMax.Value;
            TcVisibility = Signal.GetSignalProperty().Modality.Value == "DimmerDaliT8Tc" ? Visibility.Visible : Visibility.Collapsed;

            DaliT8Group = pg;
        }

        private ISignal _signal;

        public ISignal Signal
        {
            get => _signal;
            set
            {
                if (object.Equals(_signal, value))
                    return;

                _signal = value;
                OnPropertyChanged();
            }
        }

        private DaliT8Group _daliT8Group;

        public DaliT8Group DaliT8Group
        {
            get => _daliT8Group;
            set
            {
                if (object.Equals(_daliT8Group, value))
                    return;

                _daliT8Group = value;
                OnPropertyChanged();
            }
        }

        private int _id;

        public int Id
        {
            get => _id;
            set
            {
                if (_id == value)
                    return;

                _id = value;
                OnPropertyChanged();
            }
        }

        private int _index;

        public int Index
        {
            get => _index;
            set
            {
                if (_index == value)
                    return;

                _index = value;
                OnPropertyChanged();
            }
        }

        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged();

                    // Renames are passed to the view model's multi-editing unless it has
                    // suppressed that, which includes renames made by the constructor.
                    if (!_vm.DisableMultiEditing)
                        _vm.MultiEditingDaliGroupName(Name);
                }
            }
        }

        private bool _linked;

        public bool Linked
        {
            get => _linked;
            private set
            {
                if (_linked == value)
                    return;

                _linked = value;
                // NotLinked is computed from Linked, so it must be announced alongside it.
                OnPropertyChanged(nameof(NotLinked));
                OnPropertyChanged();
            }
        }

        public bool NotLinked => !Linked;

        private int _booked;

        public int Booked
        {
            get => _booked;
            set
            {
                if (_booked != value)
                {
                    _booked = value;
                    OnPropertyChanged();
                    // Re-runs the whole link update with the current link state, so changing
                    // Booked also recomputes the limits and writes everything back to DaliT8Group.
                    UpdateLinked(Linked);
                }
            }
        }

        private int _min;

        public int Min
        {
            get => _min;
            set
            {
                if (_min == value)
                    return;

                _min = value;
                OnPropertyChanged();
            }
        }

        private int _max;

        public int Max
        {
            get => _max;
            set
            {
                if (_max == value)
                    return;

                _max = value;
                OnPropertyChanged();
            }
        }

        private int _tcMin;

        public int TcMin
        {
            get => _tcMin;
            set
            {
                if (_tcMin == value)
                    return;

                _tcMin = value;
                OnPropertyChanged();
            }
        }

        private int _tcMax;

        public int TcMax
        {
            get => _tcMax;
            set
            {
                if (_tcMax == value)
                    return;

                _tcMax = value;
                OnPropertyChanged();
            }
        }

        private Visibility _linkedVisibility = Visibility.Collapsed;

        public Visibility LinkedVisibility
        {
            get => _linkedVisibility;
            set
            {
                if (_linkedVisibility == value)
                    return;

                _linkedVisibility = value;
                OnPropertyChanged();
            }
        }

        private Visibility _tcVisibility;

        public Visibility TcVisibility
        {
            get => _tcVisibility;
            set
            {
                if (_tcVisibility == value)
                    return;

                _tcVisibility = value;
                OnPropertyChanged();
            }
        }

        public void UpdateLinked(bool linked)
        {
            // Without a group there is nothing to write back to, for example during construction.
            if (DaliT8Group == null)
                return;

            Linked = linked;
            LinkedVisibility = Linked ? Visibility.Visible : Visibility.Collapsed;
            // The limits are recomputed before they are copied into the group, so the group
            // receives the new values rather than the previous ones.
            UpdateMinMax();
            DaliT8Group.Booked.Value = Booked;
            DaliT8Group.LevelMin.Value = Min;
            DaliT8Group.LevelMax.Value = Max;
            DaliT8Group.TcMin.Value = TcMin;
            DaliT8Group.TcMax.Value = TcMax;

            // Enable is written, and the control-gear row refreshed, only when its value would
            // actually change, which avoids repeated notifications.
            if (DaliT8Group.Enable.Value != (Linked || Booked > 0))
            {
                DaliT8Group.Enable.Value = Linked || Booked != 0;

                _vm.Pivm?.UpdateDaliT8ControlGearRow(Signal, Name);
            }
        }

        public void UpdateMinMax()
        {
            // An unlinked group has no limits. TcVisibility has just been collapsed, so here the
            // Tc modality and WorkMode 1 come only from Booked == 2.
            if (!Linked)
            {
                Min = 0;
                Max = 0;
                TcMin = 0;
                TcMax = 0;
                TcVisibility = Visibility.Collapsed;
                Signal.GetSignalProperty().Modality.Value = (TcVisibility == Visibility.Visible || Booked == 2) ? "DimmerDaliT8Tc" : "DimmerDaliT8";
                Signal.GetSignalProperty().WorkMode.Value = (TcVisibility == Visibility.Visible || Booked == 2) ? 1 : 0;
                return;
            }

            // The member list is rebuilt from scratch on every linked update, so devices that no
            // longer carry this group's bit drop out.
            DaliT8Group.Signals.Ids.Clear();
            // Collects project rows whose field has a valid SA and has this group's bit checked.
            var l = _vm.ProjectRows.Where(o => o.Field != null && o.Field.ValidSa() && o.Field.GetGroupChecked(1 << Index)).ToList();
            if (l.Any())
            {
                // The group range is the intersection of the member ranges: the largest minimum
                // and the smallest maximum. For example, fields with 10..200 and 30..180 give Min
                // 30 and Max 180.
                Min = l.Max(o => o.Field.Min);
                Max = l.Min(o => o.Field.Max);

                DaliT8Group.Signals.Ids.AddRange(l.Select(o => o.Id).ToList());
            }
            else
            {
                Min = 0;
                Max = 0;
            }

            // Colour-temperature limits use only the members whose field reports type 8,
            // intersected in the same way as the levels. Having at least one such member is what
            // shows the Tc columns.
            l = _vm.ProjectRows.Where(o => o.Field != null && o.Field.ValidSa() && o.Field.IsType8() && o.Field.GetGroupChecked(1 << Index)).ToList();
            if (l.Any())
            {
                TcMin = l.Max(o => o.Field.TcMin);
                TcMax = l.Min(o => o.Field.TcMax);
                TcVisibility = Visibility.Visible;
            }
            else
            {
                TcMin = 0;
                TcMax = 0;
                TcVisibility = Visibility.Collapsed;
            }

            // A group becomes a Tc dimmer either when it has a type-8 member or when it is booked
            // with value 2.
            Signal.GetSignalProperty().Modality.Value = (TcVisibility == Visibility.Visible || Booked == 2) ? "DimmerDaliT8Tc" : "DimmerDaliT8";
            Signal.GetSignalProperty().WorkMode.Value = (TcVisibility == Visibility.Visible || Booked == 2) ? 1 : 0;
        }
    }
}
