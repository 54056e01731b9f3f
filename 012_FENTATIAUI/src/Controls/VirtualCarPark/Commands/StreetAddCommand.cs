/*
 * Adds a street to the area selected in the editor, named with the localized street label and
 * linked to the area's UId. With no area selected, the command does nothing. It is always enabled.
 */
using System;
using System.Windows.Input;
using GuiLabels = FENTATIA.Localization.Keys.Windows.VirtualCarPark;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class StreetAddCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public StreetAddCommand(VirtualCarParkViewModel vm)
    {
      _vm = vm;
    }

    public void Execute(object parameter)
    {
      if (_vm.selEditorArea == null)
        return;
      var uidArea = _vm.selEditorArea.UId;
      var name = GuiLabels.StreetDesc.Localize(null).ToString();
      _vm.AddStreet(name, uidArea);
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }
  }
}
