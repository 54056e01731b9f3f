/*
 * Holds editable settings for a panel as bindable properties, each raising a change notification
 * when its value changes. Four overrides of base-class hooks move the data. OnReload pulls values
 * from a DataBacnet record into the properties, OnSave writes them back, OnChangeCheck compares
 * the two field by field, and OnCopyFrom clones another panel of this type. Each override ignores
 * input of any other type. EnableBbmd also drives BbmdVisibility, and DeviceName replaces null or
 * empty input with a localized default, so those two setters do more than store their value.
 */
using System;
using System.Windows;
using DevExpress.Xpf.LayoutControl;
using static FENTATIA.Localization.Keys.Settings;
using FENTATIA.ObjectModel.Settings.Data;
using static FENTATIA.ObjectModel.Settings.DataEnum;
using LayoutGroupView = DevExpress.Xpf.LayoutControl.LayoutGroupView;

namespace FENTATIA.UI.MultiProject.Panels.Bacnet;

public class PanelBacnetViewModel : PanelBaseViewModel
{
    #region Membri

    /// <summary>
    /// Starts as GroupBox until a binding or caller changes GroupViewMode.
    /// </summary>
    private LayoutGroupView _GroupViewMode = LayoutGroupView.GroupBox;

    /// <summary>
    /// Collapse flags for the two layout groups; the constructor sets the first to false and the
    /// second to true.
    /// </summary>
    private bool _IstanceIsCollapsed;
    private bool _BacnetIsCollapsed;

    /// <summary>
    /// Backing fields for the settings that OnReload, OnSave, OnCopyFrom and OnChangeCheck all move
    /// or compare; a new setting must be added to all four to keep them in sync.
    /// </summary>
    private bool _Enable;
    private int _Identifier;
    private string _DeviceName;
    private string _Password;
    private int _Port;
    private int _BinaryInput;
    private int _BinaryOutput;
    private int _AnalogInput;
    private int _AnalogOutput;
    private int _MultistateInput;
    private int _MultistateOutput;
    private int _BitStringInput;
    private int _AnalogueValue;

    /// <summary>
    /// Backing fields for the Bbmd group, also covered by all four overrides.
    /// </summary>
    private bool _EnableBbmd;
    private string _Bbmd1;
    private string _Bbmd2;
    private string _Bbmd3;
    private string _MaskBbmd1;
    private string _MaskBbmd2;
    private string _MaskBbmd3;
    /// <summary>
    /// Starts Collapsed to match _EnableBbmd starting false; the EnableBbmd setter keeps the two in
    /// step afterwards.
    /// </summary>
    private Visibility _BbmdVisibility = Visibility.Collapsed;

    #endregion

    #region Costruttori

    /// <summary>
    /// Passes type, number and parent view model to the base, then also stores vm in _vm, a field
    /// not declared in this class. Setting IstanceIsCollapsed to false matches its default, so no
    /// notification fires; BacnetIsCollapsed to true does notify.
    /// </summary>
    public PanelBacnetViewModel(DataType pType, int pNum, MultiProjectViewModel vm) : base(pType, pNum, vm)
    {
        _vm = vm;
        IstanceIsCollapsed = false;
        BacnetIsCollapsed = true;
    }

    #endregion

    #region Proprietà

    public bool IstanceIsCollapsed
    {
        get => _IstanceIsCollapsed;
        set
        {
            // The early return avoids raising PropertyChanged when the value is unchanged; most
            // setters in this class use the same guard.
            if (_IstanceIsCollapsed == value) return;
            _IstanceIsCollapsed = value;
            OnPropertyChanged(nameof(IstanceIsCollapsed));
        }
    }

    public bool BacnetIsCollapsed
    {
        get => _BacnetIsCollapsed;
        set
        {
            if (_BacnetIsCollapsed == value) return;
            _BacnetIsCollapsed = value;
            OnPropertyChanged(nameof(BacnetIsCollapsed));
        }
    }

    /// <summary>
    /// Bound layout mode for the groups; the overrides do not save, reload, copy or compare it.
    /// </summary>
    public LayoutGroupView GroupViewMode
    {
        get => _GroupViewMode;
        set
        {
            if (_GroupViewMode == value) return;
            _GroupViewMode = value;
            OnPropertyChanged(nameof(GroupViewMode));
        }
    }

    #endregion

    #region Metodi ereditati

    protected override void OnReload(BaseData baseData)
    {
        // The pattern match filters out records of other types and leaves every property
        // untouched.
        if (baseData is not DataBacnet data) return;

        // Assigning through the properties rather than the fields raises PropertyChanged for each
        // value that differs, so bound controls refresh.
        Enable = data.Enable;
        Identifier = data.Identifier;
        // A null or empty DeviceName in the record becomes the localized default name here.
        DeviceName = data.DeviceName;
        Password = data.Password;
        Port = data.Port;
        BinaryInput = data.BinaryInput;
        BinaryOutput = data.BinaryOutput;
        AnalogInput = data.AnalogInput;
        AnalogOutput = data.AnalogOutput;
        MultistateInput = data.MultistateInput;
        MultistateOutput = data.MultistateOutput;
        BitStringInput = data.BitStringInput;
        AnalogueValue = data.AnalogueValue;

        // The EnableBbmd setter also recomputes BbmdVisibility, so reloading shows or hides the
        // Bbmd fields.
        EnableBbmd = data.EnableBbmd;
        // The Bbmd strings are loaded whether or not EnableBbmd is set; only their visibility
        // depends on it.
        Bbmd1 = data.Bbmd1;
        Bbmd2 = data.Bbmd2;
        Bbmd3 = data.Bbmd3;
        MaskBbmd1 = data.MaskBbmd1;
        MaskBbmd2 = data.MaskBbmd2;
        MaskBbmd3 = data.MaskBbmd3;
    }

    protected override void OnCopyFrom(PanelBaseViewModel source)
    {
        // Copies only from another PanelBacnetViewModel; the collapse flags and GroupViewMode are
        // not copied, so each panel keeps its own layout state.
        if (source is not PanelBacnetViewModel src) return;

        Enable = src.Enable;
        Identifier = src.Identifier;
        DeviceName = src.DeviceName;
        Password = src.Password;
        Port = src.Port;
        BinaryInput = src.BinaryInput;
        BinaryOutput = src.BinaryOutput;
        AnalogInput = src.AnalogInput;
        AnalogOutput = src.AnalogOutput;
        MultistateInput = src.MultistateInput;
        MultistateOutput = src.MultistateOutput;
        BitStringInput = src.BitStringInput;
        AnalogueValue = src.AnalogueValue;

        EnableBbmd = src.EnableBbmd;
        Bbmd1 = src.Bbmd1;
        Bbmd2 = src.Bbmd2;
        Bbmd3 = src.Bbmd3;
        MaskBbmd1 = src.MaskBbmd1;
        MaskBbmd2 = src.MaskBbmd2;
        MaskBbmd3 = src.MaskBbmd3;
    }

    protected override bool OnChangeCheck(BaseData baseData)
    {
        // A record of another type reports no change.
        if (baseData is not DataBacnet data) return false;

        // Returns true as soon as any of the twenty fields differs from the record, with strings
        // compared by value and ordinally by the != operator. UI-only state such as the collapse
        // flags and BbmdVisibility is not part of the check.
        return Enable != data.Enable ||
               Identifier != data.Identifier ||
               DeviceName != data.DeviceName ||
               Password != data.Password ||
               Port != data.Port ||
               BinaryInput != data.BinaryInput ||
               BinaryOutput != data.BinaryOutput ||
               AnalogInput != data.AnalogInput ||
               AnalogOutput != data.AnalogOutput ||
               MultistateInput != data.MultistateInput ||
               MultistateOutput != data.MultistateOutput ||
               BitStringInput != data.BitStringInput ||
               AnalogueValue != data.AnalogueValue ||
               EnableBbmd != data.EnableBbmd ||
               Bbmd1 != data.Bbmd1 ||
               Bbmd2 != data.Bbmd2 ||
               Bbmd3 != data.Bbmd3 ||
               MaskBbmd1 != data.MaskBbmd1 ||
               MaskBbmd2 != data.MaskBbmd2 ||
               MaskBbmd3 != data.MaskBbmd3;
    }

    protected override void OnSave(BaseData baseData)
    {
        // Writes into the record in place; nothing is written when the record has another type.
        if (baseData is not DataBacnet data) return;

        data.Enable = Enable;
        data.Identifier = Identifier;
        data.DeviceName = DeviceName;
        data.Password = Password;
        data.Port = Port;
        data.BinaryInput = BinaryInput;
        data.BinaryOutput = BinaryOutput;
        data.AnalogInput = AnalogInput;
        data.AnalogOutput = AnalogOutput;
        data.MultistateInput = MultistateInput;
        data.MultistateOutput = MultistateOutput;
        data.BitStringInput = BitStringInput;
        data.AnalogueValue = AnalogueValue;
        data.EnableBbmd = EnableBbmd;
        data.Bbmd1 = Bbmd1;
        data.Bbmd2 = Bbmd2;
        // The Bbmd fields are written even when EnableBbmd is false, so the record keeps the
        // addresses of a disabled group.
        data.Bbmd3 = Bbmd3;
        data.MaskBbmd1 = MaskBbmd1;
        data.MaskBbmd2 = MaskBbmd2;
        data.MaskBbmd3 = MaskBbmd3;
    }

    #endregion

    #region Stato

    public bool Enable
    {
        get => _Enable;
        set
        {
            if (_Enable == value) return;
            _Enable = value;
            OnPropertyChanged(nameof(Enable));
        }
    }

    public int Identifier
    {
        get => _Identifier;
        set
        {
            if (_Identifier == value) return;
            _Identifier = value;
            OnPropertyChanged(nameof(Identifier));
        }
    }

    public string DeviceName
    {
        get => _DeviceName;
        set
        {
            // The guard compares the raw input, so setting an empty string while the field already
            // holds the default name still reassigns the default and raises PropertyChanged.
            if (_DeviceName != value)
            {
                // For example, setting null or an empty string stores DeviceDefaultName.Localize()
                // instead, so a cleared name reads back as the localized default.
                _DeviceName = string.IsNullOrEmpty(value) ? FENTATIA.Localization.Keys.Settings.Bacnet.DeviceDefaultName.Localize() : value;
                OnPropertyChanged(nameof(DeviceName));
            }
        }
    }

    public string Password
    {
        get => _Password;
        set
        {
            // The ordinal comparison treats null and empty as different values, so switching
            // between them still notifies.
            if (string.Equals(_Password, value, StringComparison.Ordinal)) return;
            _Password = value;
            OnPropertyChanged(nameof(Password));
        }
    }

    public int Port
    {
        get => _Port;
        set
        {
            if (_Port == value) return;
            _Port = value;
            OnPropertyChanged(nameof(Port));
        }
    }

    public int BinaryInput
    {
        get => _BinaryInput;
        set
        {
            if (_BinaryInput == value) return;
            _BinaryInput = value;
            OnPropertyChanged(nameof(BinaryInput));
        }
    }

    public int BinaryOutput
    {
        get => _BinaryOutput;
        set
        {
            if (_BinaryOutput == value) return;
            _BinaryOutput = value;
            OnPropertyChanged(nameof(BinaryOutput));
        }
    }

    public int AnalogInput
    {
        get => _AnalogInput;
        set
        {
            if (_AnalogInput == value) return;
            _AnalogInput = value;
            OnPropertyChanged(nameof(AnalogInput));
        }
    }

    public int AnalogOutput
    {
        get => _AnalogOutput;
        set
        {
            if (_AnalogOutput == value) return;
            _AnalogOutput = value;
            OnPropertyChanged(nameof(AnalogOutput));
        }
    }

    public int MultistateInput
    {
        get => _MultistateInput;
        set
        {
            if (_MultistateInput == value) return;
            _MultistateInput = value;
            OnPropertyChanged(nameof(MultistateInput));
        }
    }

    public int MultistateOutput
    {
        get => _MultistateOutput;
        set
        {
            if (_MultistateOutput == value) return;
            _MultistateOutput = value;
            OnPropertyChanged(nameof(MultistateOutput));
        }
    }

    public int BitStringInput
    {
        get => _BitStringInput;
        set
        {
            if (_BitStringInput == value) return;
            _BitStringInput = value;
            OnPropertyChanged(nameof(BitStringInput));
        }
    }

    public int AnalogueValue
    {
        get => _AnalogueValue;
        set
        {
            if (_AnalogueValue == value) return;
            _AnalogueValue = value;
            OnPropertyChanged(nameof(AnalogueValue));
        }
    }

    public bool EnableBbmd
    {
        get => _EnableBbmd;
        set
        {
            // The notification fires only on a real change.
            if (_EnableBbmd != value)
            {
                _EnableBbmd = value;
                OnPropertyChanged(nameof(EnableBbmd));
            }

            // Runs on every set, even with an unchanged value, so BbmdVisibility follows
            // EnableBbmd: true gives Visible and false gives Collapsed.
            BbmdVisibility = EnableBbmd ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Derived from EnableBbmd; its public setter lets other code change it until EnableBbmd is set
    /// again.
    /// </summary>
    public Visibility BbmdVisibility
    {
        get => _BbmdVisibility;
        set
        {
            if (_BbmdVisibility == value) return;
            _BbmdVisibility = value;
            OnPropertyChanged(nameof(BbmdVisibility));
        }
    }

    public string Bbmd1
    {
        get => _Bbmd1;
        set
        {
            // Uses the same ordinal guard as Password, so null and empty count as different
            // values.
            if (string.Equals(_Bbmd1, value, StringComparison.Ordinal)) return;
            _Bbmd1 = value;
            OnPropertyChanged(nameof(Bbmd1));
        }
    }

    public string Bbmd2
    {
        get => _Bbmd2;
        set
        {
            if (string.Equals(_Bbmd2, value, StringComparison.Ordinal)) return;
            _Bbmd2 = value;
            OnPropertyChanged(nameof(Bbmd2));
        }
    }

    public string Bbmd3
    {
        get => _Bbmd3;
        set
        {
            if (string.Equals(_Bbmd3, value, StringComparison.Ordinal)) return;
            _Bbmd3 = value;
            OnPropertyChanged(nameof(Bbmd3));
        }
    }

    public string MaskBbmd1
    {
        get => _MaskBbmd1;
        set
        {
            // The three mask strings are stored as given, with no format check here.
            if (string.Equals(_MaskBbmd1, value, StringComparison.Ordinal)) return;
            _MaskBbmd1 = value;
            OnPropertyChanged(nameof(MaskBbmd1));
        }
    }

    public string MaskBbmd2
    {
        get => _MaskBbmd2;
        set
        {
            if (string.Equals(_MaskBbmd2, value, StringComparison.Ordinal)) return;
            _MaskBbmd2 = value;
            OnPropertyChanged(nameof(MaskBbmd2));
        }
    }

    public string MaskBbmd3
    {
        get => _MaskBbmd3;
        set
        {
            if (string.Equals(_MaskBbmd3, value, StringComparison.Ordinal)) return;
            _MaskBbmd3 = value;
            OnPropertyChanged(nameof(MaskBbmd3));
        }
    }

    #endregion
}
