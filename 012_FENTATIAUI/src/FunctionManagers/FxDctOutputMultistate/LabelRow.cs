/*
 * A bindable pairing of an integer state with its text label, used as one row of the state list.
 * Each setter raises a change notification only when the value actually differs.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate
{
    public class LabelRow : BaseViewModel
    {
        private DctOutputMultistateViewModel _vm;
        public LabelRow(int state, string label, DctOutputMultistateViewModel vm)
        {
            _vm = vm;
            State = state;
            Label = label;
        }

        private int _state;

        public int State
        {
            get => _state;
            set
            {
                if (_state == value) return;
                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        private string _label;

        public string Label
        {
            get => _label;
            set
            {
                // The ordinal comparison treats a change of letter case alone as a change and
                // raises the notification.
                if (string.Equals(_label, value, System.StringComparison.Ordinal)) return;
                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }
    }
}
