/*
 * Deletes one multi-state warning row by passing it to the multi-state variable view model. The
 * command is enabled only while DigitalSourceCnt is above 1, so a count of 1 or less disables it.
 * CanExecuteChanged is raised directly, without a dispatcher, on the thread that reports a
 * DigitalSourceCnt change.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class MultiStateWarnsDeleteCommand : ICommand
    {
        private readonly UcPanelVariableMultiStateViewModel _vm;

        // ReSharper disable once ConvertToPrimaryConstructor
        public MultiStateWarnsDeleteCommand(UcPanelVariableMultiStateViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DigitalSourceCnt") CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public bool CanExecute(object warnSourceItem)
        {
            if (_vm.DigitalSourceCnt > 1) return true;
            return false;
        }

        public void Execute(object warnSourceItem)
        {
            // A null parameter does nothing. Any other object is cast to
            // RowMultiStateWarnViewModel, so a parameter of another type throws
            // InvalidCastException.
            if (warnSourceItem != null) DeleteDigitalWarn((RowMultiStateWarnViewModel) warnSourceItem);
        }

        private void DeleteDigitalWarn(RowMultiStateWarnViewModel warnSourceItem)
        {
            _vm.DeleteMultiStateWarnTranslation(warnSourceItem);
        }
    }
}
