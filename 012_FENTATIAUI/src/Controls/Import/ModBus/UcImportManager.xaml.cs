/*
 * Code-behind for the import manager control. The constructor loads its XAML, and ViewModel
 * returns the DataContext as an ImportManagerViewModel, or null when the DataContext is any other
 * object.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Import.ModBus
{
    /// <summary>
    /// Logica di interazione per UcImportManager.xaml
    /// </summary>
    public partial class UcImportManager : UserControl
    {

        public UcImportManager()
        {
            InitializeComponent();
        }

        public ImportManagerViewModel ViewModel
        {
            get
            {
                return DataContext as ImportManagerViewModel;
            }
        }
    }
}
