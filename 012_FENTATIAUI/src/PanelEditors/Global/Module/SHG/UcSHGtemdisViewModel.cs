/*
 * Edits one ShgTemdis option. Its two packed bytes, Byte0 and Byte1, carry on/off settings, and
 * its Timeout, Proximity and four Key fields are plain integers. OnLoad captures the option.
 * OnUndo and OnDefault both pass either the current Values or the Defaults through LoadOption,
 * which splits the two bytes into ten bool properties by flag tests. OnSave reverses this: it ORs
 * the flag of every true bool into fresh bytes and writes the integers unchanged. OnCopyFrom
 * copies all sixteen editable properties from another panel of the same type and leaves the option
 * alone until OnSave.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.UI.PanelEditors.Global;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;

namespace FENTATIA.UI.PanelEditors.Global.Module.SHG;

public class UcSHGtemdisViewModel : GlobalPanelBaseSinViewModel
{
    /// <summary>
    /// Null before OnLoad or when Option is not a ShgTemdis; Undo, Default and Save return early in
    /// that case.
    /// </summary>
    private  ShgTemdis? _opt;

    /// <summary>
    /// Unit symbol fetched once per view model and appended to each timeout label.
    /// </summary>
    private readonly string sec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSec", false);
    private readonly string msec = EngUnit.EngUnit.Instance.GetSymbol("EngTimeSecMilli", false);


    public UcSHGtemdisViewModel()
    {
        // Key 0 means always on, and key n from 1 to 8 stands for n times ten seconds; for
        // example, 3 shows as "30 " followed by the seconds symbol.
        TimeoutList = new Dictionary<int, string>
        {
            {0, PanelComboBox.AlwaysOn},
            {1, "10 " + sec},
            {2, "20 " + sec},
            {3, "30 " + sec},
            {4, "40 " + sec},
            {5, "50 " + sec},
            {6, "60 " + sec},
            {7, "70 " + sec},
            {8, "80 " + sec}
        };
        // Keys are the int codes that Key1 to Key4 hold; the labels are fixed English text.
        KeyList = new Dictionary<int, string>
        {
            {0, "Select T1"},
            {1, "Select T2"},
            {2, "Select T3"},
            {3, "Select OFF"},
            {4, "Show outdoor temperature"},
            {5, "Push button signal"}
        };
    }

    protected override void OnLoad()
    {
        _opt = Option as ShgTemdis;
    }

    protected override void OnUndo()
    {
        if(_opt == null) return;

        // Reads the live Values; OnDefault below runs the same unpacking on Defaults.
        LoadOption(_opt.Byte0.Value,_opt.Byte1.Value,_opt.Timeout.Value,_opt.Proximity.Value,_opt.Key1.Value,_opt.Key2.Value,_opt.Key3.Value,_opt.Key4.Value);
    }

    protected override void OnDefault()
    {
        if(_opt == null) return;

        LoadOption(_opt.Byte0.Default,_opt.Byte1.Default,_opt.Timeout.Default,_opt.Proximity.Default,_opt.Key1.Default,_opt.Key2.Default,_opt.Key3.Default,_opt.Key4.Default);
    }

    protected override void OnCopyFrom(IGlobalEditorPanel gp)
    {
        // Ignores panels whose view model is null or of another type.
        if (gp.GetViewModel() is not UcSHGtemdisViewModel viewModel) return;

        // Copies view-model state only, not TimeoutList or KeyList, and works even when _opt is
        // null because the option is not read.
        BuzzerOnButton = viewModel.BuzzerOnButton;
        BuzzerOnSlider = viewModel.BuzzerOnSlider;
        Resolution = viewModel.Resolution;
        SliderCanChangeSet = viewModel.SliderCanChangeSet;
        XLedAsStatus = viewModel.XLedAsStatus;
        AutoOffDisp = viewModel.AutoOffDisp;
        AutoOffFXLed = viewModel.AutoOffFXLed;
        AutoOffLed = viewModel.AutoOffLed;
        AutoOffBacklight = viewModel.AutoOffBacklight;
        Backlight = viewModel.Backlight;
        Timeout = viewModel.Timeout;
        Proximity = viewModel.Proximity;
        Key1 = viewModel.Key1;
        Key2 = viewModel.Key2;
        Key3 = viewModel.Key3;
        Key4 = viewModel.Key4;
    }

    /// <summary>
    /// Both by0 and by1 are cast straight to their flag enums, so bits without a matching property
    /// are simply not read.
    /// </summary>
    private void LoadOption(int by0, int by1, int timeout, int proximity, int k1, int k2, int k3, int k4)
    {
        var b0 = (ShgTemdis.B0Enum)by0;
        var b1 = (ShgTemdis.B1Enum)by1;

        // BuzzerOnSlider is taken from Byte1 while BuzzerOnButton comes from Byte0, and OnSave
        // packs them back into the same bytes. Example: if by0 holds only the Resolution flag,
        // Resolution becomes true and the other three Byte0 bools become false.
        BuzzerOnButton = b0.HasFlag(ShgTemdis.B0Enum.BuzzerOnButton);
        BuzzerOnSlider = b1.HasFlag(ShgTemdis.B1Enum.BuzzerOnSlider);
        Resolution = b0.HasFlag(ShgTemdis.B0Enum.Resolution);
        SliderCanChangeSet = b0.HasFlag(ShgTemdis.B0Enum.SliderChangeSetting);
        XLedAsStatus = b0.HasFlag(ShgTemdis.B0Enum.Status);
        AutoOffDisp = b1.HasFlag(ShgTemdis.B1Enum.AutoOff_disp);
        AutoOffFXLed = b1.HasFlag(ShgTemdis.B1Enum.AutoOff_Fled);
        AutoOffLed = b1.HasFlag(ShgTemdis.B1Enum.AutoOff_Led);
        AutoOffBacklight = b1.HasFlag(ShgTemdis.B1Enum.AutoOff_Backlight);
        Backlight = b1.HasFlag(ShgTemdis.B1Enum.Backlight);
        // The integer settings pass through unchanged, with no range check against TimeoutList or
        // KeyList.
        Timeout = timeout;
        Proximity = proximity;
        Key1 = k1;
        Key2 = k2;
        Key3 = k3;
        Key4 = k4;
    }

    protected override void OnSave()
    {
        if(_opt == null) return;

        // Starting from None means that any Byte0 or Byte1 bit without a bool property here is
        // cleared when saving.
        var b0 = ShgTemdis.B0Enum.None;
        var b1 = ShgTemdis.B1Enum.None;

        // Each true bool ORs in its flag, and a false one ORs in None, which leaves the byte as it
        // is.
        b0 |= SliderCanChangeSet ? ShgTemdis.B0Enum.SliderChangeSetting : ShgTemdis.B0Enum.None;
        b0 |= Resolution ? ShgTemdis.B0Enum.Resolution : ShgTemdis.B0Enum.None;
        b0 |= XLedAsStatus ? ShgTemdis.B0Enum.Status : ShgTemdis.B0Enum.None;
        b0 |= BuzzerOnButton ? ShgTemdis.B0Enum.BuzzerOnButton : ShgTemdis.B0Enum.None;
        b1 |= BuzzerOnSlider ? ShgTemdis.B1Enum.BuzzerOnSlider : ShgTemdis.B1Enum.None;
        b1 |= AutoOffDisp ? ShgTemdis.B1Enum.AutoOff_disp : ShgTemdis.B1Enum.None;
        b1 |= AutoOffFXLed ? ShgTemdis.B1Enum.AutoOff_Fled : ShgTemdis.B1Enum.None;
        b1 |= AutoOffLed ? ShgTemdis.B1Enum.AutoOff_Led : ShgTemdis.B1Enum.None;
        b1 |= AutoOffBacklight ? ShgTemdis.B1Enum.AutoOff_Backlight : ShgTemdis.B1Enum.None;
        b1 |= Backlight ? ShgTemdis.B1Enum.Backlight : ShgTemdis.B1Enum.None;

        // The combined flags are stored as plain ints in the option's byte fields.
        _opt.Byte0.Value = (int)b0;
        _opt.Byte1.Value = (int)b1;

        _opt.Timeout.Value = Timeout;
        _opt.Proximity.Value = Proximity;
        _opt.Key1.Value = Key1;
        _opt.Key2.Value = Key2;
        _opt.Key3.Value = Key3;
        _opt.Key4.Value = Key4;
    }

    public IDictionary<int, string> TimeoutList
    {
        get;
        set
        {
            // Uses object.Equals, which for Dictionary instances is a reference test, so a new
            // dictionary always notifies.
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged(nameof(TimeoutList));
        }
    }
    public IDictionary<int, string> KeyList
    {
        get;
        set
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged(nameof(KeyList));
        }
    }
    public bool BuzzerOnButton
    {
        get;
        set
        {
            // Equal values return early so PropertyChanged fires only on real changes, including
            // those made by LoadOption.
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(BuzzerOnButton));
        }
    }
    public bool BuzzerOnSlider
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(BuzzerOnSlider));
        }
    }
    public bool Resolution
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Resolution));
        }
    }
    public bool SliderCanChangeSet
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(SliderCanChangeSet));
        }
    }
    public bool XLedAsStatus
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(XLedAsStatus));
        }
    }

    public bool AutoOffDisp
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(AutoOffDisp));
        }
    }
    public bool AutoOffFXLed
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(AutoOffFXLed));
        }
    }
    public bool AutoOffLed
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(AutoOffLed));
        }
    }
    public bool AutoOffBacklight
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(AutoOffBacklight));
        }
    }
    public bool Backlight
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Backlight));
        }
    }
    public int Timeout
    {
        get;
        set
        {
            // Holds a TimeoutList key, 0 to 8 in the list the constructor builds; the setter does
            // not check the range.
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Timeout));
        }
    }
    public int Proximity
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Proximity));
        }
    }
    /// <summary>
    /// KeyList offers codes 0 to 5 for this value; the setter does not check it.
    /// </summary>
    public int Key1
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Key1));
        }
    }
    public int Key2
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Key2));
        }
    }
    public int Key3
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Key3));
        }
    }
    public int Key4
    {
        get;
        set
        {
            if (field == value) return;
            field = value;
            OnPropertyChanged(nameof(Key4));
        }
    }
}
