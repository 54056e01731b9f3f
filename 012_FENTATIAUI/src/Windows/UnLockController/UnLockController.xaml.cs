/*
 * Wraps the controller unlock control in a window that implements IWindow. The constructor uses
 * the control's view model as DataContext and hands it this window as ParentWindow. The Do methods
 * map the interface calls onto ShowDialog, Hide and Close.
 */
using FENTATIA.Model.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace FENTATIA.UI.Windows.UnLockController
{
    [ExcludeFromCodeCoverage()]
    public partial class UnLockController : IWindow
    {
        /// <summary>
        /// Returns null if DataContext is not a UcUnLockControllerViewModel, so it is read only
        /// after the constructor sets DataContext.
        /// </summary>
        public FENTATIA.UI.Controls.UnLockController.UcUnLockControllerViewModel ViewModel => DataContext as FENTATIA.UI.Controls.UnLockController.UcUnLockControllerViewModel;



        public UnLockController()
        {
            InitializeComponent();
            DataContext = UcUnLockController.ViewModel;
            ViewModel.ParentWindow = this;
        }

        public void DoShowDialog()
        {
            ShowDialog();
        }

        public void DoHide()
        {
            Hide();
        }

        public void DoClose()
        {
            Close();
        }

        private void UcUnLockController_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
    }

}
