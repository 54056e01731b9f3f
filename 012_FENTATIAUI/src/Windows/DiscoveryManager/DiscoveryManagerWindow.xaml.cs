/*
 * Hosts the discovery manager control, uses its view model as the data context, closes itself once
 * that view model reports IsDone, and refuses to close while it reports IsWorking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DevExpress.Xpf.Core;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery;
using FENTATIA.Model.WorkSpace.Device;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Controls.DiscoveryManager;

namespace FENTATIA.UI.Windows.DiscoveryManager
{
    /// <summary>
    /// Logique d'interaction pour DiscoveryManagerWindow.xaml
    /// </summary>
    public partial class DiscoveryManagerWindow : DXWindow
    {

        public DiscoveryManagerWindow()
        {
            InitializeComponent();
            DataContext = UcDiscoveryManager.ViewModel;
            UcDiscoveryManager.ViewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(DiscoveryManagerViewModel.IsDone) && UcDiscoveryManager.ViewModel.IsDone) Close();
            };

        }

        /// <summary>
        /// The extra constructors chain to the parameterless one, so the data context and IsDone
        /// handler are in place before Mode is set.
        /// </summary>
        public DiscoveryManagerWindow(List<ModelNames> mode) : this()
        {
            UcDiscoveryManager.ViewModel.Mode = mode;
        }

        public DiscoveryManagerWindow(List<ModelNames> mode, DiscoverType type) : this()
        {
            UcDiscoveryManager.ViewModel.Mode = mode;
            
            // Every model name in mode is also added to SelectedFamilies, so all requested
            // families start out selected.
            foreach (ModelNames modelName in mode)
            {
                UcDiscoveryManager.ViewModel.SelectedFamilies.Add(modelName);
            }   
            UcDiscoveryManager.ViewModel.Type = type;

        }

        private void DXWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancels the close whenever the view model is working; this also applies to the Close
            // call made by the IsDone handler.
            e.Cancel = UcDiscoveryManager.ViewModel.IsWorking;
        }

        public DiscoveryManagerViewModel ViewModel => UcDiscoveryManager.ViewModel;
    }
}
