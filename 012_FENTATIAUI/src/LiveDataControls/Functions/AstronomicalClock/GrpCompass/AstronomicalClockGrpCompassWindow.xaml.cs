/*
 * Code-behind for a window that loads its XAML and then binds the view model found in its
 * DataContext to the given function id.
 */
using System.Windows;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.LiveDataControls.Functions.AstronomicalClock.GrpCompass
{
  public partial class AstronomicalClockGrpCompassWindow : DXWindow
  {
    public AstronomicalClockGrpCompassWindow(int fxUid)
    {
      InitializeComponent();

      // ViewModel uses an as-cast, so if DataContext is not that view model type it is null and
      // Bind throws.
      ViewModel.Bind(fxUid);
    }

    private FnAstronomicalClockGrpCompassViewModel ViewModel 
      => DataContext as FnAstronomicalClockGrpCompassViewModel;
  }
}
