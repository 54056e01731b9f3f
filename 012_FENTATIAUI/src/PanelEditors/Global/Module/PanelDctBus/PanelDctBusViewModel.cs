/*
 * View model for the DCT bus panel that keeps the behaviour of its base unchanged. The constructor
 * and every load, undo, default, copy and save override have empty bodies, so no option data moves
 * through it.
 */
using FENTATIA.Localization;
using FENTATIA.Assets;
using FENTATIA.EngUnit;


namespace FENTATIA.UI.PanelEditors.Global.Module.PanelDctBus
{
    public class PanelDctBusViewModel : GlobalPanelBaseSinViewModel
    {
        public PanelDctBusViewModel()
            : base()
        {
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
