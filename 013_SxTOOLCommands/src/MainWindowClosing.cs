/*
 * Runs when the main window closes. It stops any running discovery tasks and copies up to ten
 * recent files from the view model into RecentFile1 through RecentFile10. It also stores the
 * controller address, window size, position and state, then saves the application settings. It is
 * enabled whenever a view model exists and no configuration is loading.
 */
using System;
using System.Windows;
using SxTOOL.Properties;
using FENTATIA.UI.Helpers;

namespace SxTOOL.Commands
{
    public class MainWindowClosing : MainViewCommand
    {
        public MainWindowClosing(MainViewViewModel mainViewViewModel) : base(mainViewViewModel)
        {
        }

        public override void Execute(Object parameter)
        {
            // The null-conditional calls skip a controller that was never created, so closing
            // works even when no discovery ran.
            TaskModulesDiscoveryControllerHelper.DiscoveryController?.StopTask();
            TaskWirelessOrphansDiscoveryControllerHelper.OrphansDiscoveryController?.StopTask();
            // Each slot N takes RecentItems[N-1] when the list is long enough, otherwise an empty
            // string. With three recent items, slots 1 to 3 get paths and slots 4 to 10 are
            // cleared, so entries left from an earlier session with more files do not remain.
            // Items beyond the tenth are not stored.
            if (this.MainViewViewModel.RecentItems.Count > 0)
            {
                Settings.Default.RecentFile1 = this.MainViewViewModel.RecentItems[0].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile1 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 1)
            {
                Settings.Default.RecentFile2 = this.MainViewViewModel.RecentItems[1].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile2 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 2)
            {
                Settings.Default.RecentFile3 = this.MainViewViewModel.RecentItems[2].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile3 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 3)
            {
                Settings.Default.RecentFile4 = this.MainViewViewModel.RecentItems[3].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile4 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 4)
            {
                Settings.Default.RecentFile5 = this.MainViewViewModel.RecentItems[4].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile5 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 5)
            {
                Settings.Default.RecentFile6 = this.MainViewViewModel.RecentItems[5].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile6 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 6)
            {
                Settings.Default.RecentFile7 = this.MainViewViewModel.RecentItems[6].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile7 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 7)
            {
                Settings.Default.RecentFile8 = this.MainViewViewModel.RecentItems[7].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile8 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 8)
            {
                Settings.Default.RecentFile9 = this.MainViewViewModel.RecentItems[8].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile9 = String.Empty;
            }

            if (this.MainViewViewModel.RecentItems.Count > 9)
            {
                Settings.Default.RecentFile10 = this.MainViewViewModel.RecentItems[9].PathFileName;
            }
            else
            {
                Settings.Default.RecentFile10 = String.Empty;
            }

            Settings.Default.UwpIp = this.MainViewViewModel.ControllerIpAddress;
            Settings.Default.wHeight = this.MainViewViewModel.Height;
            Settings.Default.wWidth = this.MainViewViewModel.Width;
            Settings.Default.wLocationX = this.MainViewViewModel.Top;
            Settings.Default.wLocationY = this.MainViewViewModel.Left;
            // WindowState is stored by its enum name, for example "Maximized".
            Settings.Default.wWindowState = this.MainViewViewModel.WindowState.ToString();
            // Any exception from Save is caught and dropped, so a failure to write the settings
            // does not stop the window from closing.
            try
            {
                Settings.Default.Save();
            }
            catch
            {
            }
        }
    }
}
