using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages
{
    /// <summary>
    /// Interaction logic for OutputUc.xaml
    /// </summary>
    public partial class OutputUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in OutputUc.xaml; keep this call first.
        /// </summary>
        public OutputUc()
        {
            InitializeComponent();
        }
    }
}
