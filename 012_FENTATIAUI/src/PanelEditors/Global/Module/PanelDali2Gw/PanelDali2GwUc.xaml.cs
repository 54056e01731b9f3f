/*
 * Code-behind for the Dali2 gateway module panel. GetViewModel returns the control's DataContext,
 * typed as PanelDali2GwViewModel, which is the object the editor drives for load, undo, default,
 * copy and save.
 */
using System;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.EngUnit;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelDali2Gw
{
    /// <summary>
    /// Interaction logic for PanelDali2GwUc.xaml
    /// </summary>
    public partial class PanelDali2GwUc : UserControl, IGlobalEditorPanel
    {
        public PanelDali2GwUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private PanelDali2GwViewModel ViewModel
        {
            get
            {
                // Through the as cast, a missing DataContext or one of another type gives null,
                // and GetViewModel returns that null unchanged.
                return DataContext as PanelDali2GwViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
