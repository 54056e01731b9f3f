/*
 * Hosts the database manager control and binds to the view model of ucBacnetManager. The window
 * closes itself once that view model raises a change for IsDone while IsDone is true.
 */
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;

using FENTATIA.UI.Controls.DatabaseManager;

namespace FENTATIA.UI.Windows.DatabaseManager
{
    public partial class DatabaseManagerWindow : DXWindow
    {
        #region Constructor
        public DatabaseManagerWindow()
        {
            this.InitializeComponent();
            this.DataContext = this.ucBacnetManager.ViewModel;
            this.ucBacnetManager.ViewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "IsDone" && this.ucBacnetManager.ViewModel.IsDone) Close();
            };
        }
        #endregion Constructor
    }
}
