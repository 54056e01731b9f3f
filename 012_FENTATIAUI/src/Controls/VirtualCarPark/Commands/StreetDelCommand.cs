/*
 * Removes the street selected in the editor after a yes/no confirmation. It takes the street out
 * of StreetViewModels and SelStreetViewModels and clears the editor's street text. A warning
 * blocks the removal when SelStreetViewModels holds one entry or fewer, or when the street is not
 * in listStreetUnused.
 */
using System;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using GuiUserMessage = FENTATIA.Localization.Keys.Windows.VirtualCarPark.UserMessage;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class StreetDelCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public StreetDelCommand(VirtualCarParkViewModel vm)
    {
      _vm = vm;
    }

    public void Execute(object parameter)
    {
      if (_vm.selEditorStreet == null)
      {
        return;
      }

      // With a count of exactly 1, the deletion would empty the list, so the only-one warning is
      // shown instead.
      if (_vm.SelStreetViewModels.Count > 1)
      {
        if (_vm.listStreetUnused.Where(i => i.UId == _vm.selEditorStreet.UId).Any())
        {
          if (ConfigurationModel.DialogHelper.ShowDialogInfo(GuiUserMessage.StreetDeleteConfirm.ToString(), DialogChoices.YesNo) == true)
          {
            // The street is removed from both lists so neither keeps the deleted entry.
            _vm.StreetViewModels.Remove(_vm.selEditorStreet);
            _vm.SelStreetViewModels.Remove(_vm.selEditorStreet);
            _vm.selEditorStreetDesc = "";
          }
        }
        else
        {
          ConfigurationModel.DialogHelper.ShowDialogWarning(GuiUserMessage.StreetDeleteInUse.ToString(), DialogChoices.OK);
        }
      }
      else
      {
        ConfigurationModel.DialogHelper.ShowDialogWarning(GuiUserMessage.StreetDeleteOnlyOne.ToString(), DialogChoices.OK);
      }
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }
  }
}
