/*
 * Code-behind for the siren editor view; only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSiren.Editor
{
    public partial class EditorUc : UserControl
    {
        public EditorUc() => InitializeComponent();
    }
}
