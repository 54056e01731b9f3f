/*
 * Calls a given action over and over on a background task until Stop is called, pausing a fixed
 * number of milliseconds after each call. Start raises a generation counter that the loop checks,
 * so calling Stop and then Start ends the old loop instead of leaving two loops running.
 */
using System;
using System.Threading.Tasks;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup
{
    /// <summary>
    /// 備份進度監視器
    /// </summary>
    public class BackupProgressMonitor
    {
        /// <summary>
        /// 行程啟動
        /// </summary>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// 進度動作
        /// </summary>
        private Action _ProgressAction;

        /// <summary>
        /// 間隔毫秒數
        /// </summary>
        private int _IntervalMilliseconds;

        /// <summary>
        /// 行程代次
        /// </summary>
        private volatile int _Generation;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="progressAction"></param>
        /// <param name="intervalMs"></param>
        public BackupProgressMonitor(Action progressAction, int intervalMs)
        {
            _ProgressAction = progressAction;
            _IntervalMilliseconds = intervalMs;
        }

        public void Start()
        {
            if (IsRunning) return;
            IsRunning = true;
            int generation = ++_Generation;
            Task task = new Task(() =>
            {
                // Both checks are needed. IsRunning ends the loop after Stop, and the generation
                // match ends an older loop once a restart has raised the counter.
                while (IsRunning && generation == _Generation)
                {
                    try
                    {
                        // Exceptions are swallowed so that one failing call does not end the
                        // polling.
                        _ProgressAction();
                    }
                    catch (Exception)
                    {
                    }
                    System.Threading.Thread.Sleep(_IntervalMilliseconds);    //輪詢間隔時間
                }
            });
            task.Start();
        }

        public void Stop()
        {
            IsRunning = false;
        }
    }
}
