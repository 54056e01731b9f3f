using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Pages
{
    /// <summary>
    /// Interaction logic for OutputUc.xaml
    /// </summary>
    public partial class OutputUc : UserControl
    {
        /// <summary>
        /// Builds the output panel from its XAML; all content and bindings live in the markup.
        /// </summary>
        public OutputUc()
        {
            InitializeComponent();
        }
    }
}
