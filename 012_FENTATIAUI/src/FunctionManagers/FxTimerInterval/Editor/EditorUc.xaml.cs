/*
 * Code-behind for the timer-interval editor control; it only loads its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTimerInterval.Editor
{
    public partial class EditorUc : UserControl
    {
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
