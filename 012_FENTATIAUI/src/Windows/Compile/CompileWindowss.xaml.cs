/*
 * Keeps a single compile/download window that is created and shown by the static constructor and
 * reached through Instance. ShowMe(string, bool) stores the requested panel in the shared static
 * _panelToActivate and the request flag, then calls ShowMe(). ShowMe() switches the single
 * instance to the compile or download view, shows it again if it was hidden, and starts a compile
 * or refreshes the download data depending on what is already running. Closing never destroys the
 * window. OnClosing cancels the close and hides it, so the same instance and its view model are
 * reused.
 */
using System;
using System.Windows;
using System.ComponentModel;
using DevExpress.Xpf.Core;
using FENTATIA.UI.Controls.CompileDownload;

namespace FENTATIA.UI.Windows.Compile
{
    public partial class CompileWindow
    {
        /// <summary>
        /// Shared by every call. It is overwritten by ShowMe(string, bool) and read by ShowMe() and
        /// the static constructor. Only "showcompilingtab" and "showdownloadingtab" are acted on.
        /// </summary>
        private static string _panelToActivate = "showcompilingtab";
        private static CompileWindow _instance;

        public CompileWindow(string whichTabShow)
        {
            InitializeComponent();

            DataContext = ucCompileDownload.ViewModel;
            // Close here goes through OnClosing, so IsDone hides the window rather than closing
            // it.
            ucCompileDownload.ViewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "IsDone" && ucCompileDownload.ViewModel.IsDone) Close();
            };

            // Values other than the two literals leave the view unchanged, and a null value throws
            // because Equals is called on it.
            if (whichTabShow.Equals("showcompilingtab"))
            {
                ucCompileDownload.ViewModel.SwitchToCompile();
            }

            if (whichTabShow.Equals("showdownloadingtab"))
            {
                ucCompileDownload.ViewModel.SwitchToDownload();
            }
        }

        /// <summary>
        /// Cancelling the close keeps the single instance alive, so ShowMe can show it again later.
        /// Its Visibility check detects the hidden state.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        public void SwitchToDownload()
        {
            ucCompileDownload.ViewModel.SwitchToDownload();
        }

        public void SwitchToCompile()
        {
            ucCompileDownload.ViewModel.SwitchToCompile();
        }

        /// <summary>
        /// Copied onto the view model at the end of ShowMe() and of the static constructor.
        /// </summary>
        private bool IsADownloadRequest { get; set; }

        public void ShowMe(string panelToActivate, bool isADownloadRequest)
        {
            _panelToActivate = panelToActivate;
            IsADownloadRequest = isADownloadRequest;
            ShowMe();
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used. It builds
        /// the window, shows it, and then either starts a compile or refreshes the download data.
        /// </summary>
        static CompileWindow()
        {
            if (null != _instance)
            {
                return;
            }

            _instance = new CompileWindow(_panelToActivate);
            _instance.ucCompileDownload.ViewModel.IsDone = false;

            // The final status image stays visible only while a download is in progress.
            if (false == _instance.ucCompileDownload.ViewModel.DownloadVm.IsDownloading)
            {
                _instance.ucCompileDownload.ViewModel.DownloadVm.FinalStatusImageVisibility =
                    Visibility.Collapsed;
            }

            _instance.Show();

            if (_panelToActivate == "showcompilingtab")
            {
                _instance.ucCompileDownload.ViewModel.Compile.Execute(null);
            }
            else
            {
                if (false == _instance.ucCompileDownload.ViewModel.DownloadVm.IsWorking)
                {
                    _instance.ucCompileDownload.ViewModel.DownloadVm.UpdateData();
                }
            }

            _instance.ucCompileDownload.ViewModel.IsADownloadRequest = _instance.IsADownloadRequest;
        }

        public static CompileWindow Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Works on the shared _instance and not on this, so calling it on any CompileWindow drives
        /// the singleton.
        /// </summary>
        public void ShowMe()
        {
            if (false == _instance.ucCompileDownload.ViewModel.DownloadVm.IsDownloading)
            {
                _instance.ucCompileDownload.ViewModel.DownloadVm.FinalStatusImageVisibility =
                    Visibility.Collapsed;
            }

            if (_panelToActivate == "showdownloadingtab")
            {
                if (false == _instance.ucCompileDownload.ViewModel.DownloadVm.IsWorking)
                {
                    _instance.ucCompileDownload.ViewModel.DownloadVm.UpdateData();
                }

                _instance.SwitchToDownload();

                // IsDone is reset only when a hidden window is shown again, so that the next
                // completion can close it.
                if (_instance.Visibility != Visibility.Visible)
                {
                    _instance.Show();
                    _instance.ucCompileDownload.ViewModel.IsDone = false;
                }
            }
            else
            {
                _instance.SwitchToCompile();

                if (_instance.Visibility != Visibility.Visible)
                {
                    _instance.Show();
                    _instance.ucCompileDownload.ViewModel.IsDone = false;
                    if (false == _instance.ucCompileDownload.ViewModel.CompileVm.IsWorking)
                    {
                        _instance.ucCompileDownload.ViewModel.Compile.Execute(null);
                    }
                }
                // Also runs when the window was already visible, so a repeated compile request
                // starts a new compile whenever neither a compile nor a download is working.
                if ((false == _instance.ucCompileDownload.ViewModel.CompileVm.IsWorking) && (false == _instance.ucCompileDownload.ViewModel.DownloadVm.IsWorking))
                {
                    _instance.ucCompileDownload.ViewModel.Compile.Execute(null);
                }
            }

            _instance.ucCompileDownload.ViewModel.IsADownloadRequest = IsADownloadRequest;
        }
    }
}
