/*
 * WPF code-behind for the command page; its constructor loads the page's XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputMultistate.Pages
{
    public partial class CommandUc : UserControl
    {
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
