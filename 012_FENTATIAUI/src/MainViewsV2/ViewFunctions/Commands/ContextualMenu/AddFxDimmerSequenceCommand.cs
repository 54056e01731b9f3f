/*
 * Context-menu command that passes the view model's last selected location to
 * WizardHelper.AddFunctionDimmerSequence001, and does nothing while no location is selected.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
  /// <summary>
  /// Only Execute is overridden here; everything else comes from FunctionViewExecuteFxCommand.
  /// </summary>
  public class AddFxDimmerSequenceCommand : FunctionViewExecuteFxCommand
  {
    #region C'tor

    public AddFxDimmerSequenceCommand(UcFunctionViewModel ucFunctionViewModel) : base(ucFunctionViewModel)
    {
    }

    #endregion

    #region Methods

    public override void Execute(object parameter)
    {
      if (UcFunctionViewModel.Context.LastSelectedLocation != null)
      {
        WizardHelper.AddFunctionDimmerSequence001(UcFunctionViewModel.Context.LastSelectedLocation);
      }
    }

    #endregion
  }
}
