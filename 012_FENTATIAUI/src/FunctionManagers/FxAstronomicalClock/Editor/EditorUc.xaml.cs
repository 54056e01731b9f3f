/*
 * Editor control code-behind; the constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Editor
{
    public partial class EditorUc : UserControl
    {
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
