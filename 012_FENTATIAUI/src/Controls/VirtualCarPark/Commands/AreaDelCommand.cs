/*
 * Deletes the area selected in the editor, and every street that belongs to it, after a yes/no
 * confirmation. A warning blocks the deletion when only one area remains or when the area is not
 * in listAreaUnused. The command is always enabled.
 */
using System;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using GuiUserMessage = FENTATIA.Localization.Keys.Windows.VirtualCarPark.UserMessage;
using DialogChoices = FENTATIA.Model.Interfaces.DialogChoices;

namespace FENTATIA.UI.Controls.VirtualCarPark.Commands
{
  public class AreaDelCommand : ICommand
  {
    private readonly VirtualCarParkViewModel _vm;

    public event EventHandler CanExecuteChanged;

    public AreaDelCommand(VirtualCarParkViewModel vm)
    {
      _vm = vm;
    }

    public void Execute(object parameter)
    {
      if (_vm.selEditorArea == null)
      {
        return;
      }

      if (_vm.AreaViewModels.Count > 1)
      {
        if (_vm.listAreaUnused.Where(i => i.UId == _vm.selEditorArea.UId).Any())
        {
          var res = ConfigurationModel.DialogHelper.ShowDialogInfo(GuiUserMessage.AreaDeleteConfirm.ToString(), DialogChoices.YesNo);
          if (res == true)
          {
            // Streets of the area are removed from SelStreetViewModels first, while
            // StreetViewModels is only read.
            foreach (var i in _vm.StreetViewModels)
            {
              if (i.UIdArea == _vm.selEditorArea.UId)
              {
                _vm.SelStreetViewModels.Remove(i);
              }
            }

            // This query is lazy, so it is copied with ToList before the loop. Removing items from
            // the collection that is being enumerated would otherwise break the enumeration.
            var result = _vm.StreetViewModels.Where(i => i.UIdArea == _vm.selEditorArea.UId);
            if (result.Any())
            {
              foreach (var i in result.ToList())
              {
                _vm.StreetViewModels.Remove(i);
              }
            }

            _vm.AreaViewModels.Remove(_vm.selEditorArea);
            // Both editor text fields are cleared so they no longer show the deleted area or its
            // streets.
            _vm.selEditorStreetDesc = "";
            _vm.selEditorAreaDesc = "";
          }
        }
        else
        {
          ConfigurationModel.DialogHelper.ShowDialogWarning(GuiUserMessage.AreaDeleteInUse.ToString(), DialogChoices.OK);
        }
      }
      else
      {
        ConfigurationModel.DialogHelper.ShowDialogWarning(GuiUserMessage.AreaDeleteOnlyOne.ToString(), DialogChoices.OK);
      }
    }

    public bool CanExecute(object parameter)
    {
      return true;
    }
  }
}
