/*
 * Holds one row of a state list for binding: a state number, its label, an enabled flag, a command
 * object, an int marker, an expansion flag and an optional action panel. Every setter returns
 * early when the new value equals the stored one. As a result, PropertyChanged, raised through the
 * inherited OnPropertyChanged, fires only on a real change.
 */
using System;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Controls;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.PanelEditors.Link.State
{
    public class StateRow : BaseViewModel
    {
        #region Fields

        private int _index;
        private bool _isEnabled;
        private string _desc;
        private BaseAction _CmdBase;        
        private bool _isActionExpanded;
        /// <summary>
        /// An int, not a bool; the constructor starts it at 0.
        /// </summary>
        private int _isMarked;        
        private ActionPanelViewModel _ActionPanel;

        #endregion

        #region Constructor
        /// <summary>
        /// The constructor writes through the properties, but the fields already hold their
        /// defaults. So StateRow(0, null, act) raises no notification for Index, Description,
        /// IsEnabled or IsMarked, and only a non-null act changes CmdBase. ActionPanel stays null
        /// until something assigns it.
        /// </summary>
        public StateRow(int val,string desc,BaseAction act)
        {
            Index = val;
            Description = desc;
            IsEnabled = false;
            CmdBase = act;
            IsMarked =0;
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

        public string Description
        {
            get { return _desc; }
            set
            {
                // Ordinal comparison: "On" and "on" differ and raise a notification, while two
                // nulls count as equal.
                if (String.Equals(_desc, value, StringComparison.Ordinal))
                    return;
                _desc = value;

                OnPropertyChanged("Description");
            }
        }

        public BaseAction CmdBase
        {
            get { return _CmdBase; }
            set
            {
                // The static object.Equals returns true for the same reference or two nulls, false
                // when only one side is null, and otherwise uses the type's own Equals.
                if (Equals(_CmdBase, value))
                    return;
                _CmdBase = value;

                OnPropertyChanged("CmdBase");
            }
        }

        public bool IsActionExpanded
        {
            get { return _isActionExpanded; }
            set
            {
                if (_isActionExpanded == value)
                    return;
                _isActionExpanded = value;

                OnPropertyChanged("IsActionExpanded");
            }
        }

        public int IsMarked
        {
            get { return _isMarked; }
            set
            {
                if (_isMarked == value)
                    return;
                _isMarked = value;

                OnPropertyChanged("IsMarked");
            }
        }

        public ActionPanelViewModel ActionPanel
        {
            get { return _ActionPanel; }
            set
            {
                if (Equals(_ActionPanel, value))
                    return;
                _ActionPanel = value;

                OnPropertyChanged("ActionPanel");
            }
        }



        #endregion
    }
}
