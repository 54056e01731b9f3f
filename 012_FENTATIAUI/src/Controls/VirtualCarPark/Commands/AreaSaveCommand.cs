/*
 * Renames the area selected in the editor to the description typed in the editor. If FindArea
 * reports a match for that text and the area's UId, an info dialog says the name is already
 * present and the name stays unchanged. Nothing happens when no area is selected, and the command
 * is always enabled.
 */
using System;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using GuiUserMessage = FENTATIA.Localization.Keys.Windows.VirtualCarPark.UserMessage;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class AreaSaveCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public AreaSaveCommand(VirtualCarParkViewModel vm)
    {
      _vm = vm;
    }

    public void Execute(object parameter)
    {
      if (_vm.selEditorArea != null)
      {
        if (_vm.FindArea(_vm.selEditorAreaDesc, _vm.selEditorArea.UId) == false)
        {
          _vm.selEditorArea.Name = _vm.selEditorAreaDesc;
        }
        else
        {
          ConfigurationModel.DialogHelper.ShowDialogInfo(GuiUserMessage.AreaNameAlreadyPresent.ToString(), DialogChoices.OK);
        }
      }
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }
  }
}
