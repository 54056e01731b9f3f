using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages
{
    /// <summary>
    /// Interaction logic for InputUC.xaml
    /// </summary>
    public partial class InputUc
    {
        /// <summary>
        /// Code-behind for the input page; its layout comes from the XAML.
        /// </summary>
        public InputUc()
        {
            InitializeComponent();
        }
    }
}
