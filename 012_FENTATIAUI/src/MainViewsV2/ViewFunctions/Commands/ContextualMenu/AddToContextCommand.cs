/*
 * Adds the function behind the view model's selected item to the context. It does so only when an
 * item is selected and its FxId resolves, in the current installation, to an object that
 * implements IFunction.
 */
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
  /// <summary>
  ///   Command to Link a Function in Context
  /// </summary>
  public class AddToContextCommand : FunctionViewCommand
  {
    #region C'tor

    public AddToContextCommand(UcFunctionViewModel ucFunctionViewModel) : base(ucFunctionViewModel)
    {
    }

    #endregion

    #region Props

    /// <summary>
    /// Supplies IsLiveDataEnabledInverted as the flag the base command reads, with its nameof name
    /// kept in step.
    /// </summary>
    protected override bool UcFunctionViewModelProperty => UcFunctionViewModel.IsLiveDataEnabledInverted;
    protected override string UcFunctionViewModelPropertyName => nameof(UcFunctionViewModel.IsLiveDataEnabledInverted);

    #endregion

    #region Methods

    /// <summary>
    /// Execute the command
    /// </summary>
    public override void Execute(object parameter)
    {
      if (UcFunctionViewModel.SelectedItem == null)
      {
        return;
      }

      // An id that is unknown, or that maps to an object that is not an IFunction, yields null
      // here, and nothing is added.
      var fx = CurrInstallation.GetInstalled(UcFunctionViewModel.SelectedItem.FxId) as IFunction;
      if (fx != null)
      {
        Context.AddToContext(UcFunctionViewModel.SelectedItem.FxId, false);
      }
    }

    #endregion
  }
}
