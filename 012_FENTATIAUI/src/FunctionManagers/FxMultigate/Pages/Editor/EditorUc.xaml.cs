using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Editor
{
    /// <summary>
    /// Logica di interazione per EditorUc.xaml
    /// </summary>
    public partial class EditorUc : UserControl
    {
        /// <summary>
        /// Loads the XAML-defined layout of the editor page.
        /// </summary>
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
