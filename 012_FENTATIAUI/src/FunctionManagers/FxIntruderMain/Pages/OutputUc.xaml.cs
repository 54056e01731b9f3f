/*
 * Code-behind for the output page control; its constructor only loads the XAML layout through
 * InitializeComponent.
 */
namespace FENTATIA.UI.FunctionManagers.FxIntruderMain.Pages
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// OutputUc.xaml 的互動邏輯
    /// </summary>
    public partial class OutputUc : UserControl
    {
        public OutputUc()
        {
            this.InitializeComponent();

            
        }
    }
}
