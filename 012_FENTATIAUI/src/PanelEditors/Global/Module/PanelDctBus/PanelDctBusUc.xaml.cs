/*
 * Code-behind for the DCT bus module panel. It exposes its DataContext, typed as
 * PanelDctBusViewModel, through GetViewModel so the editor can reach the panel's hooks. The
 * control itself holds no state besides its markup.
 */
using System;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.EngUnit;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelDctBus
{
    /// <summary>
    /// Interaction logic for PanelDctBusUc.xaml
    /// </summary>
    public partial class PanelDctBusUc : UserControl, IGlobalEditorPanel
    {
        public PanelDctBusUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private PanelDctBusViewModel ViewModel
        {
            get
            {
                // Yields null when DataContext is unset or not a PanelDctBusViewModel, so callers
                // of GetViewModel must check the result.
                return DataContext as PanelDctBusViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
