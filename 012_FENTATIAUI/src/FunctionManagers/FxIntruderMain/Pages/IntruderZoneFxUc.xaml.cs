/*
 * Code-behind for the intruder zone page control; its constructor only loads the XAML layout
 * through InitializeComponent.
 */
namespace FENTATIA.UI.FunctionManagers.FxIntruderMain.Pages
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// IntruderZoneFxUc.xaml 的互動邏輯
    /// </summary>
    public partial class IntruderZoneFxUc : UserControl
    {
        public IntruderZoneFxUc()
        {
            this.InitializeComponent();

            
        }
    }
}
