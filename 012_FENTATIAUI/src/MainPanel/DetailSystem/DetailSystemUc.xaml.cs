/*
 * Code-behind for the system detail view. ViewModel yields the DataContext as a
 * DetailSystemViewModel, or null for anything else.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.DetailSystem
{
    public partial class DetailSystemUc : UserControl
    {
        public DetailSystemUc()
        {
            InitializeComponent();
        }

        public DetailSystemViewModel ViewModel => DataContext as DetailSystemViewModel;
    }
}
