/*
 * Code-behind for the LoRa import control; exposes its DataContext as LoraImportViewModel, or
 * null.
 */
namespace FENTATIA.UI.ModuleManager.Lora
{
    public partial class LoraImportUc
    {
        public LoraImportUc()
        {
            InitializeComponent();
        }
        public LoraImportViewModel ViewModel => DataContext as LoraImportViewModel;
    }
}
