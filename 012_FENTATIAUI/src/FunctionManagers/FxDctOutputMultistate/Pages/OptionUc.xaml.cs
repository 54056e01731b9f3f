/*
 * WPF code-behind for the options page; its constructor loads the page's XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Pages
{
    public partial class OptionUc : UserControl
    {
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
