/*
 * Code-behind for the editor control; the constructor only builds the XAML layout through
 * InitializeComponent.
 */
namespace FENTATIA.UI.FunctionManagers.FxIntruderMain.Editor
{
    using System.Windows.Controls;
    using System.Windows.Markup;

    public partial class EditorUc : UserControl, IComponentConnector
    {
        public EditorUc()
        {
            this.InitializeComponent();
        }
    }
}
