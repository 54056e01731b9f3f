/*
 * Save button command that is always executable. Each run calls the view model's SaveCommand,
 * which stores and sends a changed offset.
 */
using System;
using System.Windows.Input;

namespace FENTATIA.UI.MainPanel.DetailSignal.LiveCommand;

public class SaveCommand : ICommand
{
  public event EventHandler CanExecuteChanged;

  private readonly LiveCommandViewModel _vm;

  public SaveCommand(LiveCommandViewModel vm)
  {
    _vm = vm;
  }

  public bool CanExecute(object parameter)
  {
    return true;
  }

  public void Execute(object parameter)
  {
    _vm.SaveCommand();
  }
}
