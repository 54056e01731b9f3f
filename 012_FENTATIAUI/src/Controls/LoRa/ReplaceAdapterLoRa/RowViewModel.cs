/*
 * Holds one row of a two-level tree. A root row keeps its child rows in Variables, and a node row
 * points back to its parent through Root. IsRoot decides which side is active: Root and Variables
 * read and store their backing fields only on the matching side, so a row's role has to be set
 * before these are assigned. Each settable property compares the new value first and raises change
 * notification only on a real change. IsNodeExpanded keeps a node's expansion in the model so that
 * TreeListExpandedNodesHelper can put it back when the node's content changes.
 */
using FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.Commands;
using DevExpress.Mvvm;
using System.Collections.Generic;
using System.Windows;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa
{
    public class RowViewModel : BaseViewModel
    {
       
        private CheckEditCommand _commandCheckEdit;
        public CheckEditCommand CheckEdit 
        {
            get
            {
                return _commandCheckEdit;
            }
            set
            {
                if (Equals(_commandCheckEdit, value))
                {
                    return;
                }
                _commandCheckEdit = value;
                OnPropertyChanged("CheckEdit");
            }
        }

#region Constructors

        /// <summary>
        /// Each row gets its own CheckEditCommand tied to the parent view model. It also gets an
        /// empty child list, which Variables exposes only once IsRoot is true.
        /// </summary>
        public RowViewModel(ReplaceAdapterLoRaViewModel vm) : base()
        {
            CheckEdit = new CheckEditCommand(vm);
            _variables = new List<RowViewModel>();
        }

        #endregion


        public string Name
        {
            get { return _name; }
            set
            {
                // string.Equals is ordinal and treats two nulls as equal, so assigning null to a
                // null name raises no notification; the other string properties behave the same
                // way.
                if (string.Equals(_name, value))
                {
                    return;
                }

                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public string DevEUI
        {
            get { return _devEUI; }
            set
            {
                if (string.Equals(_devEUI, value))
                {
                    return;
                }

                _devEUI = value;
                OnPropertyChanged("DevEUI");
            }
        }

        public string Label
        {
            get { return _label; }
            set
            {
                if (string.Equals(_label, value))
                {
                    return;
                }

                _label = value;
                OnPropertyChanged("Label");
            }
        }

        public bool IsAdded
        {
            get { return _isAdded; }
            set
            {
                if (_isAdded == value)
                {
                    return;
                }

                _isAdded = value;
                OnPropertyChanged("IsAdded");
            }
        }


        public bool IsDeleted
        {
            get { return _isDeleted; }
            set
            {
                if (_isDeleted == value)
                {
                    return;
                }

                _isDeleted = value;
                OnPropertyChanged("IsDeleted");
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                if (string.Equals(_status, value))
                {
                    return;
                }

                _status = value;
                OnPropertyChanged("Status");
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public long RootIdx
        {
            get
            {
                // Roots report -1. A node returns its parent's Idx, for example 7 when Root.Idx is
                // 7, so Root has to be set on a node before this is read.
                if (IsRoot) return -1;
                else return Root.Idx;
            }
        }

        public bool IsNode
        {
            get { return !IsRoot; }
        }

        public bool IsRoot
        {
            get { return _isRoot; }
            set
            {
                if (_isRoot == value)
                {
                    return;
                }

                // These notifications cover every property computed from _isRoot. Root, Variables,
                // IsNode and both visibilities change their result with the role even though their
                // own backing fields stay the same.
                _isRoot = value;
                OnPropertyChanged("IsNode");
                OnPropertyChanged("Root");
                OnPropertyChanged("NodeVisibility");
                OnPropertyChanged("Variables");
                OnPropertyChanged("RootVisibility");
                OnPropertyChanged("IsRoot");
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification; child nodes report this value through
        /// RootIdx.
        /// </summary>
        public long Idx { get; set; }

        public RowViewModel Root
        {
            get
            {
                if (IsNode)
                {
                    return _root;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (Equals(_root, value))
                {
                    return;
                }

                // On a root row the assignment is dropped silently and Root keeps returning null.
                // A _root stored earlier is hidden, not cleared, if the row later becomes a root.
                if (IsNode)
                {
                    _root = value;
                    OnPropertyChanged("Root");
                }
            }
        }

        public IList<RowViewModel> Variables
        {
            get
            {
                if (IsRoot)
                {
                    return _variables;
                }
                else
                {
                    return null;
                }


            }
            set
            {
                if (Equals(_variables, value))
                {
                    return;
                }

                // Assignments on a node row are ignored, so IsRoot must be true before a list is
                // assigned.
                if (IsRoot)
                {
                    _variables = value;
                    OnPropertyChanged("Variables");
                }
            }
        }

        /// <summary>
        /// TreeListExpandedNodesHelper writes this flag when the node is expanded or collapsed, and
        /// reads it back to restore the node after a content change.
        /// </summary>
        public bool IsNodeExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
                OnPropertyChanged("IsNodeExpanded");
            }
        }

        /// <summary>
        /// Both visibilities depend only on IsRoot and have no backing field; their change
        /// notifications come from the IsRoot setter.
        /// </summary>
        public Visibility RootVisibility
        {
            get
            {
                if (IsRoot)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        public Visibility NodeVisibility
        {
            get
            {
                if (IsNode)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        private string _name;
        private string _devEUI;
        private string _label;
        private bool _isAdded;
        private bool _isDeleted;
        private string _status;
        private bool _isChecked = false;
        
        /// <summary>
        /// Rows start as nodes, so Root can be assigned right after construction but Variables
        /// cannot.
        /// </summary>
        private bool _isRoot = false;
        private RowViewModel _root = null;
        private IList<RowViewModel> _variables = null;
        private bool _isExpanded = false;
    }
}
