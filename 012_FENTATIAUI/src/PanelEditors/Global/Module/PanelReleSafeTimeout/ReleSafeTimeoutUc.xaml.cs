/*
 * Code-behind for the relay safe-mode-with-timeout panel. GetViewModel hands out its DataContext
 * as a ReleSafeTimeoutViewModel, and a sibling panel of this type copies mode, times and timeout
 * through that call.
 */
using System;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.EngUnit;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelReleSafeTimeout
{
    /// <summary>
    /// Interaction logic for ReleSafeTimeoutUc.xaml
    /// </summary>
    public partial class ReleSafeTimeoutUc : UserControl, IGlobalEditorPanel
    {
        public ReleSafeTimeoutUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private ReleSafeTimeoutViewModel ViewModel
        {
            get
            {
                // Gives null when DataContext is unset or of another type, and the copy step in
                // ReleSafeTimeoutViewModel returns early in that case.
                return DataContext as ReleSafeTimeoutViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
