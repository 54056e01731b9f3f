/*
 * WPF user control code-behind; the constructor only loads the XAML-defined layout through
 * InitializeComponent and adds no logic.
 */
namespace FENTATIA.UI.FunctionManagers.FxHourCounter
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// HourCounterUc.xaml 的互動邏輯
    /// </summary>
    public partial class HourCounterUc : UserControl
    {
        public HourCounterUc()
        {
            this.InitializeComponent();

            
        }
    }
}
