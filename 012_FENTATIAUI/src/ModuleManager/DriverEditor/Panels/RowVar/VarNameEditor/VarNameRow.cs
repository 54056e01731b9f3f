/*
 * Represents one dictionary variable offered in the variable name grid, copied from a DctVarItem,
 * with a Checked flag whose every change is forwarded to the owning VarNameViewModel. That view
 * model uses the callback to keep a single row checked, so the row itself holds no selection
 * rules. Disable is a bound flag only; nothing in this class reads it.
 */
using System;

using FENTATIA.UI.Controls;
using FENTATIA.Model.ToolBehaviour.Tags;

using FENTATIA.Localization;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.VarNameEditor
{
    /// <summary>
    /// Rappresenta una riga della griglia con la scelta del nome della variabile
    /// </summary>
    public class VarNameRow : BaseViewModel
    {
        /// <summary>
        /// Owner that receives every Checked change; assigned once by the constructor and needed
        /// before Checked can change.
        /// </summary>
        private VarNameViewModel _vm;

        #region [ Proprietà ]
        /// <summary>
        /// Checked is not set here and starts false, so building a row never calls back into the
        /// view model.
        /// </summary>
        public VarNameRow(DctVarItem item, VarNameViewModel vm)
        {
            _vm = vm;
            Key = item.Key;
            Name = item.Name;
            Group = item.Group;
            NameGroup = item.NameGroup;
        }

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
        private DctVarEnum _group;
        public DctVarEnum Group
        {
            get
            {
                return _group;
            }
            set
            {
                // Group is an enum, so plain equality is used instead of the ordinal string
                // comparison of the other setters.
                if (_group == value) 
                    return;
                _group = value;
                
                OnPropertyChanged("Group");
            }
        }

        /// <summary>  
        ///  Nome gruppo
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
        ///  Disable
        /// </summary>  
        private bool _Disable;
        public bool Disable
        {
            get
            {
                return _Disable;
            }
            set
            {
                if (_Disable == value) return;
                _Disable = value;
                OnPropertyChanged("Disable");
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
                    // The old value goes to UpdateCheckedVarName, which reads previous true with a
                    // now false value as the user unchecking the selected row.
                    bool previous = _Checked;
                    _Checked = value;
                    // Listeners see the new value before the view model reacts, for example by
                    // unchecking the other rows.
                    OnPropertyChanged("Checked");
                    _vm.UpdateCheckedVarName(this, previous);
                }
            }
        }
        #endregion [ Proprietà ]
    }
}
