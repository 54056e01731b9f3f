/*
 * View model for a module panel that adds nothing to its Dali2 module base. Each load, undo,
 * default, copy and save hook is overridden with an empty body, so none of them reads or writes
 * any option.
 */
using FENTATIA.Localization;

namespace FENTATIA.UI.PanelEditors.Global.Module.PanelDali2Gear
{
    public class PanelDali2GearViewModel : GlobalPanelBaseDali2ModuleViewModel
    {
        public PanelDali2GearViewModel()
            : base()
        { }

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
