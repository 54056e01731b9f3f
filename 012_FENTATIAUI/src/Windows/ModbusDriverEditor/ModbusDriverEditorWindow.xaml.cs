/*
 * Code-behind for an editor window whose close button asks the embedded control's view model to
 * check for unsaved changes before it closes the window.
 */
using System.Windows;

namespace FENTATIA.UI.Windows.ModbusDriverEditor
{
    /// <summary>
    /// Interaction logic for ModbusDriverEditorWindow.xaml
    /// </summary>
    public partial class ModbusDriverEditorWindow
    {
        public ModbusDriverEditorWindow()
        {
            InitializeComponent();
        }

        private void OnButtonCloseClick(object sender, RoutedEventArgs e)
        {
            this.ucDrvEdit.ViewModel.CheckForSaveBeforeClose();
            this.Close();
        }
    }
}
