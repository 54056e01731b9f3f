/*
 * Code-behind for the module-update window plus the notifying row type used by its comparison
 * tree. The window closes on the view model's RequestClose, keeps "compatible drivers" first and
 * "other drivers" last when the Name column is sorted, toggles a node's expansion on double-click
 * and expands every comparison node once that view loads. RowModuleCompare is a TreeListNode whose
 * setters raise a change notification only when the value differs; its text color is limited to
 * Green or Red over a Black default, and one of the SetDetails overloads must run before its
 * checkbox shows.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace FENTATIA.UI.Windows.ModuleUpdate
{
    public partial class ModuleUpdateWindow
    {
        public ModuleUpdateWindow()
        {
            InitializeComponent();
            ViewModel.RequestClose += (_, _) => Close();
        }

        public ModuleUpdateViewModel ViewModel => DataContext as ModuleUpdateViewModel;

        /// <summary>
        /// Only the Name column is handled; for any other column, or when neither value is one of
        /// the two labels, Handled stays false and the grid applies its own ordering. "other
        /// drivers" is tested before "compatible drivers", so a pair holding one of each still
        /// places "other drivers" after. Example: Value1 = "compatible drivers", Value2 = "other
        /// drivers" skips the first test, hits the second and yields -1, putting the compatible
        /// group first.
        /// </summary>
        private void treeListViewModules_CustomColumnSort(object sender, TreeListCustomColumnSortEventArgs e)
        {
            if (e.Column.FieldName == "Name")
            {
                var value1 = (string)e.Value1;
                var value2 = (string)e.Value2;

                if (value1 == "other drivers")
                {
                    // Returning right after setting Handled keeps the later tests from overwriting
                    // the result.
                    e.Result = 1;
                    e.Handled = true;
                    return;
                }

                if (value2 == "other drivers")
                {
                    e.Result = -1;
                    e.Handled = true;
                    return;
                }

                if (value1 == "compatible drivers")
                {
                    e.Result = -1;
                    e.Handled = true;
                    return;
                }

                if (value2 == "compatible drivers")
                {
                    e.Result = 1;
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Double-clicking a row flips its node between expanded and collapsed.
        /// </summary>
        private void DriverComparisonTreeView_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            var rowHandle = e.HitInfo.RowHandle;
            var node = DriverComparisonTreeView.GetNodeByRowHandle(rowHandle);

            // A null node is skipped, so a double-click without a node does nothing.
            if (node != null)
            {
                node.IsExpanded = !node.IsExpanded;
            }
        }

        /// <summary>
        /// Same toggle as the comparison tree, applied to the version tree.
        /// </summary>
        private void DriverVersionTreeView_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            var rowHandle = e.HitInfo.RowHandle;
            var node = DriverVersionTreeView.GetNodeByRowHandle(rowHandle);

            if (node != null)
            {
                node.IsExpanded = !node.IsExpanded;
            }
        }

        /// <summary>
        /// The pattern check makes this handler do nothing when raised by anything other than a
        /// TreeListView.
        /// </summary>
        private void DriverComparisonTreeView_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TreeListView treeListView)
            {
                treeListView.ExpandAllNodes();
            }
        }
    }

    /// <summary>
    /// A notifying tree node for a driver comparison, holding two descriptions side by side plus
    /// details for checkable rows.
    /// </summary>
    public class RowModuleCompare : TreeListNode
    {
        private string element;
        private string key;
        private string parentKey;
        private string description1;
        private string description2;
        /// <summary>
        /// Black is the default, and the constructor only replaces it with Green or Red.
        /// </summary>
        private string color = "Black";
        private bool isChecked;
        private RowType rowType;
        private int groupId;
        private string identifier;
        private string property;

        public string Element
        {
            get => element;
            set
            {
                if (string.Equals(element, value, StringComparison.Ordinal)) return;
                element = value;
                RaisePropertyChanged(nameof(Element));
            }
        }
        public string Key
        {
            get => key;
            set
            {
                if (string.Equals(key, value, StringComparison.Ordinal)) return;
                key = value;
                RaisePropertyChanged(nameof(Key));
            }
        }
        public string ParentKey
        {
            get => parentKey;
            set
            {
                if (string.Equals(parentKey, value, StringComparison.Ordinal)) return;
                parentKey = value;
                RaisePropertyChanged(nameof(ParentKey));
            }
        }
        public string Description1
        {
            get => description1;
            set
            {
                if (string.Equals(description1, value, StringComparison.Ordinal)) return;
                description1 = value;
                RaisePropertyChanged(nameof(Description1));
            }
        }
        public string Description2
        {
            get => description2;
            set
            {
                if (string.Equals(description2, value, StringComparison.Ordinal)) return;
                description2 = value;
                RaisePropertyChanged(nameof(Description2));
            }
        }
        public string Color
        {
            get => color;
            set
            {
                if (string.Equals(color, value, StringComparison.Ordinal)) return;
                color = value;
                RaisePropertyChanged(nameof(Color));
            }
        }
        /// <summary>
        /// Collapsed until one of the SetDetails overloads makes the row checkable.
        /// </summary>
        private Visibility checkable = Visibility.Collapsed;
        public Visibility Checkable
        {
            get => checkable;
            set
            {
                if (checkable == value) return;
                checkable = value;
                RaisePropertyChanged(nameof(Checkable));
            }
        }
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                RaisePropertyChanged(nameof(Checked));
            }
        }

        public RowType Type
        {
            get => rowType;
            set
            {
                if (rowType == value) return;
                rowType = value;
                RaisePropertyChanged(nameof(Type));
            }
        }
        
        public int GroupId
        {
            get => groupId;
            set
            {
                if (groupId == value) return;
                groupId = value;
                RaisePropertyChanged(nameof(GroupId));
            }
        }

        public string Identifier
        {
            get => identifier;
            set
            {
                if (string.Equals(identifier, value, StringComparison.Ordinal)) return;
                identifier = value;
                RaisePropertyChanged(nameof(Identifier));
            }
        }

        public string Property
        {
            get => property;
            set
            {
                if (string.Equals(property, value, StringComparison.Ordinal)) return;
                property = value;
                RaisePropertyChanged(nameof(Property));
            }
        }

        /// <summary>
        /// Any color other than exactly "Green" or "Red", including the empty default, leaves the
        /// row Black. Setting IsExpanded here makes every row start expanded.
        /// </summary>
        public RowModuleCompare(string key, string parentKey, string element, string description1, string description2, string color = "")
        {
            Key = key;
            ParentKey = parentKey;
            Element = element;
            Description1 = description1;
            Description2 = description2;
            if (color == "Green" || color == "Red")
            {
                Color = color;
            }

            IsExpanded = true;
        }
        
        /// <summary>
        /// Each overload shows the checkbox and records type and property; the longer ones also set
        /// identifier and group id, and any field an overload omits keeps its earlier value.
        /// </summary>
        public void SetDetails(RowType type, string property)
        {
            Checkable = Visibility.Visible;
            Type = type;
            Property = property;
        }

        public void SetDetails(RowType type, string identifier, string property)
        {
            Checkable = Visibility.Visible;
            Type = type;
            Identifier = identifier;
            Property = property;
        }

        public void SetDetails(RowType type, int groupId, string identifier, string property)
        {
            Checkable = Visibility.Visible;
            Type = type;
            GroupId = groupId;
            Identifier = identifier;
            Property = property;
        }
    }
}
