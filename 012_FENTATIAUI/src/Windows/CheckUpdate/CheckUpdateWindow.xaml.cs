/*
 * Presents an available update. The constructor copies the version string, build date and
 * release-notes markdown into the embedded control's view model and builds the localized headline
 * from the version. The view model gets the window's Close as a delegate, and closing is refused
 * while the view model reports an upgrade in progress. DoShowDialog goes through a dispatcher, so
 * callers on other threads can open the window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using DevExpress.Xpf.Core;

using FENTATIA.UI.Controls.CheckUpdate;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.CheckUpdate
{
    /// <summary>
    /// Interaction logic for CheckUpdate.xaml
    /// </summary>
    public partial class CheckUpdateWindow : DXWindow,IWindow
    {
        #region Constructor
        public CheckUpdateWindow(string fullVersionString, string buildDateString, string releaseNotesMarkdown)
        {
            this.InitializeComponent();
            this.DataContext = this.UcCheckUpdate.ViewModel;
            this.ViewModel.OnCloseParentWindow = new Controls.CheckUpdate.CloseParentWindow(Close);
            this.ViewModel.FullVersionString = fullVersionString;
            this.ViewModel.BuildDateString = buildDateString;
            this.ViewModel.ReleaseNotesMarkdown = releaseNotesMarkdown;
            // fullVersionString is the single format argument, so a version such as 2.1.0 fills
            // the localized pattern's first placeholder.
            this.ViewModel.LblNewVersionAvailable = string.Format(Localization.Keys.Windows.CheckUpdate.NewReleaseAvailable, fullVersionString);
        }
        #endregion Constructor

        #region Properties

        public CheckUpdateViewModel ViewModel
        {
            get { return this.DataContext as CheckUpdateViewModel; }
        }

        #endregion Properties

        #region Event Handles

        /// <summary>
        /// 視窗嘗試關閉事件
        /// </summary>
        private void CheckUpdateWindow_OnClosing(object sender, CancelEventArgs e)
        {
            // Cancelling here also blocks DoClose and the view model's close delegate, so the
            // window stays open until IsUpgrading turns false.
            if (this.ViewModel.IsUpgrading)
            {
                e.Cancel = true;
            }
        } 
        #endregion Event Handles

        #region IWindow
        /// <summary>
        /// Uses the application dispatcher when an Application exists, and otherwise the calling
        /// thread's own dispatcher.
        /// </summary>
        public void DoShowDialog()
        {
            //** check update 此頁面即時啟動的 background 可能會在不同的 thread **//
            (Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher).InvokeIfRequired(() => this.ShowDialog(), DispatcherPriority.Normal);
        }

        public void DoHide()
        {
            this.Hide();
        }

        public void DoClose()
        {
            this.Close();
        } 
        #endregion IWindow

    }
}
