/*
 * Code-behind for the download control that reacts to loss of communication. It listens to the
 * installation's CommunicationManager only while loaded. On a Disconnected or Error state it
 * switches to the UI thread, marks an in-progress download as failed across every row and step,
 * and then clears IsDownloading and IsDownloadEnabled whatever was running. Other states are
 * ignored.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls.Download.DownloadViewModels;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.Download
{
    public partial class UcDownload
    {
        public UcDownload()
        {
            InitializeComponent();
            // Subscribes at construction so the handler is active before the first Loaded.
            Installation.GetInstance().CommunicationManager.CommunicationChanged += CommunicationManager_CommunicationChanged;
            Loaded += (s, args) =>
            {
                // Removing before adding keeps exactly one subscription, whether Loaded follows
                // the constructor or fires again after an Unloaded. Removing a handler that is
                // absent does nothing.
                Installation.GetInstance().CommunicationManager.CommunicationChanged -= CommunicationManager_CommunicationChanged;
                Installation.GetInstance().CommunicationManager.CommunicationChanged += CommunicationManager_CommunicationChanged;
            };
            // Stops the shared manager from calling this control after it leaves the visual tree;
            // Loaded subscribes again.
            Unloaded += (s, args) => Installation.GetInstance().CommunicationManager.CommunicationChanged -= CommunicationManager_CommunicationChanged;
        }

        private void CommunicationManager_CommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            switch (e.State)
            {
                case CommunicationManagerEventArgs.States.Disconnected:
                case CommunicationManagerEventArgs.States.Error:
                    // The view model's rows feed bound controls, so the updates are marshalled to
                    // the control's dispatcher when the event arrives on another thread.
                    Dispatcher.InvokeIfRequired(() =>
                    {
                        // Rows and steps are marked as errors only if a download was running. With
                        // no download, the icons keep their current state.
                        if (ViewModel.IsDownloading)
                        {
                            foreach (var item in ViewModel.NetworkList)
                            {
                                item.StatusIcon = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                            }

                            foreach (var item in ViewModel.ModuleList)
                            {
                                item.StatusIcon = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                            }

                            ViewModel.FinalStatusImage = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                            ViewModel.FinalStatusImageVisibility = Visibility.Visible;

                            // Only a step still showing one of the two progress icons becomes an
                            // error. A step already finished or failed keeps its icon; for
                            // example, a completed writing step stays completed.
                            if (ViewModel.WritingConfiguration.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progress.png" ||
                                ViewModel.WritingConfiguration.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progressBN.png")
                            {
                                ViewModel.WritingConfiguration.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                            }

                            if (ViewModel.NetworkProgramming.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progress.png" ||
                                ViewModel.NetworkProgramming.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progressBN.png")
                            {
                                ViewModel.NetworkProgramming.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                            }

                            if (ViewModel.ExtendedProgramming.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progress.png" ||
                                ViewModel.ExtendedProgramming.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progressBN.png")
                            {
                                ViewModel.ExtendedProgramming.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                            }

                            if (ViewModel.StartingNetwork.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progress.png" ||
                                ViewModel.StartingNetwork.CurrentStateImagePath == "pack://application:,,,/UWP.UI;component/Resources/progressBN.png")
                            {
                                ViewModel.StartingNetwork.CurrentStateImagePath = "pack://application:,,,/UWP.UI;component/Resources/error.png";
                            }
                        }

                        // Runs for both states even when nothing was downloading, so
                        // IsDownloadEnabled stays false after any disconnect until other code sets
                        // it again.
                        ViewModel.IsDownloading = false;
                        ViewModel.IsDownloadEnabled = false;
                    });
                    break;
            }
        }

        /// <summary>
        /// Assumes the DataContext is a UcDownloadViewModel; any other DataContext yields null.
        /// </summary>
        public UcDownloadViewModel ViewModel => DataContext as UcDownloadViewModel;
    }
}
