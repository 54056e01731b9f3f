/*
 * Wraps one engineering-unit item as a checkable row, copying its Index, Symbol and Group (as
 * text) once at construction. It reports each change of Checked to the owning
 * LabelUnitSelectorViewModel, which keeps a single row checked.
 */
using FENTATIA.EngUnit;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Controls.LogComponents.LabelUnitSelector
{
    public class LabelUnitSelectorRow : BaseViewModel
    {
        LabelUnitSelectorViewModel _vm;
        /// <summary>
        /// vm must not be null, because the Checked setter calls into it.
        /// </summary>
        public LabelUnitSelectorRow(EngUnitItem item, LabelUnitSelectorViewModel vm)
        {
            _vm = vm;
            Index = item.Index;
            Symbol = item.Symbol;
            Group = item.Group.ToString();
        }

        string _Symbol;
        public string Symbol
        {
            get { return _Symbol; }
            set
            {
                if (string.Equals(_Symbol, value, System.StringComparison.Ordinal))
                    return;

                _Symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        int _Index;
        public int Index
        {
            get { return _Index; }
            set
            {
                if (_Index == value)
                    return;

                _Index = value;
                OnPropertyChanged("Index");
            }
        }

        string _Group;
        public string Group
        {
            get { return _Group; }
            set
            {
                if (string.Equals(_Group, value, System.StringComparison.Ordinal))
                    return;

                _Group = value;
                OnPropertyChanged("Group");
            }
        }

        bool _Checked;
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (_Checked == value)
                    return;

                _Checked = value;
                OnPropertyChanged("Checked");
                // Runs after the notification, and only on a real change. The view model then
                // unchecks the other rows, and its own guard makes the nested calls caused by
                // those unchecks return at once.
                _vm.UpdateCheckedVarName(this);
            }
        }
    }
}
