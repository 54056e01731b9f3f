/*
 * Bindable view model for the generic module panel. It adds no members, so all its behaviour comes
 * from GlobalPanelBaseViewModel.
 */
using FENTATIA.ObjectModel.OptionModels;

using FENTATIA.ObjectModel.OptionModels.Modules;
using FENTATIA.UI.ModuleManager.ProjectItems;
using FENTATIA.UI.PanelEditors.Global.Module.Generic;

namespace FENTATIA.UI.PanelEditors.Global.Module.Generic
{
    public class UcBaseModuleViewModel : GlobalPanelBaseViewModel
    {
    }
}
