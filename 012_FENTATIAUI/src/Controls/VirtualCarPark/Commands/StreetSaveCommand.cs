/*
 * Renames the street selected in the editor to the description typed in the editor. If FindStreet
 * reports a match for that text and the street's UId, an info dialog says the name is already
 * present and the name stays unchanged. Nothing happens when no street is selected, and the
 * command is always enabled.
 */
using System;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using GuiUserMessage = FENTATIA.Localization.Keys.Windows.VirtualCarPark.UserMessage;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class StreetSaveCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public StreetSaveCommand(VirtualCarParkViewModel vm)
    {
      _vm = vm;
    }

    public void Execute(object parameter)
    {
      if (_vm.selEditorStreet != null)
      {
        if (_vm.FindStreet(_vm.selEditorStreetDesc, _vm.selEditorStreet.UId) == false)
        {
          _vm.selEditorStreet.Name = _vm.selEditorStreetDesc;
        }
        else
        {
          ConfigurationModel.DialogHelper.ShowDialogInfo(GuiUserMessage.StreetNameAlreadyPresent.ToString(), DialogChoices.OK);
        }
      }
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }
  }
}
