/*
 * Copies a configuration, a group or a trend from the tree copy panel view model. Which copy
 * applies is decided by which box is visible, checked in the fixed order configuration, group,
 * trend. Execute uses the same order, so it runs the copy whose inputs CanExecute validated.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeCopy;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeCopyCommand : ICommand
    {
        private UcPanelTreeCopyViewModel _vm;

        public TreeCopyCommand(UcPanelTreeCopyViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only these properties trigger a re-query. A change to AddressOffset, or to a box
                // or panel visibility alone, does not raise CanExecuteChanged.
                case nameof(_vm.NewConfigurationName):
                case nameof(_vm.NewGroupName):
                case nameof(_vm.NewTrendName):
                case nameof(_vm.ConfigurationCopies):
                case nameof(_vm.GroupCopies):
                case nameof(_vm.TrendCopies):
                case nameof(_vm.NewParentConfigurationSelectedItem):
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// If more than one box were visible, only the first in this order would be considered.
        /// When none is visible, the result is false.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_vm.BoxCopyConfigurationVisibility == System.Windows.Visibility.Visible)
            {
                if (!String.IsNullOrWhiteSpace(_vm.NewConfigurationName) && _vm.ConfigurationCopies > 0)
                    return true;
            }
            else if (_vm.BoxCopyGroupVisibility == System.Windows.Visibility.Visible)
            {
                // A group copy needs a non-blank name, at least one copy, an address offset of
                // zero or more and a selected parent configuration. For example, GroupCopies 2
                // with AddressOffset -1 is refused.
                if (!String.IsNullOrWhiteSpace(_vm.NewGroupName) && _vm.GroupCopies > 0 && _vm.AddressOffset >= 0 && _vm.NewParentConfigurationSelectedItem != null)
                {
                    // When the panel for naming a new parent configuration is shown,
                    // NewConfigurationName must also be non-blank. Otherwise the group copy goes
                    // ahead without it.
                    if (_vm.PnlNewParentConfigNameVisibility == System.Windows.Visibility.Visible)
                    {
                        if (!String.IsNullOrWhiteSpace(_vm.NewConfigurationName))
                            return true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else if (_vm.BoxCopyTrendVisibility == System.Windows.Visibility.Visible)
            {
                if (!String.IsNullOrWhiteSpace(_vm.NewTrendName) && _vm.TrendCopies > 0)
                    return true;
            }

            return false;
        }

        public void Execute(object parameter)
        {
            if (_vm.BoxCopyConfigurationVisibility == System.Windows.Visibility.Visible)
            {
                _vm.CopyConfiguration();
            }
            else if (_vm.BoxCopyGroupVisibility == System.Windows.Visibility.Visible)
            {
                _vm.CopyGroup();
            }
            else if (_vm.BoxCopyTrendVisibility == System.Windows.Visibility.Visible)
            {
                _vm.CopyTrend();
            }
        }
    }
}
