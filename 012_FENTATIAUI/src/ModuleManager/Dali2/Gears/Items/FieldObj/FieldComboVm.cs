/*
 * Edit field for a plain numeric value. SetData loads the value and its bounds, and each change to
 * User updates UserChanged, the tooltip and then the row through Vm.FieldComboChanged.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public class FieldComboVm : FieldBaseVm
{
    public FieldComboVm(FieldType.FieldEnum typ, GearBaseRow vm) : base(typ, vm)
    {
    }

    public void SetData(int val, int min, int max)
    {
        Min = min;
        Max = max;
        Original = val;
        User = val;
        ResetChanged();
    }

    protected override void OnUndo()
    {
        User = Original;
    }

    private int _user;
    public int User
    {
        get => _user;
        set
        {
            if (_user == value) return;
            _user = value;
            OnPropertyChanged();
            UserChanged = Original != User;
            // 255 picks the mask tooltip and any other value the value tooltip; Min and Max are
            // not enforced here.
            Msg = (string)(User is 255 ? FENTATIA.Localization.Keys.Dali2.Gear.MaskTooltip : FENTATIA.Localization.Keys.Dali2.Gear.ValueTooltip);
            Vm.FieldComboChanged(this);
        }
    }

    private int _original;
    public int Original
    {
        get => _original;
        set
        {
            if (_original == value) return;
            _original = value;
            OnPropertyChanged();
        }
    }
}
