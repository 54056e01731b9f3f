/*
 * Window that shows the submaster diagnostic user control and uses that control's view model as
 * its data context.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Remote;
using FENTATIA.UI.Controls.DiscoveryManager;
using FENTATIA.UI.Controls.SubmasterDiagnostic;
using System.ComponentModel;
using FENTATIA.ObjectModel;

namespace FENTATIA.UI.Windows.DiagnosticManager
{
    /// <summary>
    /// Logique d'interaction pour DiagnosticManagerWindow.xaml
    /// </summary>
    public partial class DiagnosticManagerWindow : DXWindow
    {

        public DiagnosticManagerWindow()
        {
            this.InitializeComponent();
            DataContext = UcSubmasterDiagnostic.ViewModel;
        }

        public UcSubmasterDiagnosticViewModel ViewModel => UcSubmasterDiagnostic.ViewModel;

        protected override void OnClosing(CancelEventArgs e)
        {
            // The cycle is stopped before base.OnClosing raises the Closing event, so it stays
            // stopped even if a handler then cancels the close.
            ViewModel.StopDiagnosticrequestCycle();
            base.OnClosing(e);
        }
    }
}
