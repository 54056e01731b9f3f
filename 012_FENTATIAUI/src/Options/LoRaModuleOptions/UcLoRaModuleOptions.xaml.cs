using System.Windows.Controls;
using FENTATIA.UI.Interfaces;

namespace FENTATIA.UI.Options.LoRaModuleOptions
{
    /// <summary>
    /// Shows the LoRa node settings that the instrument import wrote (OptionEditorHelper creates it).
    /// </summary>
    public partial class UcLoRaModuleOptions : UserControl, IEditableView
    {
        public UcLoRaModuleOptions()
        {
            InitializeComponent();
            DataContext = new LoRaModuleOptionsViewModel();
        }

        public IEditableViewModel ViewModel => DataContext as LoRaModuleOptionsViewModel;
    }
}
