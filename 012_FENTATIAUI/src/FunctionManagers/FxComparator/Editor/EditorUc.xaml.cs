using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxComparator.Editor
{
    /// <summary>
    /// Interaction logic for EditorUc.xaml
    /// </summary>
    public partial class EditorUc : UserControl
    {
        /// <summary>
        /// Builds the elements declared in EditorUc.xaml; keep this call first.
        /// </summary>
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
