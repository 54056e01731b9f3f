/*
 * Code-behind for the update-check user control; ViewModel returns the DataContext cast to
 * CheckUpdateViewModel, or null when it is unset or of another type.
 */
using System.Windows.Controls;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Controls.CheckUpdate
{
    public partial class UcCheckUpdate : UserControl
    {
        public CheckUpdateViewModel ViewModel
        {
            get { return (DataContext as CheckUpdateViewModel); }
        }

        public UcCheckUpdate()
        {
            InitializeComponent();
        }
    }
}
