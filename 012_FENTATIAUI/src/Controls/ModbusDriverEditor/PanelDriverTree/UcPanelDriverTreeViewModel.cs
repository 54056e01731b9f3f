using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree
{
    /// <summary>
    /// The tree of the driver being edited. Selecting a node opens its panel; the panel's edits
    /// are written back and the driver saved when the selection or the tab changes, or on Save.
    /// </summary>
    public class UcPanelDriverTreeViewModel : UcPanelViewModelBase
    {
        private TreeNodeViewModel _selectedTreeItem;

        public UcPanelDriverTreeViewModel()
        {
            TreeListSource = new AsyncObservableCollection<TreeNodeViewModel>();
            TreeOpenNewCmd = new TreeOpenNewCommand(this);
            TreeOpenCopyCmd = new TreeOpenCopyCommand(this);
            TreeDeleteCmd = new TreeDeleteCommand(this);
            TreeSaveCmd = new TreeSaveCommand(this);
            TreeRollbackCmd = new TreeRollbackCommand(this);
            TreeBuildDriverCmd = new TreeBuildDriverCommand(this);
            TreeTestFrameCmd = new TreeTestFrameCommand(this);
        }

        public AsyncObservableCollection<TreeNodeViewModel> TreeListSource { get; }

        public ICommand TreeOpenNewCmd { get; }
        public ICommand TreeOpenCopyCmd { get; }
        public ICommand TreeDeleteCmd { get; }
        public ICommand TreeSaveCmd { get; }
        public ICommand TreeRollbackCmd { get; }
        public ICommand TreeBuildDriverCmd { get; }
        public ICommand TreeTestFrameCmd { get; }

        public TreeNodeViewModel SelectedTreeItem
        {
            get => _selectedTreeItem;
            set
            {
                if (Equals(_selectedTreeItem, value)) return;

                // The edits of the node being left are kept before another panel opens.
                if (_selectedTreeItem != null && TreeListSource.Contains(_selectedTreeItem))
                {
                    Autosave(_selectedTreeItem);
                }

                _selectedTreeItem = value;
                OnPropertyChanged(nameof(SelectedTreeItem));

                _mainViewModel.SelectedTreeNodeItem = value;
                _mainViewModel.PnlTreeNewVisibility = Visibility.Collapsed;
                _mainViewModel.PnlTreeCopyVisibility = Visibility.Collapsed;
                if (value != null)
                {
                    _mainViewModel.SelectedItemFamily = value.NodeType;
                    _mainViewModel.UpdatePanelsVisibility(value.NodeType);
                    _mainViewModel.InitPanelData(value);
                }
            }
        }

        /// <summary>
        /// Writes the open panel's edits into the node and saves the driver without a success
        /// message, only when the panel reported a change.
        /// </summary>
        public void Autosave(TreeNodeViewModel node)
        {
            var changedNode = GetPanelData(node);
            if (changedNode != null && changedNode.IsChanged)
            {
                if (_mainViewModel.Autosave(node.NodeData.GetAncestorRootNode()))
                {
                    changedNode.SetChangedNo();
                }
            }
        }

        /// <summary>
        /// Writes the open panel's edits into the node and saves the driver.
        /// </summary>
        public void SavePanelData(TreeNodeViewModel node)
        {
            if (node?.NodeData == null) return;

            var changedNode = GetPanelData(node);
            if (_mainViewModel.SaveDriverItem(node.NodeData.GetAncestorRootNode()))
            {
                changedNode?.SetChangedNo();
            }
        }

        public void DeleteDriverElement(TreeNodeViewModel node)
        {
            _mainViewModel.MultiDeleteElementDriver(new List<TreeNodeViewModel> { node });
        }

        public void BuildDriver()
        {
            _mainViewModel.BuildDriverItemAsync();
        }

        public void RollbackDriverItem()
        {
            _mainViewModel.RollbackDriverItem();
        }

        public void SetTabTestEnabling(bool enabled)
        {
            _mainViewModel.TabDriverTestEnabling = enabled;
        }

        public void TestDriverItem()
        {
            _mainViewModel.SelectDriverTestTab();
        }

        /// <summary>
        /// Opens the new-element panel with the box of the family to create.
        /// </summary>
        public void UpdateTreeNewVisibility(DriverItemFamilies family)
        {
            var newVm = _mainViewModel.PnlTreeNewViewModel;
            newVm.InitData();
            newVm.GenerateElementName(family);
            newVm.BoxNewConfigurationVisibility = family == DriverItemFamilies.Configuration ? Visibility.Visible : Visibility.Collapsed;
            newVm.BoxNewGroupVisibility = family == DriverItemFamilies.Group ? Visibility.Visible : Visibility.Collapsed;
            newVm.BoxNewVariableVisibility = family == DriverItemFamilies.Variable ? Visibility.Visible : Visibility.Collapsed;
            newVm.BoxNewTrendVisibility = family == DriverItemFamilies.Trend ? Visibility.Visible : Visibility.Collapsed;
            _mainViewModel.PnlTreeCopyVisibility = Visibility.Collapsed;
            _mainViewModel.PnlTreeNewVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Opens the copy panel: 1 copies a configuration, 2 a group, 3 a trend.
        /// </summary>
        public void UpdateTreeCopyVisibility(int copyId)
        {
            var copyVm = _mainViewModel.PnlTreeCopyViewModel;
            copyVm.InitData();
            copyVm.BoxCopyConfigurationVisibility = copyId == 1 ? Visibility.Visible : Visibility.Collapsed;
            copyVm.BoxCopyGroupVisibility = copyId == 2 ? Visibility.Visible : Visibility.Collapsed;
            copyVm.BoxCopyTrendVisibility = copyId == 3 ? Visibility.Visible : Visibility.Collapsed;
            _mainViewModel.PnlTreeNewVisibility = Visibility.Collapsed;
            _mainViewModel.PnlTreeCopyVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Lets the panel of the node's element write its fields into it; returns that node, or
        /// null when no panel shows this kind of element.
        /// </summary>
        private TreeNodeViewModel GetPanelData(TreeNodeViewModel node)
        {
            switch (node?.NodeData)
            {
                case DriverItem _:
                    return _mainViewModel.PnlGeneralViewModel.GetPanelData();
                case DriverConfiguration _:
                    return _mainViewModel.PnlConfigViewModel.GetPanelData();
                case DriverGroup _:
                    return _mainViewModel.PnlGroupViewModel.GetPanelData();
                case DriverVar _:
                    return _mainViewModel.PnlVariableViewModel.GetPanelData();
                case DriverTrend _:
                    return _mainViewModel.PnlTrendViewModel.GetPanelData();
            }

            return null;
        }
    }
}
