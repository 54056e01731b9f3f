/*
 * Code-behind for the converter manager control; ViewModel returns the DataContext as a
 * ConverterManagerViewModel, or null when it is anything else.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ConverterManager
{
    public partial class UcConverterManager : UserControl
    {
        public ConverterManagerViewModel ViewModel
        {
            get { return DataContext as ConverterManagerViewModel; }
        }
        public UcConverterManager()
        {
            InitializeComponent();
        }
    }
}
