using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages
{
    /// <summary>
    /// Interaction logic for OptionUc.xaml
    /// </summary>
    public partial class OptionUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in OptionUc.xaml; keep this call first.
        /// </summary>
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
