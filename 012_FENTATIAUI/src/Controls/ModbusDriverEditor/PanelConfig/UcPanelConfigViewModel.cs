/*
 * Edits the name of a driver configuration tree node. InitPanelData copies the node's name into
 * the bindable Name. GetPanelData writes an edited Name back to both the node and its
 * DriverConfiguration, and flags the node as changed only when the name differs. GetPanelData
 * returns null until InitPanelData has accepted a node.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelConfig
{
    public class UcPanelConfigViewModel : UcPanelViewModelBase
    {
        private TreeNodeViewModel _configNodeData;

        public UcPanelConfigViewModel()
        {
        }

        private string _name;

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, System.StringComparison.Ordinal)) return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public TreeNodeViewModel GetPanelData()
        {
            if (_configNodeData != null && _configNodeData.NodeData != null)
            {
                // The flag is reset first, so a repeat call with an unchanged name reports no
                // change.
                _configNodeData.SetChangedNo();
                var driverConfig = (DriverConfiguration) _configNodeData.NodeData;

                if (driverConfig.Name != Name)
                {
                    driverConfig.Name = Name;
                    _configNodeData.NodeName = Name;
                    _configNodeData.SetChangedYes();
                }
            }

            return _configNodeData;
        }

        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            // A null node, or one without data, leaves the previously loaded node in place.
            if (selectedNodeItem == null || selectedNodeItem.NodeData == null) return;
            _configNodeData = selectedNodeItem;

            var driverConfigData = (DriverConfiguration) _configNodeData.NodeData;

            Name = _configNodeData.NodeName;
        }
    }
}
