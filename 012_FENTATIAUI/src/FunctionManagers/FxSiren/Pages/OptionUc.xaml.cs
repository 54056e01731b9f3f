/*
 * Code-behind for the siren options page; the constructor only loads the XAML layout.
 */
using FENTATIA.UI.FunctionManagers.FxSiren.Editor;
using FENTATIA.UI.FunctionManagers.LinkPage;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Pages
{
    /// <summary>
    /// Interaction logic for OptionUc.xaml
    /// </summary>
    public partial class OptionUc : UserControl
    {
        public OptionUc()
        {
            InitializeComponent();
        }
    }
}
