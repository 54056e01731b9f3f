/*
 * Holds one editable gear field: its type, a label derived from that type, bounds, a message, a
 * changed marker and the owning gear row. The DisableUpdate flag decides whether changes to
 * UserChanged also show or hide the marker. The flag starts set, so nothing shows until
 * ResetChanged clears it. Undo sets the flag, lets the derived class restore its value through
 * OnUndo, then resets the changed state, so the restore itself never makes the marker visible.
 */
using System;
using System.Windows;

using FENTATIA.Localization;
using FENTATIA.UI.Controls;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public class FieldBaseVm : BaseViewModel
{
    protected FieldBaseVm(FieldType.FieldEnum typ, GearBaseRow? vm)
    {
        Typ = typ;
        Label = GetLabel(typ);
        Vm = vm;
    }

    /// <summary>
    /// The setter is internal, so only code in this assembly can move a field to another row; it
    /// notifies only when the reference differs.
    /// </summary>
    private GearBaseRow? _vm; public GearBaseRow? Vm { get => _vm; internal set { if (Equals(_vm, value)) return; _vm = value; OnPropertyChanged(nameof(Vm)); } }

    public FieldType.FieldEnum Typ { get; }

    /// <summary>
    /// UserChanged is cleared before DisableUpdate is re-enabled, so its setter leaves the
    /// visibility alone here and the marker is hidden explicitly instead.
    /// </summary>
    public void ResetChanged()
    {
        UserChanged = false;
        ChangedVisibility = Visibility.Hidden;
        DisableUpdate = false;
    }

    public void Undo()
    {
        DisableUpdate = true;
        OnUndo();
        ResetChanged();
    }
    protected virtual void OnUndo() { }

    /// <summary>
    /// Starts true, so before the first ResetChanged call UserChanged can flip without the marker
    /// appearing.
    /// </summary>
    protected bool DisableUpdate = true;

    #region Property
    /// <summary>
    /// The marker follows UserChanged only while DisableUpdate is false; with updates enabled,
    /// setting true shows it and setting false hides it.
    /// </summary>
    private bool _userChanged; public bool UserChanged { get => _userChanged; set { if (_userChanged != value) { _userChanged = value; OnPropertyChanged(nameof(UserChanged)); if (!DisableUpdate) { ChangedVisibility = UserChanged ? Visibility.Visible : Visibility.Hidden; } } } }

    private int _min; public int Min { get => _min; set { if (_min == value) return; _min = value; OnPropertyChanged(nameof(Min)); } }
    private int _max; public int Max { get => _max; set { if (_max == value) return; _max = value; OnPropertyChanged(nameof(Max)); } }
    private string _label = ""; public string Label { get => _label; set { if (string.Equals(_label, value, StringComparison.Ordinal)) return; _label = value; OnPropertyChanged(nameof(Label)); } }

    private string _msg = string.Empty; public string Msg { get => _msg; set { if (string.Equals(_msg, value, StringComparison.Ordinal)) return; _msg = value; OnPropertyChanged(nameof(Msg)); } }
    private Visibility _changedVisibility = Visibility.Hidden; public Visibility ChangedVisibility { get => _changedVisibility; set { if (_changedVisibility == value) return; _changedVisibility = value; OnPropertyChanged(nameof(ChangedVisibility)); } }
    #endregion

    #region Method
    /// <summary>
    /// Gear and scene fields map to their own codes such as G01 or S16, level, fade and Tc fields
    /// map to strings from Keys, and any other value yields an empty label.
    /// </summary>
    private static string GetLabel(FieldType.FieldEnum typ)
    {
        return typ switch
        {
            FieldType.FieldEnum.G01 => "G01", FieldType.FieldEnum.G02 => "G02",
            FieldType.FieldEnum.G03 => "G03", FieldType.FieldEnum.G04 => "G04",
            FieldType.FieldEnum.G05 => "G05", FieldType.FieldEnum.G06 => "G06",
            FieldType.FieldEnum.G07 => "G07", FieldType.FieldEnum.G08 => "G08",
            FieldType.FieldEnum.G09 => "G09", FieldType.FieldEnum.G10 => "G10",
            FieldType.FieldEnum.G11 => "G11", FieldType.FieldEnum.G12 => "G12",
            FieldType.FieldEnum.G13 => "G13", FieldType.FieldEnum.G14 => "G14",
            FieldType.FieldEnum.G15 => "G15", FieldType.FieldEnum.G16 => "G16",

            FieldType.FieldEnum.S01 => "S01", FieldType.FieldEnum.S02 => "S02",
            FieldType.FieldEnum.S03 => "S03", FieldType.FieldEnum.S04 => "S04",
            FieldType.FieldEnum.S05 => "S05", FieldType.FieldEnum.S06 => "S06",
            FieldType.FieldEnum.S07 => "S07", FieldType.FieldEnum.S08 => "S08",
            FieldType.FieldEnum.S09 => "S09", FieldType.FieldEnum.S10 => "S10",
            FieldType.FieldEnum.S11 => "S11", FieldType.FieldEnum.S12 => "S12",
            FieldType.FieldEnum.S13 => "S13", FieldType.FieldEnum.S14 => "S14",
            FieldType.FieldEnum.S15 => "S15", FieldType.FieldEnum.S16 => "S16",

            FieldType.FieldEnum.Min => Keys.Dali2.Gear.Field.Min,
            FieldType.FieldEnum.Max => Keys.Dali2.Gear.Field.Max,
            FieldType.FieldEnum.PowerOn => Keys.Dali2.Gear.Field.PowerOn,
            FieldType.FieldEnum.Failure => Keys.Dali2.Gear.Field.SystemFailure,
            FieldType.FieldEnum.Time => Keys.Dali2.Gear.Field.FadeTime,
            FieldType.FieldEnum.Rate => Keys.Dali2.Gear.Field.FadeRate,

            FieldType.FieldEnum.TcMin => Keys.Dali2.Gear.Field.TcMin,
            FieldType.FieldEnum.TcMax => Keys.Dali2.Gear.Field.TcMax,
            FieldType.FieldEnum.TcPowerOn => Keys.Dali2.Gear.Field.TcPowerOn,
            FieldType.FieldEnum.TcFailure => Keys.Dali2.Gear.Field.TcSystemFailure,
            _ => ""
        };
    }
    #endregion
}
