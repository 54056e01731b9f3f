/*
 * Creates a new group from the tree-new panel view model. A group needs a non-blank GroupName plus
 * a selected group type and category. A change to any of these three properties re-raises
 * CanExecuteChanged, and Execute calls NewGroup.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelTreeNew;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class TreeNewGroupCommand : ICommand
    {
        private UcPanelTreeNewViewModel _vm;

        public TreeNewGroupCommand(UcPanelTreeNewViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(_vm.GroupName):
                case nameof(_vm.AddGroupTypeSelectedItem):
                case nameof(_vm.AddGroupCategorySelectedItem):
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                    break;
                default:
                    break;
            }
        }

        public bool CanExecute(object parameter)
        {
            // All three inputs must be set together. For example, a name made only of spaces still
            // returns false even with both selections made.
            if (!String.IsNullOrWhiteSpace(_vm.GroupName) && _vm.AddGroupTypeSelectedItem != null && _vm.AddGroupCategorySelectedItem != null)
            {
                return true;
            }

            return false;
        }
        public void Execute(object parameter)
        {
            _vm.NewGroup();
        }
    }
}
