/*
 * Hosts two car-park controls and closes as soon as either reports IsDone. It connects the
 * CarPark8 control to the live-signal view model. On closing, it tears down subscriptions and
 * handlers and sends a remote cancel message.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System.Windows;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.TcpClients;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Windows.CarParkDiagnosticManager
{
    /// <summary>
    /// Logika interakci pro CarParkDiagnosticManagerWindow.xaml
    /// </summary>
    public partial class CarParkDiagnosticManagerWindow : DXWindow
    {
        public CarParkDiagnosticManagerWindow()
        {
            InitializeComponent();
            ucCarPark8Manager.ViewModel.PropertyChanged += OnCarPark8PropertyChanged;
            ucCarParkDiagnosticManager.ViewModel.PropertyChanged += OnCarParkDiagnosticPropertyChanged;

            // Only the CarPark8 control is passed, as the V8 subscriber. V1 is null, so no signals
            // are routed to it.
            ViewModel.SetViewModels(ucCarPark8Manager.ViewModel, null);
        }

        /// <summary>
        /// Read on each use from grdMain's DataContext. It is null if that context is not this view
        /// model type.
        /// </summary>
        private CarParkDiagnosticManagerViewModel ViewModel => grdMain.DataContext as CarParkDiagnosticManagerViewModel;

        private void OnCarParkDiagnosticPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDone" && ucCarParkDiagnosticManager.ViewModel.IsDone)
            {
                Close();
            }
        }

        private void OnCarPark8PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDone" && ucCarPark8Manager.ViewModel.IsDone)
            {
                Close();
            }
        }

        private void DXWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // This drops the server-side live-signal category before the controls release their
            // own handlers.
            ViewModel.ReleaseViewModel();

            ucCarParkDiagnosticManager.ViewModel.ReleaseEventHandle();
            ucCarParkDiagnosticManager.ReleaseEventHandle();
            ucCarPark8Manager.ViewModel.ReleaseEventHandle();
            ucCarPark8Manager.ReleaseEventHandle();

            // Every close sends a cancel message built with 0 through the remote dispatcher
            // client.
            var taskMessage = TaskMessageFactory.GetCancel(0);
            DispatcherClientFactory.GetRemoteDispatcherClient().Send(taskMessage);

            DataContext = null;


        }
    }
}
