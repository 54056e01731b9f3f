/*
 * Context-menu command that passes the view model's last selected location to
 * WizardHelper.AddGroupLightCommand001, and does nothing while no location is selected.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
  /// <summary>
  /// Only Execute is overridden here; everything else comes from FunctionViewExecuteFxCommand.
  /// </summary>
  public class AddFxGroupCommand : FunctionViewExecuteFxCommand
  {
    #region C'tor

    public AddFxGroupCommand(UcFunctionViewModel ucFunctionViewModel) : base(ucFunctionViewModel)
    {
    }

    #endregion

    #region Methods

    public override void Execute(object parameter)
    {
      if (UcFunctionViewModel.Context.LastSelectedLocation != null)
      {
        WizardHelper.AddGroupLightCommand001(UcFunctionViewModel.Context.LastSelectedLocation);
      }
    }

    #endregion
  }
}
