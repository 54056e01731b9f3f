/*
 * Context-menu command that passes the view model's last selected location to
 * WizardHelper.AddFunctionMail001, and does nothing while no location is selected.
 */
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
  public class AddFxMailCommand : FunctionViewExecuteFxCommand
  {
    #region C'tor

    public AddFxMailCommand(UcFunctionViewModel ucFunctionViewModel) : base(ucFunctionViewModel)
    {
    }

    #endregion

    #region Props

    /// <summary>
    /// These two overrides replace the flag and flag name inherited from
    /// FunctionViewExecuteFxCommand with ExecuteFxMail. The name comes from nameof, so it stays
    /// matched to the value if the property is renamed.
    /// </summary>
    protected override bool UcFunctionViewModelProperty => UcFunctionViewModel.ExecuteFxMail;
    protected override string UcFunctionViewModelPropertyName => nameof(UcFunctionViewModel.ExecuteFxMail);

    #endregion
    
    #region Methods

    public override void Execute(object parameter)
    {
      if (UcFunctionViewModel.Context.LastSelectedLocation != null)
      {
        WizardHelper.AddFunctionMail001(UcFunctionViewModel.Context.LastSelectedLocation);
      }
    }

    #endregion
  }
}
