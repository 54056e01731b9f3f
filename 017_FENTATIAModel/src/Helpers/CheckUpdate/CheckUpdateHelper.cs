using System;
using FENTATIA.Events;
using FENTATIA.Localization;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.Model.WorkSpace.Upgrade;
using FENTATIA.UwpRemoteClients;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.Helpers.CheckUpdate
{
    /// <summary>
    /// The tool's update check as the main windows, the about window and the check-update view call it. The
    /// workspace's upgrade server does the work: it reads the release list from the update server, finds a newer
    /// release, then downloads and starts the upgrader.
    /// </summary>
    public class CheckUpdateHelper
    {
        public static CheckUpdateHelper Instance { get; } = new CheckUpdateHelper();

        /// <summary>
        /// Reports the upgrader's download progress.
        /// </summary>
        public static DownloadManager DownloadManager { get; } = new DownloadManager();

        private CheckUpdateHelper()
        {
        }

        /// <summary>
        /// A newer release was found by the last check.
        /// </summary>
        public bool UpdateAvailable { get; private set; }

        private static Server Server
        {
            get
            {
                var workSpace = WorkSpace.WorkSpace.Instance;
                if (workSpace.ServerUpgrade == null)
                {
                    workSpace.CreateServerUpgrade(workSpace.Release);
                }
                return workSpace.ServerUpgrade;
            }
        }

        /// <summary>
        /// Asks the update server for a newer release. A check the user asked for says so when there is none and
        /// offers the release when there is one; the one made at start stays silent.
        /// </summary>
        public void CheckFromRemoteServer(bool userRequested)
        {
            var server = Server;
            server.Check();
            UpdateAvailable = server.NewRelease != null;
            if (userRequested && !UpdateAvailable)
            {
                Configurations.ConfigurationModel.DialogHelper?.ShowDialogInfo((string)Keys.Windows.CheckUpdate.NoUpdatesAvailable);
            }
            else if (userRequested)
            {
                // The check-update window offers the new release with its notes: confirming starts the upgrader,
                // cancelling reminds later.
                Configurations.ConfigurationModel.DialogHelper?.GetCheckUpdateWindow(server.NewRelease.FullTxt, server.NewRelease.DateTxt, server.ReleaseNote)?.DoShowDialog();
            }
        }

        public void StartUpgrader()
        {
            Server.StartUpgrader();
        }

        /// <summary>
        /// The user put the update off: the main window keeps offering it.
        /// </summary>
        public void RemindCheck()
        {
            Installation.Installation.GetInstance().GetRemindUpdateUwpTool = true;
        }
    }

    /// <summary>
    /// Hands the upgrade server's download progress (its upgrade events while it gets the installer) on as
    /// feedback.
    /// </summary>
    public class DownloadManager
    {
        public DownloadManager()
        {
            FactoryEventService.GetEventService().Subscribe(OnUpgradeEvent, UpgradeEvent.Name);
        }

        public event EventHandler<RemoteClientStateChangedEventArgs> FeedbackDownload;

        private void OnUpgradeEvent(IEventArgs ea)
        {
            if (ea?.Event is UpgradeEvent upgradeEvent && upgradeEvent.Step == UpgradeEnum.Step.GettingInstaller)
            {
                FeedbackDownload?.Invoke(this, new RemoteClientStateChangedEventArgs(RemoteClientStateChangedEventArgs.States.Feedback, upgradeEvent.FileProgress, null));
            }
        }
    }
}
