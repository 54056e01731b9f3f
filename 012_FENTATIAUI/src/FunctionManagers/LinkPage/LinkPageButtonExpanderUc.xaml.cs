using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.LinkPage
{
    /// <summary>
    /// Logica di interazione per LinkPageButtonExpanderUc.xaml
    /// </summary>
    public partial class LinkPageButtonExpanderUc : UserControl
    {
        public LinkPageButtonExpanderUc()
        {
            InitializeComponent();
        }
    }
}
