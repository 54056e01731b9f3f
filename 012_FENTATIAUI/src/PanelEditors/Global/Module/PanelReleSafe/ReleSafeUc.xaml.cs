/*
 * Code-behind for the relay safe-mode panel. GetViewModel returns the DataContext as a
 * ReleSafeViewModel, and a sibling ReleSafeViewModel's copy step reads the mode and times through
 * that call.
 */
using System;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.EngUnit;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelReleSafe
{
    /// <summary>
    /// Interaction logic for ReleSafeUc.xaml
    /// </summary>
    public partial class ReleSafeUc : UserControl, IGlobalEditorPanel
    {
        public ReleSafeUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private ReleSafeViewModel ViewModel
        {
            get
            {
                // The as cast gives null for an unset or foreign DataContext, and
                // ReleSafeViewModel.OnCopyFrom then skips copying.
                return DataContext as ReleSafeViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
