using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Pages
{
    /// <summary>
    /// Interaction logic for OptionUc.xaml
    /// </summary>
    public partial class OptionUc : UserControl
    {
        /// <summary>
        /// Builds the option panel from its XAML; all content and bindings live in the markup.
        /// </summary>
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
