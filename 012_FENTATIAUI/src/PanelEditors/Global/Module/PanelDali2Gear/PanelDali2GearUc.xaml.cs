/*
 * Code-behind for the Dali2 gear module panel. GetViewModel exposes the control's DataContext,
 * typed as PanelDali2GearViewModel, so the editor can run the panel's load, undo, default, copy
 * and save steps on it.
 */
using System;
using System.Windows.Controls;

using FENTATIA.Model.Common;
using FENTATIA.Localization;
using FENTATIA.EngUnit;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelDali2Gear
{
    /// <summary>
    /// Interaction logic for PanelDali2GearUc.xaml
    /// </summary>
    public partial class PanelDali2GearUc : UserControl, IGlobalEditorPanel
    {
        public PanelDali2GearUc()
        {
            InitializeComponent();
        }

        public GlobalPanelBaseViewModel GetViewModel()
        {
            return ViewModel;
        }

        private PanelDali2GearViewModel ViewModel
        {
            get
            {
                // Returns null rather than throwing when DataContext is missing or of another
                // type, and GetViewModel passes that null on.
                return DataContext as PanelDali2GearViewModel;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;
    }
}
