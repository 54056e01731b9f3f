using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages
{
    /// <summary>
    /// Interaction logic for InputUc.xaml
    /// </summary>
    public partial class InputUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in InputUc.xaml; keep this call first.
        /// </summary>
        public InputUc()
        {
            InitializeComponent();
        }
    }
}
