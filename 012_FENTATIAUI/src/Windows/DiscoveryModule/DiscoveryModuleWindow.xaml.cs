/*
 * Hosts the combined module discovery and match control, passes the requested discovery mode to
 * its discovery view model, and blocks closing while the combined view model is working.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Controls.ModuleDiscovery;
using FENTATIA.UI.Controls.ModuleDiscoveryAndMatch;

namespace FENTATIA.UI.Windows.DiscoveryModule
{
    /// <summary>
    /// Logique d'interaction pour DiscoveryModuleWindow.xaml
    /// </summary>
    public partial class DiscoveryModuleWindow : DXWindow
    {
        #region Constructors

        public DiscoveryModuleWindow(DiscoveryMode discoveryMode)
        {
            InitializeComponent();

            DataContext = ucModuleDiscoveryAndMatch.ViewModel;
            ucModuleDiscoveryAndMatch.ViewModel.UcModuleDiscoveryViewModel.DiscoveryMode = discoveryMode;

            // Clears any application-wide cursor override, so the default cursor shows again once
            // the window is built.
            Mouse.OverrideCursor = null;
            
        }

        #endregion Constructors
        #region Event Handlers

        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = ucModuleDiscoveryAndMatch.ViewModel.IsWorking;
            // Event handlers are released only when the close goes ahead; a cancelled close keeps
            // them attached so the window keeps working.
            if (!ucModuleDiscoveryAndMatch.ViewModel.IsWorking)
            {
                ViewModel.UcModuleMatchViewModel.DisposeInstallationChangeEvent();
                ViewModel.UcModuleDiscoveryViewModel.ReleaseEventHandle();
                ViewModel.UcModuleMatchViewModel.ReleaseEventHandle();
                ucModuleDiscoveryAndMatch.ucModuleMatch.ReleaseEventHandle();
            }
        }

        #endregion Event Handlers

        public UcModulediscoveryAndMatchViewModel ViewModel => ucModuleDiscoveryAndMatch.ViewModel;
    }
}
