using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    /// <summary>
    /// Interaction logic for LinkPageToolBarUc.xaml
    /// </summary>
    public partial class LinkPageToolBarUc : UserControl
    {
        /// <summary>
        /// The toolbar markup holds only an empty grid, so this control shows nothing yet.
        /// </summary>
        public LinkPageToolBarUc()
        {
            InitializeComponent();
        }
    }
}
