using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounter.Editor;
/// <summary>
/// Interaction logic for EditorUc.xaml
/// </summary>
public partial class EditorUc : UserControl
{
    public EditorUc()
    {
        InitializeComponent();
    }
}
