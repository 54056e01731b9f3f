using System.Windows.Controls;
using FENTATIA.UI.Interfaces;

namespace FENTATIA.UI.Options.FireDamperModuleOptions
{
    /// <summary>
    /// Editor of a fire damper module's frame timeout (OptionEditorHelper creates it).
    /// </summary>
    public partial class UcFireDamperModuleOptions : UserControl, IEditableView
    {
        public UcFireDamperModuleOptions()
        {
            InitializeComponent();
            DataContext = new FireDamperModuleOptionsViewModel();
        }

        public IEditableViewModel ViewModel => DataContext as FireDamperModuleOptionsViewModel;
    }
}
