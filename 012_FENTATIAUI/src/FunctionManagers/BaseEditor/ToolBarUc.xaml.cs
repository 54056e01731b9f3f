using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.BaseEditor
{
    /// <summary>
    ///     Interaction logic for ToolBarUc.xaml
    /// </summary>
    public partial class ToolBarUc : UserControl
    {
        /// <summary>
        /// Code-behind only. The toolbar layout and bindings are defined in the XAML.
        /// </summary>
        public ToolBarUc()
        {
            InitializeComponent();
        }
    }
}
