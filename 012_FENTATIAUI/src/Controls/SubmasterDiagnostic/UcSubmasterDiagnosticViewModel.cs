using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Controls.SubmasterDiagnostic
{
    /// <summary>
    /// The sub-masters of the installation, read again on each round of the request cycle while
    /// the diagnostic window is open (the window stops the cycle when it closes).
    /// </summary>
    public class UcSubmasterDiagnosticViewModel : BaseViewModel
    {
        private readonly DispatcherTimer _requestCycleTimer;

        public UcSubmasterDiagnosticViewModel()
        {
            SubMasters = new ObservableCollection<IModuleSubMasterBase>();
            RefreshSubMasters();

            _requestCycleTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
            _requestCycleTimer.Tick += (sender, e) => RefreshSubMasters();
            _requestCycleTimer.Start();
        }

        public ObservableCollection<IModuleSubMasterBase> SubMasters { get; }

        public void StopDiagnosticrequestCycle()
        {
            _requestCycleTimer.Stop();
        }

        private void RefreshSubMasters()
        {
            SubMasters.Clear();
            foreach (var subMaster in Installation.GetInstance().AllModules.OfType<IModuleSubMasterBase>())
            {
                SubMasters.Add(subMaster);
            }
        }
    }
}
