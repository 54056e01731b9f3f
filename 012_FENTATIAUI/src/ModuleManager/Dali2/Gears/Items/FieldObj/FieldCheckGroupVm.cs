/*
 * Edit field for one checkbox of a 16-bit group set. The field type picks one bit, and SetData
 * reads that bit into Original and Checked. Every change to Checked updates UserChanged and
 * reports to the owning row through Vm.GroupChanged. OnUndo restores Checked through the same
 * setter, so the row also hears about the undo.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public class FieldCheckGroupVm : FieldBaseVm
{
    public FieldCheckGroupVm(FieldType.FieldEnum typ, GearBaseRow vm) : base(typ, vm)
    {
        // Types outside G01–G16 get mask 0, so SetData always reads false for them.
        Mask = GetMask(typ);
    }

    private int _mask;
    public int Mask
    {
        get => _mask;
        internal set
        {
            if (_mask == value) return;
            _mask = value;
            OnPropertyChanged();
        }
    }

    public void SetData(int g)
    {
        // For example, G03 has mask 4, so g = 6 makes Original true and g = 9 makes it false.
        Original = (g & Mask) != 0;
        Checked = Original;
        // This runs after Checked is assigned, so it comes after any UserChanged update and
        // GroupChanged call made by that assignment.
        ResetChanged();
    }

    private bool _checked;
    public bool Checked
    {
        get => _checked;
        set
        {
            if (_checked == value) return;
            _checked = value;
            OnPropertyChanged();
            // The comparison is against Original, so toggling twice returns the field to
            // unchanged.
            UserChanged = Original != Checked;
            Vm.GroupChanged(this);
        }
    }

    private bool _original;
    public bool Original
    {
        get => _original;
        set
        {
            if (_original == value) return;
            _original = value;
            OnPropertyChanged();
        }
    }

    protected override void OnUndo()
    {
        Checked = Original;
    }

    private static int GetMask(FieldType.FieldEnum typ)
    {
        // G01 to G16 map to bits 0 to 15 in order; every other type gets 0.
        return typ switch
        {
            FieldType.FieldEnum.G01 => 0b00000001,
            FieldType.FieldEnum.G02 => 0b00000010,
            FieldType.FieldEnum.G03 => 0b00000100,
            FieldType.FieldEnum.G04 => 0b00001000,
            FieldType.FieldEnum.G05 => 0b00010000,
            FieldType.FieldEnum.G06 => 0b00100000,
            FieldType.FieldEnum.G07 => 0b01000000,
            FieldType.FieldEnum.G08 => 0b10000000,
            FieldType.FieldEnum.G09 => 0b100000000,
            FieldType.FieldEnum.G10 => 0b1000000000,
            FieldType.FieldEnum.G11 => 0b10000000000,
            FieldType.FieldEnum.G12 => 0b100000000000,
            FieldType.FieldEnum.G13 => 0b1000000000000,
            FieldType.FieldEnum.G14 => 0b10000000000000,
            FieldType.FieldEnum.G15 => 0b100000000000000,
            FieldType.FieldEnum.G16 => 0b1000000000000000,
            _ => 0
        };
    }
}
