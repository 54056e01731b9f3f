using System;
using System.Threading;
using FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup;
using Xunit;

namespace FENTATIA.Tests.UI.MainPanel
{
    // The backup panel polls the controller through the monitor's action while a backup runs; a
    // poll that fails once must not end the polling.
    public class BackupProgressMonitorTests
    {
        [Fact]
        public void PollingGoesOnAfterTheActionThrowsOnce()
        {
            int calls = 0;
            using var second = new ManualResetEventSlim();
            var monitor = new BackupProgressMonitor(() =>
            {
                if (Interlocked.Increment(ref calls) == 1) throw new InvalidOperationException();
                second.Set();
            }, 10);

            monitor.Start();
            try
            {
                Assert.True(second.Wait(TimeSpan.FromSeconds(5)));
            }
            finally
            {
                monitor.Stop();
            }
        }
    }
}
