/*
 * Wraps one selectable grid row for the tag selector, built from a VarNameItem, a VarTypeItem or a
 * plain index string, and reports each change of its Checked flag back to the owning
 * TagSelectorViewModel. The int given to the constructor chooses which of three view-model
 * callbacks the row calls, so rows of different kinds share one class and one grid template. Every
 * bound property raises PropertyChanged only when its value actually changes, using ordinal
 * comparison for strings.
 */
using System;

using FENTATIA.UI.Controls;
using FENTATIA.Model.ToolBehaviour.Tags;
using System.Windows;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.TagSelector
{
    /// <summary>
    /// Rappresenta una riga della griglia con la scelta della var o del tipo della variabile
    /// </summary>
    public class TagSelectorRow : BaseViewModel
    {
        /// <summary>
        /// Owning view model, called by the Checked setter; it must not be null once Checked can
        /// change to a new value.
        /// </summary>
        readonly private TagSelectorViewModel _vm;
        /// <summary>
        /// Chooses the callback in Checked: 0 for var names, 1 for var types, 2 for indexes; any
        /// other value leaves Checked as a plain flag with no callback.
        /// </summary>
        readonly private int _Type;

        #region [ Proprietà ]
        #region [ VarNameItem ]
        public TagSelectorRow(VarNameItem item, int type, TagSelectorViewModel vm)
        {
            _vm = vm;
            _Type = type;
            Key = item.Key;
            // Group is turned into text here so all three constructors fill the same string
            // property; the string constructor uses the fixed group "Index" instead.
            Group = item.Group.ToString();
            NameGroup = item.NameGroup;
            Name = item.Name;
            // _Checked already starts false, so this set changes nothing and no view-model
            // callback runs while the row is being built.
            Checked = false;
        }
        #endregion [ VarNameItem ]

        #region [ VarTypeItem ]
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="item">Informazioni sul var/tipo variabile</param>
        /// <param name="type">Tipo (VarName=0/VarType=1)</param>
        /// <param name="vm">Riferimento all'istanza del view model</param>
        public TagSelectorRow(VarTypeItem item, int type, TagSelectorViewModel vm)
        {
            _vm = vm;
            _Type = type;
            Key = item.Key;
            Group = item.Group.ToString();
            NameGroup = item.NameGroup;
            Name = item.Name;
            Checked = false;
        }
        #endregion [ VarTypeItem ]

        #region [ String ]
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="item">Informazioni sul var/tipo variabile</param>
        /// <param name="type">Tipo (VarIndex=2)</param>
        /// <param name="vm">Riferimento all'istanza del view model</param>
        public TagSelectorRow(string item, int type, TagSelectorViewModel vm)
        {
            _vm = vm;
            _Type = type;
            // For index rows the same string serves as both Key and Name, and NameGroup is left
            // null.
            Key = item;
            Group = "Index";
            Name = item;
            Checked = false;
        }
        #endregion [ String ]

        /// <summary>  
        ///  Key
        /// </summary>  
        private string _key;
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                if (string.Equals(_key, value, StringComparison.Ordinal)) 
                    return;
                _key = value;
                OnPropertyChanged("Key");
            }
        }

        /// <summary>  
        ///  Index
        /// </summary>  
        private Int32 _Index;
        /// <summary>
        /// No constructor sets Index, so it stays 0 until a caller assigns it.
        /// </summary>
        public Int32 Index
        {
            get
            {
                return _Index;
            }
            set
            {
                if (_Index == value) return;
                _Index = value;
                
                OnPropertyChanged("Index");
            }
        }

        /// <summary>  
        ///  Group
        /// </summary>  
        private string _group;
        public string Group
        {
            get
            {
                return _group;
            }
            set
            {
                if (string.Equals(_group, value, StringComparison.Ordinal)) 
                    return;
                _group = value;
                
                OnPropertyChanged("Group");
            }
        }

        /// <summary>  
        ///  Name
        /// </summary>  
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) 
                    return;
                _name = value;
                
                OnPropertyChanged("Name");
            }
        }

        /// <summary>  
        ///  Gruppo
        /// </summary>  
        private string _nameGroup;
        public string NameGroup
        {
            get
            {
                return _nameGroup;
            }
            set
            {
                if (string.Equals(_nameGroup, value, StringComparison.Ordinal)) 
                    return;
                _nameGroup = value;
                
                OnPropertyChanged("NameGroup");
            }
        }

        /// <summary>  
        ///  Check
        /// </summary>  
        private bool _Checked;
        public bool Checked
        {
            get
            {
                return _Checked;
            }
            set
            {
                if (_Checked != value)
                {
                    // The old value is captured before the field changes; only the var-name
                    // callback receives it, so that callback can tell an uncheck (previous true)
                    // from a check.
                    bool previous = _Checked;
                    _Checked = value;
                    // Listeners are notified before the view model is called, so bound views
                    // already show the new state when the view model reacts to it.
                    OnPropertyChanged("Checked");
                    switch (_Type)
                    {
                        case 0:
                            _vm.UpdateCheckedVarName(this, previous);
                            break;
                        case 1:
                            _vm.UpdateCheckedVarType(this);
                            break;
                        case 2:
                            _vm.UpdateCheckedVarIndex(this);
                            break;
                    };
                }
            }
        }
        #endregion [ Proprietà ]
    }
}
