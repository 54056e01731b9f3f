/*
 * These are editable field view models for a row. Each one keeps an Original value loaded by
 * SetData and a User-side value that the UI changes, and sets UserChanged whenever the two differ.
 * OnUndo copies Original back into the user value. The combo field holds an int chosen from a
 * label map. The filter-bit field mirrors one bit of its row's EvtFilter and writes that bit back
 * into the row on every change. The timer field turns its raw count into display text according to
 * its FieldType scale.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using FENTATIA.WebHelp;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items.FieldObj
{
    #region Combo

    public class FieldComboVm : FieldBaseVm
    {
        private int _user;

        /// <summary>
        /// Map pairs each selectable int with its display text; the dictionary reference is stored
        /// as given, not copied.
        /// </summary>
        public FieldComboVm(string label, IDictionary<int, string> map, BaseRow row) : base(label, row)
        {
            Map = map;
        }

        /// <summary>
        /// Original is assigned before User so that User's setter compares against the new
        /// Original. For example, loading 3 sets Original to 3, then User to 3, so UserChanged ends
        /// false. ResetChanged then runs last.
        /// </summary>
        public void SetData(int val)
        {
            Original = val;
            User     = val;
            ResetChanged();
        }

        protected override void OnUndo()
        {
            User = Original;
        }

        public int User
        {
            get => _user;
            set
            {
                // Because an equal value returns early here, UserChanged is only recomputed when
                // the value really changes.
                if (_user == value) return;
                _user = value;
                OnPropertyChanged();
                UserChanged = Original != User;
            }
        }

        private int _original;

        public int Original
        {
            get => _original;
            set
            {
                if (_original == value) return;
                _original = value;
                OnPropertyChanged();
            }
        }

        private IDictionary<int, string> _map;

        public IDictionary<int, string> Map
        {
            get => _map;
            set
            {
                if (Equals(_map, value)) return;
                _map = value;
                OnPropertyChanged();
            }
        }
    }

    #endregion Combo

    #region FilterBit

    public partial class FieldFilterBitUc : UserControl
    {
        public FieldFilterBitUc()
        {
            InitializeComponent();
        }
    }

    public class FieldFilterBitVm : FieldBaseVm
    {
        private readonly int _mask;
        private readonly BaseInstRow _vm;
        private          bool _filterBit;

        /// <summary>
        /// The mask argument is a bit index, not a mask. The row is kept as BaseInstRow because
        /// EvtFilter is only reached through that type.
        /// </summary>
        public FieldFilterBitVm(int mask, string label, BaseInstRow row) : base(label, row)
        {
            _vm = row;
            // With a mask argument of 3, _mask becomes 1 << 3 = 8.
            _mask = 1 << mask;
        }

        public void SetData(int val)
        {
            // Setting FilterBit also writes the bit into the row's EvtFilter, and this happens
            // before Original is updated. For example, with val 0b1010 and _mask 8, FilterBit
            // becomes true.
            FilterBit = (val & _mask) != 0;
            Original = FilterBit;
            ResetChanged();
        }

        protected override void OnUndo()
        {
            FilterBit = Original;
        }

        public bool FilterBit
        {
            get => _filterBit;
            set
            {
                if (_filterBit == value) return;
                _filterBit = value;
                OnPropertyChanged();

                // Only this field's bit is changed, so bits owned by other filter fields on the
                // same row stay as they are. With EvtFilter 0b0011 and _mask 8, setting gives
                // 0b1011, and clearing with ~8 removes just that bit again.
                if (FilterBit)
                    _vm.EvtFilter |= _mask;
                else
                    _vm.EvtFilter &= ~_mask;

                // This comparison runs after EvtFilter is written, so undo and user edits both
                // keep the row's mask in step.
                UserChanged = Original != FilterBit;
            }
        }

        private bool _original;

        public bool Original
        {
            get => _original;
            set
            {
                if (_original == value) return;
                _original = value;
                OnPropertyChanged();
            }
        }
    }

    #endregion FilterBit

    #region Timer

    public partial class FieldTimerUc : UserControl
    {
        public FieldTimerUc()
        {
            InitializeComponent();
        }
    }

    public class FieldTimerVm : FieldBaseVm
    {
        private readonly FieldType _mode;
        private          int _user;
        private          int _original;
        private          int _min;
        private          int _max;
        private          string _labelMin;
        private          string _valUser;
        private          string _minUser;
        private          bool _enable;

        /// <summary>
        /// Min and Max start from these arguments. SetData later replaces Min but never Max.
        /// </summary>
        public FieldTimerVm(FieldType mode, int min, int max, string label, string labelMin, BaseRow row) : base(label, row)
        {
            _mode = mode;
            Min = min;
            Max = max;
            LabelMin = labelMin;
        }

        /// <summary>
        /// ValUser and MinUser are formatted explicitly here because the User and Enable setters
        /// return early on an unchanged value and would then skip formatting. MinUser is always
        /// formatted with enable true, so the minimum never reads "Disabled".
        /// </summary>
        public void SetData(int val, int min, bool enable)
        {
            Original = val;
            Min = min;
            User = val;
            Enable = enable;
            ValUser = GetUserString(User, Enable);
            MinUser = GetUserString(Min, true);
            ResetChanged();
        }

        protected override void OnUndo()
        {
            User = Original;
        }

        public int User
        {
            get => _user;
            set
            {
                if (_user == value) return;
                _user = value;
                OnPropertyChanged();
                // The display text follows every real change of the count.
                ValUser = GetUserString(User, Enable);
                UserChanged = Original != User;
            }
        }

        public int Original
        {
            get => _original;
            set
            {
                if (_original == value) return;
                _original = value;
                OnPropertyChanged();
            }
        }

        public int Min
        {
            get => _min;
            set
            {
                if (_min == value) return;
                _min = value;
                OnPropertyChanged();
            }
        }

        public int Max         
        {
            get => _max;
            set
            {
                if (_max == value) return;
                _max = value;
                OnPropertyChanged();
            }
        }

        public string LabelMin
        {
            get => _labelMin;
            set
            {
                if (string.Equals(_labelMin, value)) return;
                _labelMin = value;
                OnPropertyChanged();
            }
        }

        public string ValUser
        {
            get => _valUser;
            set
            {
                if (string.Equals(_valUser, value)) return;
                _valUser = value;
                OnPropertyChanged();
            }
        }

        public string MinUser
        {
            get => _minUser;
            set
            {
                if (string.Equals(_minUser, value)) return;
                _minUser = value;
                OnPropertyChanged();
            }
        }

        public bool Enable
        {
            get => _enable;
            set
            {
                if (_enable == value) return;
                _enable = value;
                OnPropertyChanged();
                // Toggling Enable only changes the display text; UserChanged is left as it was.
                ValUser = GetUserString(User, Enable);
            }
        }

        /// <summary>
        /// For example, T20msec with 5 gives "100 ms", T50msec with 4 gives "200 ms", and T10sec
        /// with 3 gives "30 s". The enable variants return "Disabled" when enable is false, and any
        /// other mode yields an empty string.
        /// </summary>
        private string GetUserString(int val, bool enable)
        {
            switch (_mode)
            {
                case FieldType.Val:
                    return val.ToString();
                case FieldType.T20msec:
                    return $"{val * 20} ms";
                case FieldType.T20msecEnable:
                    return enable ? $"{val * 20} ms" : "Disabled";
                case FieldType.T50msec:
                    return $"{val * 50} ms";
                case FieldType.T1sec:
                    return $"{val} s";
                case FieldType.T1secEnable:
                    return enable ? $"{val} s" : "Disabled";
                case FieldType.T10sec:
                    return $"{val * 10} s";
                default:
                    return string.Empty;
            }
        }
    }

    #endregion Timer
}
