/*
 * Code-behind for the switch editor's WPF user control, which only loads its XAML layout.
 */
#region using

using System.Windows;
using System.Windows.Controls;

#endregion


namespace FENTATIA.UI.FunctionManagers.FxSwitch.Editor
{
    public partial class EditorUc : UserControl
    {
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
