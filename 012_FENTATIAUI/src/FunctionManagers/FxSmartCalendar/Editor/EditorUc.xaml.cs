/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content and
 * holds no other logic.
 */
using System.Windows.Controls;
using FENTATIA.UI.FunctionManagers.FxSmartCalendar.Editor;

namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.Editor
{
    /// <summary>
    /// EditorUc.xaml 的互動邏輯
    /// </summary>
    public partial class EditorUc : UserControl
    {
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
