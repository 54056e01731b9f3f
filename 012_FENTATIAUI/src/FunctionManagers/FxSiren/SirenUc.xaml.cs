using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSiren
{
    /// <summary>
    /// Interaction logic for SirenUc.xaml
    /// </summary>
    public partial class SirenUc : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public SirenUc()
        {
            InitializeComponent();
        }
    }
}
