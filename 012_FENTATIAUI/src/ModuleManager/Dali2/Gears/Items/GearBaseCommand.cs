/*
 * Command that hands its string parameter, together with the row it was built with, to
 * GearBaseRow.CommandExecute; it can always execute.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items;

public class GearBaseCommand : ICommand
{
    public event EventHandler CanExecuteChanged;
    private readonly GearBaseRow _row;

    public GearBaseCommand(GearBaseRow row)
    {
        _row = row;
    }

    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        GearBaseRow.CommandExecute((string)parameter, _row);
    }
}
