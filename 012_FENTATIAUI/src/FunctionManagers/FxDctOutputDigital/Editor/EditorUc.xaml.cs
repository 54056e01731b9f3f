using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital.Editor
{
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
}
