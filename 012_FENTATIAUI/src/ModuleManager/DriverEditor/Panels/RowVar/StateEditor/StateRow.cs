/*
 * Represents one state row: a key, a label and a default flag, tied to the collection of rows it
 * belongs to. Setting IsDefault to true clears the flag on every row in that collection that has a
 * different key. A change of the flag after construction marks the row through HashChanged, so the
 * editor can swap it for a fresh instance. Equality compares key, label and flag.
 */
#region Using

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using FENTATIA.Extensions;
using FENTATIA.UI.Controls;

#endregion

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.StateEditor
{
    public class StateRow : BaseViewModel
    {
        #region Constructor
        public StateRow(int key, string label, bool isDefault, ObservableCollection<StateRow> rows)
        {
            // While _onInit is true, the IsDefault setter does not mark the row as changed. _rows
            // is assigned after IsDefault, so UpdateDefault returns early, and building a default
            // row leaves the other rows' flags untouched.
            _onInit = true;
            this.Key = key;
            this.Label = label;
            this.IsDefault = isDefault;
            _rows = rows;
            _onInit = false;
        }

        public override bool Equals(object obj)
        {
            var right = obj as StateRow;
            if (right == null)
                return false;

            if (this.Key == right.Key &&
                this.Label == right.Label &&
                this.IsDefault == right.IsDefault)
                return true;

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region Data Fields

        private int _key;
        private string _label;
        private bool _IsDefault;
        private bool _hashChanged = false;
        private ObservableCollection<StateRow> _rows;
        private bool _onInit;

        #endregion

        #region Public Members

        public int Key
        {
            get
            {
                return (this._key);
            }
            set
            {
                if (this._key != value)
                {
                    this._key = value;
                    OnPropertyChanged("Key");
                }
            }
        }

        public string Label
        {
            get
            {
                return (this._label);
            }
            set
            {
                // Ordinal comparison, so labels that differ only in case count as a change.
                if (string.Equals(this._label, value, StringComparison.Ordinal))
                    return;

                this._label = value;
                OnPropertyChanged("Label");

            }
        }

        public bool IsDefault
        {
            get
            { 
                return (this._IsDefault); 
            }
            set 
            {
                if (_IsDefault != value)
                {
                    _IsDefault = value;
                    OnPropertyChanged("IsDefault");
                    // Clearing another row's flag here runs that row's setter with false. This
                    // marks that row as changed but clears nothing further.
                    UpdateDefault(this);

                    if (!_onInit)
                        _hashChanged = true;
                }
            }
        }

        public bool HashChanged()
        {
            return _hashChanged;
        }

        #endregion

        #region Public Methods

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _hashChanged = true;
        }

        /// <summary>
        /// Does nothing when there is no row collection or when row is not default. Rows that share
        /// row's key keep their flag, so two rows with the same key can both stay default.
        /// </summary>
        public void UpdateDefault(StateRow row)
        {
            if (_rows == null)
                return;
            if (row.IsDefault)
            {
                foreach (var r in _rows)
                {
                    if (r.IsDefault && r.Key != row.Key)
                        r.IsDefault = false;
                }
            }

        }
        #endregion
    }
}
