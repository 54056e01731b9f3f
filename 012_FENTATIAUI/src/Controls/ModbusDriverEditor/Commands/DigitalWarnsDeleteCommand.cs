/*
 * A delete command for digital warn rows. It is enabled only while the view model has more than
 * one digital source, and it re-queries whenever DigitalSourceCnt is reported as changed.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.Commands
{
    public class DigitalWarnsDeleteCommand : ICommand
    {
        PanelVariable.UcPanelVariableDigitalViewModel _vm;

        public DigitalWarnsDeleteCommand(PanelVariable.UcPanelVariableDigitalViewModel vm)
        {
            _vm = vm;
            _vm.PropertyChanged += _viewModel_PropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DigitalSourceCnt")
            {
                if (CanExecuteChanged != null)
                {
                    CanExecuteChanged(this, new EventArgs());
                }
            }
        }


        public bool CanExecute(object warnSourceItem)
        {
            // The last remaining source can never be deleted. A count of 2 enables the command; a
            // count of 1 disables it.
            if (_vm.DigitalSourceCnt > 1)
                return true;
            return false;
        }

        public void Execute(object warnSourceItem)
        {
            // A null parameter does nothing. A non-null parameter of any type other than
            // RowDigitalWarnViewModel makes the cast throw InvalidCastException.
            if (warnSourceItem != null)
            {
                DeleteDigitalWarn((PanelVariable.RowDigitalWarnViewModel)warnSourceItem);
            }
        }

        private void DeleteDigitalWarn(PanelVariable.RowDigitalWarnViewModel warnSourceItem)
        {
            _vm.DeleteDigitalWarnTranslation(warnSourceItem);
        }
    }
}
