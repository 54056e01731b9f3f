/*
 * Code-behind for a WPF user control; its constructor only builds the content declared in XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Components.DataTypeEditor
{
    public partial class DataTypeEditorUc : UserControl
    {
        public DataTypeEditorUc()
        {
            InitializeComponent();
        }
    }
}
