/*
 * Edit field for a colour temperature value. Each change to User updates UserChanged, notifies the
 * row through Vm.FieldComboTcChanged and then rebuilds the tooltip text in Msg.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public class FieldComboTcVm : FieldBaseVm
{
    public FieldComboTcVm(FieldType.FieldEnum typ, GearBaseRow vm) : base(typ, vm)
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
            Vm.FieldComboTcChanged(this);
            UpdateTooltip();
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

    /// <summary>
    /// Values from 1 to 0xfffe show 1000000 / User using integer division, so 250 gives "4000 °K"
    /// and 370 gives "2702 °K". 0xffff shows the mask tooltip. Zero, negatives and anything above
    /// 0xffff show "Error", which also keeps the division away from zero.
    /// </summary>
    private void UpdateTooltip()
    {
        if (User <= 0 || User > 0xffff)
        {
            Msg = "Error";
            return;
        }

        if (User == 0xffff)
        {
            Msg = (string)FENTATIA.Localization.Keys.Dali2.Gear.MaskTooltip;
            return;
        }
        var val = 1000000 / User;
        Msg = $"{val} °K";
    }
}
