using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages
{
    /// <summary>
    /// Interaction logic for OutputUc.xaml
    /// </summary>
    public partial class OutputUc
    {
        /// <summary>
        /// Code-behind for the output page; its layout comes from the XAML.
        /// </summary>
        public OutputUc()
        {
            InitializeComponent();
        }
    }
}
