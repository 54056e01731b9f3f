/*
 * Code-behind for the options page control that SystemViewModel creates; it only initializes its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSystem.Pages
{
    /// <summary>
    /// Interaction logic for OptionUc.xaml
    /// </summary>
    public partial class OptionUc : UserControl
    {
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
