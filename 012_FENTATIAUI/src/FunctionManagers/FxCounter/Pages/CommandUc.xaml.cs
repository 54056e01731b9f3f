/*
 * Code-behind for the counter command-signal page; the constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounter.Pages
{
    /// <summary>
    /// Interaction logic for CommandUc.xaml
    /// </summary>
    public partial class CommandUc : UserControl
    {
        public CommandUc()
        {
            InitializeComponent();
        }
    }
}
