/*
 * Seeds the view model with the action to edit and its action type, then binds it to the function
 * UId; SetParameter runs before Bind, so the stored action already exists when Bind runs.
 */
namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveSmartAction
{
  using ObjectModel.OptionModels.Functions.FnSmartLight;

  /// <summary>
  /// Interaction logic for SmartLightLiveSmartActionWindow.xaml
  /// </summary>
  public partial class SmartLightLiveSmartActionWindow
  {
    public SmartLightLiveSmartActionWindow(int fxUid, SmartLightAction smartAction, SmartLightActionTypes actionType)
    {
      this.InitializeComponent();

      this.ViewModel.SetParameter(smartAction);
      this.ViewModel.ActionType = actionType;
      this.ViewModel.Bind(fxUid);
    }

    #region View Model

    private FnLiveSmartActionDataViewModel ViewModel
    {
      get { return this.DataContext as FnLiveSmartActionDataViewModel; }
    }

    #endregion
  }
}
