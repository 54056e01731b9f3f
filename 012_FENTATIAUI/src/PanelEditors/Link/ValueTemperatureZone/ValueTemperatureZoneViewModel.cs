/*
 * Edits a temperature-zone value link. The link either converts the analog value to digital, using
 * high and low thresholds with rising and falling action panels, or links it to one of the zone's
 * set points. AnalogMode chooses between the two: 0 shows the digital part and any positive value
 * shows the set-point part. The set-point choices are rebuilt in OnRefresh from the configuration
 * flags of the function's dynamic settings, and a change to AnalogMode calls Refresh. Load,
 * default, copy and save follow the other link editors, and the action panels are created only in
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.PanelEditors.Link.ValueTemperatureZone;

public class ValueTemperatureZoneViewModel : LinkPanelBaseViewModel
{
    private IDictionary<int, string> _analogModeList; //類比轉換模式下拉 
    private int _analogMode; //類比轉換模式選中值
    private string _textAnalogMode; //類比轉換模式text顯示
    private IDictionary<int, string> _spSelectedList; //選用設定點list
    private int _spSelected; //選中選用設定點
    private string _textSpSelectedMode; //選用設定點text顯示
    private double _high; //high表示開[安全讀,0,1range]
    private double _low; //low表示關[安全讀,0,1range]
    private ActionPanelViewModel _actionRising; //Rising處理結果
    private ActionPanelViewModel _actionFalling; //Falling處理結果
    /// <summary>
    /// Both start collapsed until OnRefresh sets them from AnalogMode.
    /// </summary>
    private Visibility _digitalVisibility = Visibility.Collapsed; //設定點顯示顯示
    private Visibility _analogVisibility = Visibility.Collapsed; //類比轉換顯示
 

    public ValueTemperatureZoneViewModel(BaseLink link, FENTATIA.Model.Core.Functions.FnBase fun)
        : base(link, fun)
    {
        // Key 0 is the digital mode and key 1 the set-point mode, which matches the AnalogMode
        // tests in OnRefresh.
        AnalogModeList = new Dictionary<int, string>(); //類比轉換模式下拉  
        AnalogModeList.Add(0, "Convert to digital mode");
        AnalogModeList.Add(1, "Link to set point");
        // Starts empty and is filled in OnRefresh from the zone's configuration flags.
        SpSelectedList = new Dictionary<int, string>(); //設定點下拉 

        TextAnalogMode = "Selected analog mode";
        TextSpSelectedMode = "Linked set point";

        // The lists and labels are set before the type check, so they exist even when the link is
        // of another type.
        if (_LinkBase is not LinkValueTemperatureZone l)
            return;

        // A nonzero AnalogMode differs from the field's initial 0, so this line calls Refresh
        // before SpSelected, the thresholds and the action panels are assigned.
        AnalogMode = l.AnalogMode;
        SpSelected = l.SpSelected;
        High = l.High;
        Low = l.Low;
        ActionRising = LinkEditorHelper.LoadCommand(_fun, l.Rising);
        ActionFalling = LinkEditorHelper.LoadCommand(_fun, l.Falling);
    }

    protected override void OnReload()
    {
        if (_LinkBase is not LinkValueTemperatureZone m)
            return;

        AnalogMode = m.AnalogMode;
        SpSelected = m.SpSelected;
        High = m.High;
        Low = m.Low;

        ActionRising?.Reload();
        ActionFalling?.Reload();
    }

    protected override void OnDefault()
    {
        // Uses the function's temperature-specific default link; if it is missing or of another
        // type, nothing changes.
        if (_fun.GeDefaultLinkCommandValueTemperatureValue() is not LinkValueTemperatureZone m)
            return;

        AnalogMode = m.AnalogMode;
        SpSelected = m.SpSelected;
        High = m.High;
        Low = m.Low;
        ActionRising?.PasteCommand(m.Rising);
        ActionFalling?.PasteCommand(m.Falling);
    }


    /// <summary>
    /// Rebuilds the set-point list from the zone's ConfigFlags, keeps SpSelected inside that list
    /// and switches which part of the panel is visible. If the dynamic settings are missing or do
    /// not belong to a temperature zone, all of this is skipped, and the action panels are not
    /// refreshed either.
    /// </summary>
    protected override void OnRefresh()
    {
        //選用設定點flag值
        if (_fun.GetDynamicSettings() is not DynamicSettingsTemperatureZone d)
            return;

        TemperatureZoneEnum.ConfigFlagsBit flag = (TemperatureZoneEnum.ConfigFlagsBit)d.ConfigFlags;
        IDictionary<int, string> dicSp = new Dictionary<int, string>();
        // A shared zone offers only Set 1 to 3 under keys 1 to 3. Otherwise heating sets use keys
        // 1 to 3 and cooling sets use keys 4 to 6, so a stored SpSelected tells heating and
        // cooling apart. Example: a non-shared zone where GetIsHeating and GetIsCooling both hold,
        // with Bit16Set1 and Bit256CoolSet1 set, gives {1: Heating Set 1, 4: Cooling Set1}.
        if (TemperatureZoneEnum.GetIsShared(d.ConfigFlags))
        {
            if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit16Set1))
                dicSp.Add(1, "Set 1");
            if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit32Set2))
                dicSp.Add(2, "Set 2");
            if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit64Set3))
                dicSp.Add(3, "Set 3");
        }
        else
        {
            if (TemperatureZoneEnum.GetIsHeating(d.ConfigFlags))
            {

                if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit16Set1))
                    dicSp.Add(1, "Heating Set 1");
                if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit32Set2))
                    dicSp.Add(2, "Heating Set 2");
                if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit64Set3))
                    dicSp.Add(3, "Heating Set 3");
            }

            if (TemperatureZoneEnum.GetIsCooling(d.ConfigFlags))
            {
                if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit256CoolSet1))
                    dicSp.Add(4, "Cooling Set1");
                if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit512CoolSet2))
                    dicSp.Add(5, "Cooling Set2");
                if (flag.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.Bit1024CoolSet3))
                    dicSp.Add(6, "Cooling Set3");
            }
        }

        // A new dictionary is assigned on each call, so the setter's reference comparison raises a
        // change even when the entries are the same.
        SpSelectedList = dicSp; //選用設定點下拉

        // A set point that is not offered falls back to the first key in the list. Example:
        // SpSelected 5 with the list {1, 2} becomes 1. On an empty list, FirstOrDefault yields key
        // 0.
        if (!SpSelectedList.ContainsKey(SpSelected))
            SpSelected = SpSelectedList.FirstOrDefault().Key;

        // Mode 0 shows the digital part and positive modes show the set-point part; a negative
        // mode would hide both.
        DigitalVisibility = AnalogMode == 0 ? Visibility.Visible : Visibility.Collapsed;
        AnalogVisibility = AnalogMode > 0 ? Visibility.Visible : Visibility.Collapsed;


        ActionRising?.Refresh();
        ActionFalling?.Refresh();
    }

    protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
    {
        if (vb is not ValueTemperatureZoneViewModel m)
            return;


        // AnalogMode is copied first, so if it changes, its Refresh runs against this editor's old
        // SpSelected before the source's value replaces it.
        AnalogMode = m.AnalogMode;
        SpSelected = m.SpSelected;
        High = m.High;
        Low = m.Low;
        ActionRising?.CopyFrom(m.ActionRising);
        ActionFalling?.CopyFrom(m.ActionFalling);
    }

    protected override void OnSave()
    {
        if (_LinkBase is not LinkValueTemperatureZone l)
            return;

        // Mode, set point and thresholds are all saved whatever the mode, so switching modes does
        // not lose the inactive settings.
        l.AnalogMode = AnalogMode;
        l.SpSelected = SpSelected;
        l.High = this.High;
        l.Low = this.Low;
        l.Rising = this.ActionRising?.SaveAndGetCommand();
        l.Falling = this.ActionFalling?.SaveAndGetCommand();
    }

    public IDictionary<int, string> AnalogModeList
    {
        get { return _analogModeList; }
        set
        {
            if (Equals(_analogModeList, value))
                return;
            _analogModeList = value;
            OnPropertyChanged(nameof(AnalogModeList));
        }
    }


    public int AnalogMode
    {
        get { return _analogMode; }
        set
        {
            // Refresh runs only on a real change, so assigning the same mode again does not
            // rebuild the list or the visibility.
            if (_analogMode != value)
            {
                _analogMode = value;
                OnPropertyChanged(nameof(AnalogMode));
                //此處需做下拉轉換
                Refresh();
            }
        }
    }

    public string TextAnalogMode
    {
        get { return _textAnalogMode; }
        set
        {
            if (string.Equals(_textAnalogMode, value, StringComparison.Ordinal))
                return;
            _textAnalogMode = value;
            OnPropertyChanged(nameof(TextAnalogMode));
        }
    }

    public IDictionary<int, string> SpSelectedList
    {
        get { return _spSelectedList; }
        set
        {
            if (Equals(_spSelectedList, value))
                return;
            _spSelectedList = value;
            OnPropertyChanged(nameof(SpSelectedList));
        }
    }

    /// <summary>
    /// The setter does no range check; SpSelected is kept inside SpSelectedList only by OnRefresh.
    /// </summary>
    public int SpSelected
    {
        get { return _spSelected; }
        set
        {
            if (_spSelected == value)
                return;
            _spSelected = value;
            OnPropertyChanged(nameof(SpSelected));
        }
    }

    public string TextSpSelectedMode
    {
        get { return _textSpSelectedMode; }
        set
        {
            if (string.Equals(_textSpSelectedMode, value, StringComparison.Ordinal))
                return;
            _textSpSelectedMode = value;
            OnPropertyChanged(nameof(TextSpSelectedMode));
        }
    }

    public double High
    {
        get { return _high; }
        set
        {
            if (_high == value)
                return;
            _high = value;
            OnPropertyChanged(nameof(High));
        }
    }

    public double Low
    {
        get { return _low; }
        set
        {
            if (_low == value)
                return;
            _low = value;
            OnPropertyChanged(nameof(Low));
        }
    }

    public ActionPanelViewModel ActionRising
    {
        get { return _actionRising; }
        set
        {
            if (Equals(_actionRising, value))
                return;
            _actionRising = value;
            OnPropertyChanged(nameof(ActionRising));
        }
    }

    public ActionPanelViewModel ActionFalling
    {
        get { return _actionFalling; }
        set
        {
            if (Equals(_actionFalling, value))
                return;
            _actionFalling = value;
            OnPropertyChanged(nameof(ActionFalling));
        }
    }

    public Visibility DigitalVisibility
    {
        get { return _digitalVisibility; }
        set
        {
            if (_digitalVisibility == value)
                return;
            _digitalVisibility = value;
            OnPropertyChanged(nameof(DigitalVisibility));
        }
    }

    public Visibility AnalogVisibility
    {
        get { return _analogVisibility; }
        set
        {
            if (_analogVisibility == value)
                return;
            _analogVisibility = value;
            OnPropertyChanged(nameof(AnalogVisibility));
        }
    }
}
