using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.BaseLiveEditor
{
    public partial class LiveEditorButtonUc : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public LiveEditorButtonUc()
        {
            InitializeComponent();
        }
    }
}
