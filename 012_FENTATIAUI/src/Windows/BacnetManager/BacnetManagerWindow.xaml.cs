/*
 * Hosts the BACnet manager control in a window, with the control's view model as DataContext, and
 * closes the window once that model reports IsDone.
 */
using FENTATIA.UI.Controls.BacnetManager;

namespace FENTATIA.UI.Windows.BacnetManager
{
    public partial class BacnetManagerWindow
    {
        public BacnetManagerWindow()
        {
            InitializeComponent();
            DataContext = ucBacnetManager.ViewModel;
            // Save and Cancel end with IsDone, which closes the window.
            ViewModel.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(ViewModel.IsDone) && ViewModel.IsDone) Close(); };
        }

        /// <summary>
        /// Read back from DataContext, so it is null if DataContext is later set to an object of
        /// another type.
        /// </summary>
        public BacnetManagerViewModel ViewModel
        {
            get { return DataContext as BacnetManagerViewModel; }
        }
    }
}
