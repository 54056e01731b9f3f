/*
 * Code-behind for the editor control; it only initializes its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSystem.Editor
{
    public partial class EditorUc : UserControl
    {
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
