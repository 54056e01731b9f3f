/*
 * Backs an editor panel that shows a TemdisLs2 option as drop-down selections and a checkbox, and
 * packs those selections back into the option's raw bytes. Each selection is an Int32 key into one
 * of the localized dictionaries built in the constructor, and each setter raises a change
 * notification only when the value differs. OnLoad must run first to capture the option. OnUndo
 * and OnDefault then call LoadOption, which unpacks nibbles and flag bits into selections, while
 * OnSave maps them back into Byte0 to Byte4 and the two timeouts. The BackLight selection decides
 * whether the color and timeout selectors are visible.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.Temdis;
using static FENTATIA.ObjectModel.OptionModels.Modules.Temdis.TemdisLs2;
using Temdis1 = FENTATIA.Localization.Keys.Module.Properties.Global.Temdis1;
using Intensity = FENTATIA.Localization.Keys.Module.Properties.Global.Intensity;

namespace FENTATIA.UI.PanelEditors.Global.Module.Temdis;

/// <summary>
/// Most selectors pair a list property with a value property: the list supplies key/text pairs and
/// the value holds the chosen key, which LoadOption and OnSave translate to and from bits of the
/// option.
/// </summary>
public class UcTemdisLs2ViewModel : GlobalPanelBaseSinViewModel
{
    /// <summary>
    /// Captured in OnLoad. It stays null when the panel's Option is not a TemdisLs2, and then undo,
    /// default and save all return without doing anything.
    /// </summary>
    private TemdisLs2? _opt;

    private IDictionary<Int32, String>? __HomeList;

    public IDictionary<Int32, String>? HomeList
    {
        get { return __HomeList; }
        set
        {
            // Dictionary does not override Equals, so for the dictionaries built in the
            // constructor this is a reference check: assigning the same instance raises nothing,
            // while a new instance with equal entries still notifies.
            if (Object.Equals(__HomeList, value))
            {
                return;
            }

            __HomeList = value;
            OnPropertyChanged(nameof(HomeList));
        }
    }

    private Int32 __Home;

    public Int32 Home
    {
        get { return __Home; }
        set
        {
            // Same-value writes return early, so LoadOption, which assigns every property,
            // notifies only for properties whose value really changes.
            if (__Home == value)
            {
                return;
            }

            __Home = value;
            OnPropertyChanged(nameof(Home));
        }
    }

    private IDictionary<Int32, String>? __ResolutionList;

    public IDictionary<Int32, String>? ResolutionList
    {
        get { return __ResolutionList; }
        set
        {
            if (Object.Equals(__ResolutionList, value))
            {
                return;
            }

            __ResolutionList = value;
            OnPropertyChanged(nameof(ResolutionList));
        }
    }

    private Int32 __Resolution;

    public Int32 Resolution
    {
        get { return __Resolution; }
        set
        {
            if (__Resolution == value)
            {
                return;
            }

            __Resolution = value;
            OnPropertyChanged(nameof(Resolution));
        }
    }

    private IDictionary<Int32, String>? __HomeTimeoutList;

    public IDictionary<Int32, String>? HomeTimeoutList
    {
        get { return __HomeTimeoutList; }
        set
        {
            if (Object.Equals(__HomeTimeoutList, value))
            {
                return;
            }

            __HomeTimeoutList = value;
            OnPropertyChanged(nameof(HomeTimeoutList));
        }
    }

    /// <summary>
    /// Stored unchanged into TimeoutHome on save; LoadOption accepts only keys 0 to 2.
    /// </summary>
    private Int32 __HomeTimeout;

    public Int32 HomeTimeout
    {
        get { return __HomeTimeout; }
        set
        {
            if (__HomeTimeout == value)
            {
                return;
            }

            __HomeTimeout = value;
            OnPropertyChanged(nameof(HomeTimeout));
        }
    }

    private IDictionary<Int32, String>? __BrightnessList;

    public IDictionary<Int32, String>? BrightnessList
    {
        get { return __BrightnessList; }
        set
        {
            if (Object.Equals(__BrightnessList, value))
            {
                return;
            }

            __BrightnessList = value;
            OnPropertyChanged(nameof(BrightnessList));
        }
    }

    private Int32 __Brightness;

    public Int32 Brightness
    {
        get { return __Brightness; }
        set
        {
            if (__Brightness == value)
            {
                return;
            }

            __Brightness = value;
            OnPropertyChanged(nameof(Brightness));
        }
    }

    private IDictionary<Int32, String>? __BackLightList;

    public IDictionary<Int32, String>? BackLightList
    {
        get { return __BackLightList; }
        set
        {
            if (Object.Equals(__BackLightList, value))
            {
                return;
            }

            __BackLightList = value;
            OnPropertyChanged(nameof(BackLightList));
        }
    }

    private Int32 __BackLight;

    public Int32 BackLight
    {
        get { return __BackLight; }
        set
        {
            // Unlike the other setters, a real change here also calls the base UpdateVisibility,
            // because BackLight decides whether the color and timeout selectors are shown. An
            // unchanged value triggers neither the notification nor the visibility update.
            if (__BackLight != value)
            {
                __BackLight = value;

                OnPropertyChanged(nameof(BackLight));
                UpdateVisibility();
            }
        }
    }

    private IDictionary<Int32, String>? __BackLightColorList;

    public IDictionary<Int32, String>? BackLightColorList
    {
        get { return __BackLightColorList; }
        set
        {
            if (Object.Equals(__BackLightColorList, value))
            {
                return;
            }

            __BackLightColorList = value;
            OnPropertyChanged(nameof(BackLightColorList));
        }
    }

    private Int32 __BackLightColor;

    public Int32 BackLightColor
    {
        get { return __BackLightColor; }
        set
        {
            if (__BackLightColor == value)
            {
                return;
            }

            __BackLightColor = value;
            OnPropertyChanged(nameof(BackLightColor));
        }
    }

    /// <summary>
    /// Derived from BackLight rather than stored in the option: Collapsed when BackLight is 0 and
    /// Visible otherwise.
    /// </summary>
    private Visibility __BackLightColorVisibility;

    public Visibility BackLightColorVisibility
    {
        get { return __BackLightColorVisibility; }
        set
        {
            if (__BackLightColorVisibility == value)
            {
                return;
            }

            __BackLightColorVisibility = value;
            OnPropertyChanged(nameof(BackLightColorVisibility));
        }
    }

    private IDictionary<Int32, String>? __BackLightTimeoutList;

    public IDictionary<Int32, String>? BackLightTimeoutList
    {
        get { return __BackLightTimeoutList; }
        set
        {
            if (Object.Equals(__BackLightTimeoutList, value))
            {
                return;
            }

            __BackLightTimeoutList = value;
            OnPropertyChanged(nameof(BackLightTimeoutList));
        }
    }

    /// <summary>
    /// Stored unchanged into TimeoutBackLight on save; LoadOption accepts only keys 0 to 5.
    /// </summary>
    private Int32 __BackLightTimeout;

    public Int32 BackLightTimeout
    {
        get { return __BackLightTimeout; }
        set
        {
            if (__BackLightTimeout == value)
            {
                return;
            }

            __BackLightTimeout = value;
            OnPropertyChanged(nameof(BackLightTimeout));
        }
    }

    /// <summary>
    /// Visible only when BackLight is 2. Every other backlight selection, including 3, collapses
    /// the timeout selector.
    /// </summary>
    private Visibility __BackLightTimeoutVisibility;

    public Visibility BackLightTimeoutVisibility
    {
        get { return __BackLightTimeoutVisibility; }
        set
        {
            if (__BackLightTimeoutVisibility == value)
            {
                return;
            }

            __BackLightTimeoutVisibility = value;
            OnPropertyChanged(nameof(BackLightTimeoutVisibility));
        }
    }

    private Boolean __HideIcons;

    public Boolean HideIcons
    {
        get { return __HideIcons; }
        set
        {
            if (__HideIcons == value)
            {
                return;
            }

            __HideIcons = value;
            OnPropertyChanged(nameof(HideIcons));
        }
    }

    /// <summary>
    /// The other two visibility fields start at the enum default, Visible, until a visibility
    /// update runs; this one starts Collapsed.
    /// </summary>
    private Visibility __HideIconsVisiblity = Visibility.Collapsed;

    public Visibility HideIconsVisiblity
    {
        get { return __HideIconsVisiblity; }
        set
        {
            if (__HideIconsVisiblity == value)
            {
                return;
            }

            __HideIconsVisiblity = value;
            OnPropertyChanged(nameof(HideIconsVisiblity));
        }
    }

    /// <summary>
    /// One list serves both P1 and P2, and its five keys match the five PxEnum cases handled in
    /// LoadOption and OnSave.
    /// </summary>
    private IDictionary<Int32, String>? __PxList;

    public IDictionary<Int32, String>? PxList
    {
        get { return __PxList; }
        set
        {
            if (Object.Equals(__PxList, value))
            {
                return;
            }

            __PxList = value;
            OnPropertyChanged(nameof(PxList));
        }
    }

    /// <summary>
    /// P1 comes from the low nibble of Byte0 and P2 from the high nibble.
    /// </summary>
    private Int32 __P1;

    public Int32 P1
    {
        get { return __P1; }
        set
        {
            if (__P1 == value)
            {
                return;
            }

            __P1 = value;
            OnPropertyChanged(nameof(P1));
        }
    }

    private Int32 __P2;

    public Int32 P2
    {
        get { return __P2; }
        set
        {
            if (__P2 == value)
            {
                return;
            }

            __P2 = value;
            OnPropertyChanged(nameof(P2));
        }
    }

    /// <summary>
    /// Shared by the four LED mode selectors. Key 0 means the LedOn flag is set in that LED's
    /// nibble, and key 1 means it is clear.
    /// </summary>
    private IDictionary<Int32, String>? __LxModeList;

    public IDictionary<Int32, String>? LxModeList
    {
        get { return __LxModeList; }
        set
        {
            if (Object.Equals(__LxModeList, value))
            {
                return;
            }

            __LxModeList = value;
            OnPropertyChanged(nameof(LxModeList));
        }
    }

    /// <summary>
    /// The LA, LB, L1 and L2 selectors map, in that order, to the low and high nibbles of Byte1 and
    /// then to those of Byte2.
    /// </summary>
    private Int32 __LAMode;

    public Int32 LAMode
    {
        get { return __LAMode; }
        set
        {
            if (__LAMode == value)
            {
                return;
            }

            __LAMode = value;
            OnPropertyChanged(nameof(LAMode));
        }
    }

    private Int32 __LBMode;

    public Int32 LBMode
    {
        get { return __LBMode; }
        set
        {
            if (__LBMode == value)
            {
                return;
            }

            __LBMode = value;
            OnPropertyChanged(nameof(LBMode));
        }
    }

    private Int32 __L1Mode;

    public Int32 L1Mode
    {
        get { return __L1Mode; }
        set
        {
            if (__L1Mode == value)
            {
                return;
            }

            __L1Mode = value;
            OnPropertyChanged(nameof(L1Mode));
        }
    }

    private Int32 __L2Mode;

    public Int32 L2Mode
    {
        get { return __L2Mode; }
        set
        {
            if (__L2Mode == value)
            {
                return;
            }

            __L2Mode = value;
            OnPropertyChanged(nameof(L2Mode));
        }
    }

    /// <summary>
    /// Shared by the four LED color selectors. As with mode, key 0 stands for the Color flag being
    /// set.
    /// </summary>
    private IDictionary<Int32, String>? __LxColorList;

    public IDictionary<Int32, String>? LxColorList
    {
        get { return __LxColorList; }
        set
        {
            if (Object.Equals(__LxColorList, value))
            {
                return;
            }

            __LxColorList = value;
            OnPropertyChanged(nameof(LxColorList));
        }
    }

    private Int32 __LAColor;

    public Int32 LAColor
    {
        get { return __LAColor; }
        set
        {
            if (__LAColor == value)
            {
                return;
            }

            __LAColor = value;
            OnPropertyChanged(nameof(LAColor));
        }
    }

    private Int32 __LBColor;

    public Int32 LBColor
    {
        get { return __LBColor; }
        set
        {
            if (__LBColor == value)
            {
                return;
            }

            __LBColor = value;
            OnPropertyChanged(nameof(LBColor));
        }
    }

    private Int32 __L1Color;

    public Int32 L1Color
    {
        get { return __L1Color; }
        set
        {
            if (__L1Color == value)
            {
                return;
            }

            __L1Color = value;
            OnPropertyChanged(nameof(L1Color));
        }
    }

    private Int32 __L2Color;

    public Int32 L2Color
    {
        get { return __L2Color; }
        set
        {
            if (__L2Color == value)
            {
                return;
            }

            __L2Color = value;
            OnPropertyChanged(nameof(L2Color));
        }
    }

    /// <summary>
    /// Shared by the four guide-light selectors, where key 1 stands for the GuideLight flag being
    /// set.
    /// </summary>
    private IDictionary<Int32, String>? __LxGuideLightList;

    public IDictionary<Int32, String>? LxGuideLightList
    {
        get { return __LxGuideLightList; }
        set
        {
            if (Object.Equals(__LxGuideLightList, value))
            {
                return;
            }

            __LxGuideLightList = value;
            OnPropertyChanged(nameof(LxGuideLightList));
        }
    }

    private Int32 __LAGuideLight;

    public Int32 LAGuideLight
    {
        get { return __LAGuideLight; }
        set
        {
            if (__LAGuideLight == value)
            {
                return;
            }

            __LAGuideLight = value;
            OnPropertyChanged(nameof(LAGuideLight));
        }
    }

    private Int32 __LBGuideLight;

    public Int32 LBGuideLight
    {
        get { return __LBGuideLight; }
        set
        {
            if (__LBGuideLight == value)
            {
                return;
            }

            __LBGuideLight = value;
            OnPropertyChanged(nameof(LBGuideLight));
        }
    }

    private Int32 __L1GuideLight;

    public Int32 L1GuideLight
    {
        get { return __L1GuideLight; }
        set
        {
            if (__L1GuideLight == value)
            {
                return;
            }

            __L1GuideLight = value;
            OnPropertyChanged(nameof(L1GuideLight));
        }
    }

    private Int32 __L2GuideLight;

    public Int32 L2GuideLight
    {
        get { return __L2GuideLight; }
        set
        {
            if (__L2GuideLight == value)
            {
                return;
            }

            __L2GuideLight = value;
            OnPropertyChanged(nameof(L2GuideLight));
        }
    }

    /// <summary>
    /// Each list's keys run from 0 upward without gaps, and these keys are exactly the selection
    /// values that the load and save mappings expect. Adding an entry means extending both mappings
    /// and, for the timeouts, the range check in LoadOption.
    /// </summary>
    public UcTemdisLs2ViewModel()
    {
        HomeList = new Dictionary<Int32, string>();
        HomeList.Add(0, Temdis1.Home.S0.Localize());
        HomeList.Add(1, Temdis1.Home.S1.Localize());

        ResolutionList = new Dictionary<Int32, string>();
        ResolutionList.Add(0, Temdis1.Resolution.S0.Localize());
        ResolutionList.Add(1, Temdis1.Resolution.S1.Localize());

        HomeTimeoutList = new Dictionary<Int32, string>();
        HomeTimeoutList.Add(0, Temdis1.HomeTimeout.S0.Localize());
        HomeTimeoutList.Add(1, Temdis1.HomeTimeout.S1.Localize());
        HomeTimeoutList.Add(2, Temdis1.HomeTimeout.S2.Localize());

        BrightnessList = new Dictionary<Int32, string>();
        // Brightness labels come from the shared Intensity keys rather than from the Temdis1 set.
        BrightnessList.Add(0, Intensity.S0.Localize(null));
        BrightnessList.Add(1, Intensity.S1.Localize(null));
        BrightnessList.Add(2, Intensity.S2.Localize(null));

        BackLightList = new Dictionary<Int32, string>();
        BackLightList.Add(0, Temdis1.BackLightMode.S0.Localize());
        BackLightList.Add(1, Temdis1.BackLightMode.S1.Localize());
        BackLightList.Add(2, Temdis1.BackLightMode.S2.Localize());
        BackLightList.Add(3, Temdis1.BackLightMode.S3.Localize());

        BackLightColorList = new Dictionary<Int32, string>();
        BackLightColorList.Add(0, Temdis1.BackLightColor.S0.Localize());
        BackLightColorList.Add(1, Temdis1.BackLightColor.S1.Localize());

        BackLightTimeoutList = new Dictionary<Int32, string>();
        BackLightTimeoutList.Add(0, Temdis1.BackLightTimeout.S0.Localize());
        BackLightTimeoutList.Add(1, Temdis1.BackLightTimeout.S1.Localize());
        BackLightTimeoutList.Add(2, Temdis1.BackLightTimeout.S2.Localize());
        BackLightTimeoutList.Add(3, Temdis1.BackLightTimeout.S3.Localize());
        BackLightTimeoutList.Add(4, Temdis1.BackLightTimeout.S4.Localize());
        BackLightTimeoutList.Add(5, Temdis1.BackLightTimeout.S5.Localize());

        PxList = new Dictionary<Int32, string>();
        PxList.Add(0, Temdis1.ButtonMode.S0.Localize());
        PxList.Add(1, Temdis1.ButtonMode.S1.Localize());
        PxList.Add(2, Temdis1.ButtonMode.S2.Localize());
        PxList.Add(3, Temdis1.ButtonMode.S3.Localize());
        PxList.Add(4, Temdis1.ButtonMode.S4.Localize());

        LxModeList = new Dictionary<Int32, string>();
        LxModeList.Add(0, Temdis1.LedMode.S0.Localize());
        LxModeList.Add(1, Temdis1.LedMode.S1.Localize());

        LxColorList = new Dictionary<Int32, string>();
        LxColorList.Add(0, Temdis1.LedColor.S0.Localize());
        LxColorList.Add(1, Temdis1.LedColor.S1.Localize());

        LxGuideLightList = new Dictionary<Int32, string>();
        LxGuideLightList.Add(0, Temdis1.LedGuideLight.S0.Localize());
        LxGuideLightList.Add(1, Temdis1.LedGuideLight.S1.Localize());
    }

    /// <summary>
    /// Must run before undo, default or save, since those read _opt. The as-cast yields null
    /// instead of throwing when the option has another type.
    /// </summary>
    protected override void OnLoad()
    {
        _opt = Option as TemdisLs2;
    }

    protected override void OnUndo()
    {
        if (_opt == null)
        {
            return;
        }

        // Reloads the selections from the option's current values, which discards any unsaved
        // edits in the panel.
        LoadOption(_opt.Byte0.Value, _opt.Byte1.Value, _opt.Byte2.Value, _opt.Byte3.Value, _opt.Byte4.Value, _opt.TimeoutBackLight.Value, _opt.TimeoutHome.Value, _opt.HideIcons.Value);
    }

    protected override void OnDefault()
    {
        if (_opt == null)
        {
            return;
        }

        // Takes the Default of each byte and of both timeouts, while HideIcons is passed its
        // Value.
        LoadOption(_opt.Byte0.Default, _opt.Byte1.Default, _opt.Byte2.Default, _opt.Byte3.Default, _opt.Byte4.Default, _opt.TimeoutBackLight.Default, _opt.TimeoutHome.Default, _opt.HideIcons.Value);
    }

    protected override void OnCopyFrom(IGlobalEditorPanel gp)
    {
        // Copying works only between panels of this same view model type; any other panel is
        // ignored.
        if (gp.GetViewModel() is not UcTemdisLs2ViewModel vm)
        {
            return;
        }

        // Copies selections rather than raw bytes, so the source panel's unsaved edits carry over
        // as they stand.
        P1 = vm.P1;
        P2 = vm.P2;

        LAMode = vm.LAMode;
        LBMode = vm.LBMode;
        L1Mode = vm.L1Mode;
        L2Mode = vm.L2Mode;

        LAColor = vm.LAColor;
        LBColor = vm.LBColor;
        L1Color = vm.L1Color;
        L2Color = vm.L2Color;

        LAGuideLight = vm.LAGuideLight;
        LBGuideLight = vm.LBGuideLight;
        L1GuideLight = vm.L1GuideLight;
        L2GuideLight = vm.L2GuideLight;

        Home = vm.Home;
        Resolution = vm.Resolution;

        // The BackLight setter can already trigger a visibility update, but only when the value
        // changes.
        BackLight = vm.BackLight;
        BackLightColor = vm.BackLightColor;
        Brightness = vm.Brightness;
        BackLightTimeout = vm.BackLightTimeout;
        HomeTimeout = vm.HomeTimeout;

        HideIcons = vm.HideIcons;

        // Recomputes both visibilities directly with the same rule as OnUpdateVisibility, so they
        // agree with the copied BackLight even when its setter made no change.
        BackLightColorVisibility = BackLight == 0 ? Visibility.Collapsed : Visibility.Visible;
        BackLightTimeoutVisibility = BackLight == 2 ? Visibility.Visible : Visibility.Collapsed;
    }

    /// <summary>
    /// Unpacks the raw option values into the selection properties, the inverse of OnSave. Every
    /// property is assigned on each call, so the panel fully reflects the values passed in.
    /// </summary>
    private void LoadOption(Int32 byte0, Int32 byte1, Int32 byte2, Int32 byte3, Int32 byte4, Int32 backLightTimeout, Int32 homeTimeout, Boolean hideIcons)
    {
        // Byte0 holds two four-bit fields. For 0x31 (49), px1 gets 0x1 from the low nibble, and
        // px2 gets 0x3 from the high nibble after a right shift by 4.
        var px1 = (PxEnum)(byte0 & 0x0f);
        var px2 = (PxEnum)((byte0 >> 4) & 0x0f);

        // Byte1 and Byte2 each hold two LED nibbles of flags. Masking with 0x0f keeps each
        // nibble's flags apart from its neighbour's.
        var lx1 = (LxEnum)(byte1 & 0x0f);
        var lx2 = (LxEnum)((byte1 >> 4) & 0x0f);
        var lx3 = (LxEnum)(byte2 & 0x0f);
        var lx4 = (LxEnum)((byte2 >> 4) & 0x0f);

        // Byte3 and Byte4 are taken whole as flag sets, without masking.
        var b3 = (B3Enum)byte3;
        var b4 = (B4Enum)byte4;

        // Preset to 0, so a nibble that matches none of the cases below still lands on the first
        // list entry.
        P1 = 0;
        switch (px1)
        {
            case PxEnum.Meas: P1 = 0; break;
            case PxEnum.Hold: P1 = 1; break;
            case PxEnum.Phase: P1 = 2; break;
            case PxEnum.Contrast: P1 = 3; break;
            case PxEnum.SpeedContr: P1 = 4; break;
        }

        P2 = 0;
        switch (px2)
        {
            case PxEnum.Meas: P2 = 0; break;
            case PxEnum.Hold: P2 = 1; break;
            case PxEnum.Phase: P2 = 2; break;
            case PxEnum.Contrast: P2 = 3; break;
            case PxEnum.SpeedContr: P2 = 4; break;
        }

        // A set flag gives selection 0 and a clear flag gives 1; OnSave reverses this by setting
        // the flag only for 0.
        LAMode = lx1.HasFlag(LxEnum.LedOn) ? 0 : 1;
        LBMode = lx2.HasFlag(LxEnum.LedOn) ? 0 : 1;
        L1Mode = lx3.HasFlag(LxEnum.LedOn) ? 0 : 1;
        L2Mode = lx4.HasFlag(LxEnum.LedOn) ? 0 : 1;

        LAColor = lx1.HasFlag(LxEnum.Color) ? 0 : 1;
        LBColor = lx2.HasFlag(LxEnum.Color) ? 0 : 1;
        L1Color = lx3.HasFlag(LxEnum.Color) ? 0 : 1;
        L2Color = lx4.HasFlag(LxEnum.Color) ? 0 : 1;

        // A set GuideLight flag reads back as 1 here, matching OnSave, which sets the flag for
        // selection 1.
        LAGuideLight = lx1.HasFlag(LxEnum.GuideLight) ? 1 : 0;
        LBGuideLight = lx2.HasFlag(LxEnum.GuideLight) ? 1 : 0;
        L1GuideLight = lx3.HasFlag(LxEnum.GuideLight) ? 1 : 0;
        L2GuideLight = lx4.HasFlag(LxEnum.GuideLight) ? 1 : 0;

        // Home and Resolution each read one flag of Byte3, giving 1 when it is set.
        Home = b3.HasFlag(B3Enum.Home) ? 1 : 0;
        Resolution = b3.HasFlag(B3Enum.Resolution) ? 1 : 0;

        // Two flags encode four backlight selections: FlashOff and StaticOn together give 3,
        // FlashOff alone 2, StaticOn alone 1, and neither 0. For example, a Byte4 with only
        // FlashOff set yields 2, which makes the timeout selector visible.
        BackLight = 0;
        if (b4.HasFlag(B4Enum.FlashOff))
        {
            if (b4.HasFlag(B4Enum.StaticOn))
            {
                BackLight = 3;
            }
            else
            {
                BackLight = 2;
            }
        }
        else if (b4.HasFlag(B4Enum.StaticOn))
        {
            BackLight = 1;
        }
        else
        {
            BackLight = 0;
        }

        // Blue set gives key 1, and clear gives key 0.
        BackLightColor = b4.HasFlag(B4Enum.Blue) ? 1 : 0;

        // Extra counts only together with Brightness: both flags give 2, Brightness alone gives 1,
        // and Extra alone leaves 0.
        Brightness = 0;
        if (b4.HasFlag(B4Enum.Brightness))
        {
            if (b4.HasFlag(B4Enum.Extra))
            {
                Brightness = 2;
            }
            else
            {
                Brightness = 1;
            }
        }

        // Out-of-range timeouts fall back to 0, so the value always matches a list key. A
        // backlight timeout of 7 or -1 becomes 0 while 5 stays 5; the home timeout accepts only 0
        // to 2.
        BackLightTimeout = (backLightTimeout >= 0 && backLightTimeout <= 5) ? backLightTimeout : 0;
        HomeTimeout = (homeTimeout >= 0 && homeTimeout <= 2) ? homeTimeout : 0;

        HideIcons = hideIcons;
    }

    /// <summary>
    /// Packs the selections into the option. Each local starts at 0, so any selection that matches
    /// no case leaves its flags clear.
    /// </summary>
    protected override void OnSave()
    {
        if (_opt == null)
        {
            return;
        }

        PxEnum px1 = 0;
        PxEnum px2 = 0;
        LxEnum lx1 = 0;
        LxEnum lx2 = 0;
        LxEnum lx3 = 0;
        LxEnum lx4 = 0;
        B3Enum b3 = 0;
        B4Enum b4 = 0;

        // Home and Resolution each set one B3Enum flag for key 1 and nothing for any other key.
        switch (Home)
        {
            case 1: b3 |= B3Enum.Home; break;
            default: break;
        }

        switch (Resolution)
        {
            case 1: b3 |= B3Enum.Resolution; break;
            default: break;
        }

        // Mirrors the backlight decoding in LoadOption: 3 sets both FlashOff and StaticOn, and 0
        // or an unknown value sets neither.
        switch (BackLight)
        {
            case 1: b4 |= B4Enum.StaticOn; break;
            case 2: b4 |= B4Enum.FlashOff; break;
            case 3: b4 |= B4Enum.FlashOff; b4 |= B4Enum.StaticOn; break;
            default: break;
        }

        switch (BackLightColor)
        {
            case 1: b4 |= B4Enum.Blue; break;
            default: break;
        }

        // Key 2 sets Extra only alongside Brightness, which is the pairing LoadOption requires to
        // read 2 back.
        switch (Brightness)
        {
            case 1: b4 |= B4Enum.Brightness; break;
            case 2: b4 |= B4Enum.Brightness; b4 |= B4Enum.Extra; break;
            default: break;
        }

        // A P1 outside 0 to 4 leaves px1 at 0.
        switch (P1)
        {
            case 0: px1 = PxEnum.Meas; break;
            case 1: px1 = PxEnum.Hold; break;
            case 2: px1 = PxEnum.Phase; break;
            case 3: px1 = PxEnum.Contrast; break;
            case 4: px1 = PxEnum.SpeedContr; break;
        }

        switch (P2)
        {
            case 0: px2 = PxEnum.Meas; break;
            case 1: px2 = PxEnum.Hold; break;
            case 2: px2 = PxEnum.Phase; break;
            case 3: px2 = PxEnum.Contrast; break;
            case 4: px2 = PxEnum.SpeedContr; break;
        }

        // The LA flags accumulate in lx1, LB in lx2, L1 in lx3 and L2 in lx4, and each goes into
        // its own nibble below.
        switch (LAMode)
        {
            case 0: lx1 |= LxEnum.LedOn; break;
            case 1: break;
        }

        switch (LAColor)
        {
            case 0: lx1 |= LxEnum.Color; break;
            case 1: break;
        }

        // The guide light sets its flag when the selection is 1. LoadOption maps the flag back to
        // 1, so this polarity is the reverse of the one used for mode and color.
        switch (LAGuideLight)
        {
            case 1: lx1 |= LxEnum.GuideLight; break;
            default: break;
        }

        switch (LBMode)
        {
            case 0: lx2 |= LxEnum.LedOn; break;
            case 1: break;
        }

        switch (LBColor)
        {
            case 0: lx2 |= LxEnum.Color; break;
            case 1: break;
        }

        switch (LBGuideLight)
        {
            case 1: lx2 |= LxEnum.GuideLight; break;
            default: break;
        }

        switch (L1Mode)
        {
            case 0: lx3 |= LxEnum.LedOn; break;
            case 1: break;
        }

        switch (L1Color)
        {
            case 0: lx3 |= LxEnum.Color; break;
            case 1: break;
        }

        switch (L1GuideLight)
        {
            case 1: lx3 |= LxEnum.GuideLight; break;
            default: break;
        }

        switch (L2Mode)
        {
            case 0: lx4 |= LxEnum.LedOn; break;
            case 1: break;
        }

        switch (L2Color)
        {
            case 0: lx4 |= LxEnum.Color; break;
            case 1: break;
        }

        switch (L2GuideLight)
        {
            case 1: lx4 |= LxEnum.GuideLight; break;
            default: break;
        }

        // Each pair is recombined with the second value shifted left by 4. If px2 and px1 hold 3
        // and 1, the byte is 48 + 1 = 49, the 0x31 that LoadOption splits apart again.
        _opt.Byte0.Value = ((Int32)px2 << 4) + (Int32)px1;
        _opt.Byte1.Value = ((Int32)lx2 << 4) + (Int32)lx1;
        _opt.Byte2.Value = ((Int32)lx4 << 4) + (Int32)lx3;
        _opt.Byte3.Value = (Int32)b3;
        _opt.Byte4.Value = (Int32)b4;

        // Timeouts are stored as the selection keys themselves, without translation.
        _opt.TimeoutBackLight.Value = BackLightTimeout;
        _opt.TimeoutHome.Value = HomeTimeout;

        _opt.HideIcons.Value = HideIcons;
    }

    /// <summary>
    /// Recomputes both visibility properties from BackLight alone; their setters skip the
    /// notification when the visibility is already correct.
    /// </summary>
    protected override void OnUpdateVisibility()
    {
        BackLightColorVisibility = BackLight == 0 ? Visibility.Collapsed : Visibility.Visible;
        BackLightTimeoutVisibility = BackLight == 2 ? Visibility.Visible : Visibility.Collapsed;
    }
}
