/*
 * A bindable row that pairs a state number and its label with an enabled flag. Setters notify only
 * on a real change. Description compares ordinally, so labels that differ only in case count as
 * different.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.Link.TriggerState
{
    public class TriggerStateRow : BaseViewModel
    {
        #region Fields

        private int _index;
        private string _desc;
        private bool _isEnabled;

        #endregion

        #region Constructor
        /// <summary>
        /// Rows start disabled. Since the fields already hold 0 and false, only a non-zero Index or
        /// a non-null Description raises PropertyChanged here.
        /// </summary>
        public TriggerStateRow(int val,string desc)
        {
            Index = val;
            Description = desc;
            IsEnabled = false;
        }
        #endregion

        #region Public Property

        public int Index
        {
            get { return _index; }
            set
            {
                if (_index == value)
                    return;
                _index = value;

                OnPropertyChanged("Index");
            }
        }
        public string Description
        {
            get { return _desc; }
            set
            {
                if (String.Equals(_desc, value, StringComparison.Ordinal))
                    return;
                _desc = value;

                OnPropertyChanged("Description");
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value)
                    return;
                _isEnabled = value;

                OnPropertyChanged("IsEnabled");
            }
        }

        #endregion


    }
}
