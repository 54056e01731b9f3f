/*
 * View model for the Dali2 gateway panel. Its only effect is hiding the inherited SaVisibility
 * element at construction. All its load, undo, default, copy and save hooks are empty, so no
 * option value is ever read or written.
 */
using System.Windows;

using FENTATIA.Localization;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelDali2Gw
{
    public class PanelDali2GwViewModel : GlobalPanelBaseSinViewModel
    {
        public PanelDali2GwViewModel()
            : base()
        {
            // Set once in the constructor, before any hook runs, so the inherited element starts
            // collapsed for this panel.
            this.SaVisibility = Visibility.Collapsed;
        }

        protected override void OnLoad()
        {
        }

        protected override void OnUndo()
        {
        }

        protected override void OnDefault()
        {
        }

        protected override void OnCopyFrom(IGlobalEditorPanel gp)
        {
        }

        protected override void OnSave()
        {
        }
    }
}
