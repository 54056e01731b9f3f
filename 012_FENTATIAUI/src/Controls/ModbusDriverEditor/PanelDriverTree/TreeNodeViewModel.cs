using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree
{
    /// <summary>
    /// One node of the driver tree: its label, family, id and parent id (the tree is a flat list
    /// linked by ids), the driver element it shows, and whether a panel changed that element.
    /// </summary>
    public class TreeNodeViewModel : BaseViewModel
    {
        private string _nodeName;
        public string NodeName
        {
            get => _nodeName;
            set
            {
                if (string.Equals(_nodeName, value, StringComparison.Ordinal)) return;
                _nodeName = value;
                OnPropertyChanged(nameof(NodeName));
            }
        }

        private DriverItemFamilies _nodeType;
        public DriverItemFamilies NodeType
        {
            get => _nodeType;
            set
            {
                if (_nodeType == value) return;
                _nodeType = value;
                OnPropertyChanged(nameof(NodeType));
            }
        }

        private int _nodeId;
        public int NodeId
        {
            get => _nodeId;
            set
            {
                if (_nodeId == value) return;
                _nodeId = value;
                OnPropertyChanged(nameof(NodeId));
            }
        }

        private int _parentId;
        public int ParentId
        {
            get => _parentId;
            set
            {
                if (_parentId == value) return;
                _parentId = value;
                OnPropertyChanged(nameof(ParentId));
            }
        }

        public DriverTreeNode NodeData { get; set; }

        /// <summary>
        /// Set by a panel when it wrote the user's edits into NodeData; the tree saves the driver
        /// only then.
        /// </summary>
        public bool IsChanged { get; private set; }

        public void SetChangedYes()
        {
            IsChanged = true;
        }

        public void SetChangedNo()
        {
            IsChanged = false;
        }
    }
}
