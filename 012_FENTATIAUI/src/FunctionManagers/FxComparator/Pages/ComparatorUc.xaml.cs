using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Pages
{
    /// <summary>
    /// Interaction logic for ComparatorUc.xaml
    /// </summary>
    public partial class ComparatorUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in ComparatorUc.xaml; keep this call first here.
        /// </summary>
        public ComparatorUc()
        {
            InitializeComponent();
        }
    }
}
