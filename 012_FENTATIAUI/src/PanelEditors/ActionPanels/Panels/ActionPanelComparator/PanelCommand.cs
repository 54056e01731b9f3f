/*
 * Forwards every execution to ActionPanelComparatorViewModel.PanelCmdExecute, passing the command
 * parameter as a string. CanExecute always returns true, and CanExecuteChanged is never raised
 * here.
 */
using System;
using System.Windows.Input;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelComparator
{
    /// <summary>
    /// Panel Command, cho phep lam viec voi cac nut bam tren Panel
    /// </summary>
    public class PanelCommand : ICommand
    {
        #region Private

        private readonly ActionPanelComparatorViewModel _vm;

        #endregion

        #region ICommand

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        #endregion

        #region Ctr

        public PanelCommand(ActionPanelComparatorViewModel vm)
        {
            _vm = vm;
        }

        #endregion

        public void Execute(object parameter)
        {
            // A non-string parameter throws InvalidCastException; a null parameter is passed on as
            // null.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
