/*
 * After InitializeComponent builds the XAML, takes the view model from DataContext and binds it to
 * the given function UId.
 */
namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.LiveRtc
{
  /// <summary>
  /// Interaction logic for SmartLightLiveRtcWindow.xaml
  /// </summary>
  public partial class SmartLightLiveRtcWindow
  {
    public SmartLightLiveRtcWindow(int fxUid)
    {
      this.InitializeComponent();

      this.ViewModel.Bind(fxUid);
    }
    #region View Model

    private FnLiveRtcDataViewModel ViewModel
    {
      get { return this.DataContext as FnLiveRtcDataViewModel; }
    }

    #endregion
  }
}
