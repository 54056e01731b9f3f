/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock;

public partial class AstronomicalClockUc : UserControl
{
    #region Constructor
    
    public AstronomicalClockUc()
    {
        InitializeComponent();
    }

    #endregion
}
