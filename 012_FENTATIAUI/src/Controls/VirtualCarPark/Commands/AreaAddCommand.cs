/*
 * Adds a new area named with the localized area description label. The command is always enabled,
 * and this class never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;
using GuiLabels = FENTATIA.Localization.Keys.Windows.VirtualCarPark;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class AreaAddCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public AreaAddCommand(VirtualCarParkViewModel vm)
    {
      _vm = vm;
    }

    public void Execute(object parameter)
    {
      var name = GuiLabels.AreaDesc.Localize(null).ToString();
      _vm.AddArea(name);
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }
  }
}
