/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmsMail.CmdEditor
{
    public partial class CmdEditorUc : UserControl
    {
        public CmdEditorUc()
        {
            InitializeComponent();
        }
    }
}
