/*
 * Command that forwards UI actions to a DetailFunctionBase. The clear variant resets the shared
 * context. The other converts its parameter to a row id and shows that row's context. It is
 * executable whenever a view model is set.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.DetailFunction;


public class DetailContextCommand : ICommand
{
    public event EventHandler CanExecuteChanged;
    private readonly DetailFunctionBase _vm;
    private readonly bool _clear;

    public DetailContextCommand(DetailFunctionBase vm, bool clear)
    {
        _vm = vm;
        _clear = clear;
    }

    public bool CanExecute(object parameter)
    {
        return _vm != null;
    }

    public void Execute(object parameter)
    {
        if (_clear)
        {
            _vm.ClearContext();
        }
        else
        {
            _vm.ShowContextFromRow(Convert.ToInt32(parameter));
        }
    }
}
