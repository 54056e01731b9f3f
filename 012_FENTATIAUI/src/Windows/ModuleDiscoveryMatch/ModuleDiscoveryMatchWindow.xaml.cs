/*
 * Hosts the module match dialog, with its view model read from DataContext; ShowAndMatch fills the
 * view model's list and then opens the window modally.
 */
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Windows.ModuleDiscoveryMatch
{
    /// <summary>
    /// Logica di interazione per ModuleDiscoveryMatchWindow.xaml
    /// </summary>
    public partial class ModuleDiscoveryMatchWindow : DXWindow
    {

        #region ctor
        public ModuleDiscoveryMatchWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region methods
        /// <summary>
        /// The list is filled before ShowDialog, which blocks until the window closes; DataContext
        /// must already be a ModuleDiscoveryMatchViewModel, or ViewModel is null.
        /// </summary>
        internal void ShowAndMatch(IList<DiscoveredSubMasterModel> foundSubmasters,IModule module)
        {
            ViewModel.UpdateDataModules(foundSubmasters, module);
            ShowDialog();
        }
        #endregion

        #region properties

        public ModuleDiscoveryMatchViewModel ViewModel
        {
            get { return DataContext as ModuleDiscoveryMatchViewModel; }
        }
        #endregion

    }

}
