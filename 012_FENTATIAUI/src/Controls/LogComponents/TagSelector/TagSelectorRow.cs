/*
 * Wraps one selectable entry for TagSelectorViewModel, built from a VarNameItem, a VarTypeItem or
 * a plain index string, and copies its key, group and names into notifying properties. The type
 * code given at construction decides which view model callback runs when Checked changes, so the
 * row reports its own toggles back to the owning view model. No constructor calls back into the
 * view model.
 */
using System;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.UI.Controls.LogComponents.TagSelector;

namespace FENTATIA.UI.Controls.LogComponents.TagSelector
{
    public class TagSelectorRow : BaseViewModel
    {
        private readonly TagSelectorViewModel _vm;
        /// <summary>
        /// Chooses the callback in Checked: 0 for names, 1 for types, 2 for indexes; any other
        /// value lets Checked change without notifying the view model.
        /// </summary>
        private readonly int _Type;

        private VarNameItem _VarName;
        private VarTypeItem _VarType;
        private string _Key;
        private int _Index;
        private string _Group;
        private string _Name;
        private string _NameGroup;
        private bool _Checked;
        /// <summary>
        /// item must be non-null, since Key, Group and the names are read from it; Group is stored
        /// as its string form.
        /// </summary>
        public TagSelectorRow(VarNameItem item, int type, TagSelectorViewModel vm)
        {
            _vm = vm;
            VarName = item;
            _Type = type;
            Key = item.Key;
            Group = item.Group.ToString();
            NameGroup = item.NameGroup;
            Name = item.Name;
            // _Checked already defaults to false, so this assignment raises no event and never
            // calls into the view model during construction.
            Checked = false;
        }

        public TagSelectorRow(VarTypeItem item, int type, TagSelectorViewModel vm)
        {
            _vm = vm;
            VarType = item;
            _Type = type;
            Key = item.Key;
            Group = item.Group.ToString();
            NameGroup = item.NameGroup;
            Name = item.Name;
            Checked = false;
        }
        /// <summary>
        /// Index rows have no VarName, VarType or NameGroup; the string is both Key and Name, and
        /// Group is the literal "Index".
        /// </summary>
        public TagSelectorRow(string item, int type, TagSelectorViewModel vm)
        {
            _vm = vm;
            _Type = type;
            Key = item;
            Group = "Index";
            Name = item;
            Checked = false;
        }
        public VarNameItem VarName
        {
            get { return _VarName; }
            set
            {
                if (Equals(_VarName, value))
                    return;
                _VarName = value;
                OnPropertyChanged("VarName");
            }
        }
        public VarTypeItem VarType
        {
            get { return _VarType; }
            set
            {
                if (Equals(_VarType, value))
                    return;
                _VarType = value;
                OnPropertyChanged("VarType");
            }
        }

        public string Key
        {
            get { return _Key; }
            set
            {
                if (string.Equals(_Key, value, StringComparison.Ordinal))
                    return;
                _Key = value;
                OnPropertyChanged("Key");
            }
        }
        /// <summary>
        /// No constructor assigns Index, so it stays 0 until set from outside.
        /// </summary>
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

        public string Group
        {
            get { return _Group; }
            set
            {
                if (string.Equals(_Group, value, StringComparison.Ordinal))
                    return;
                _Group = value;
                OnPropertyChanged("Group");
            }
        }
        public string Name
        {
            get { return _Name; }
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                    return;
                _Name = value;
                OnPropertyChanged("Name");
            }
        }
        public string NameGroup
        {
            get { return _NameGroup; }
            set
            {
                if (string.Equals(_NameGroup, value, StringComparison.Ordinal))
                    return;
                _NameGroup = value;
                OnPropertyChanged("NameGroup");
            }
        }
        public bool Checked
        {
            get { return _Checked; }
            set
            {
                if (_Checked != value)
                {
                    // Keeps the previous state; only the name callback receives it.
                    bool check = _Checked;
                    _Checked = value;
                    // Raised before the callback, so the view model already reads the new value
                    // from this row's Checked.
                    OnPropertyChanged("Checked");
                    switch (_Type)
                    {
                        case 0:
                            _vm.UpdateCheckedVarName(this, check);
                            break;
                        case 1:
                            _vm.UpdateCheckedVarType(this);
                            break;
                        case 2:
                            _vm.UpdateCheckedVarIndex(this);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
