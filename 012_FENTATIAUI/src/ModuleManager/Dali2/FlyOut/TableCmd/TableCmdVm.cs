/*
 * Table command fly-out for a gear view. It keeps the GearViewModel, sets its type and localized
 * title, and leaves opening and closing as empty hooks.
 */
using FENTATIA.UI.ModuleManager.Dali2.Gears;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.TableCmd;

public class TableCmdVm : FlyOutBaseViewModel
{
    public TableCmdVm(GearViewModel vm)
    {
        Vm = vm;
        Type = "TableCmd";
        Name = (string)FENTATIA.Localization.Keys.Dali2.FlyOut.TableCmd.Title;
    }

    public GearViewModel Vm { get; }

    protected override void OnOpenPanel()
    {
    }

    protected override void OnClosePanel()
    {
    }
}
