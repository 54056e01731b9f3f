using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages
{
    /// <summary>
    /// Interaction logic for OptionUc.xaml
    /// </summary>
    public partial class OptionUc
    {
        /// <summary>
        /// Code-behind for the options page; its layout comes from the XAML.
        /// </summary>
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
