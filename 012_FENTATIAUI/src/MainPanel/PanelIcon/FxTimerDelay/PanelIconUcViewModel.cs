/*
 * Exposes a timer-delay function's status flags as five icon items for binding. The constructor
 * resolves the element to a FnTimerDelay model and builds one IconItem per flag, each with its
 * image path and that flag's string from TimerDelayEnum. OnReload later reads the model's current
 * flags and sets each item's Bit from its own flag. The icon objects are created once, and only
 * their Bit values change on reload.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxTimerDelay;

public class PanelIconUcViewModel : PanelIconBaseViewModel
{
    private FnTimerDelay? _FxModel;

    #region ...Property
    private IconItem onOff;
    private IconItem delayOn;
    private IconItem delayOff;
    private IconItem pauseDelOff;
    private IconItem pauseDelOn;

    #endregion

    public PanelIconUcViewModel(IElement iEle) : base(iEle)
    {
        // The two 'as' casts yield null instead of throwing when the element is not a function or
        // is not a FnTimerDelay. That leaves the model null.
        _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnTimerDelay;


        // Unlike the other four items, this one also gets a second image and a localized tooltip
        // besides its flag string.
        OnOff = new IconItem(
            @"MainPanel/Functions/Status/Generali/OnRun.svg",
            @"MainPanel/Functions/Status/Generali/OffStop.svg",
            TimerDelayEnum.GetFlagString(TimerDelayEnum.FlagEnum.OnRun),
            Keys.Function.Timers.Live.IconTooltip.Icon_Off.Localize()
        );

        DelayOn = new IconItem(
            @"MainPanel/Functions/Status/Timers/DelayOn.svg", 
            TimerDelayEnum.GetFlagString(TimerDelayEnum.FlagEnum.DelayOn));

        DelayOff = new IconItem(
            @"MainPanel/Functions/Status/Timers/DelayOff.svg",
            TimerDelayEnum.GetFlagString(TimerDelayEnum.FlagEnum.DelayOff));

        PauseDelOff = new IconItem(
            @"MainPanel/Functions/Status/Timers/Pause.svg",
            TimerDelayEnum.GetFlagString(TimerDelayEnum.FlagEnum.PauseDel_PC1_Off));

        PauseDelOn = new IconItem(
            @"MainPanel/Functions/Status/Timers/Pause.svg",
            TimerDelayEnum.GetFlagString(TimerDelayEnum.FlagEnum.PauseDel_PC2_On));
    }
    protected override void OnReload()
    {
        // Without a model, reload does nothing, so every icon keeps the state it had when
        // constructed.
        if (_FxModel == null)
            return;

        // Each flag is tested separately with HasFlag, so several icons can be active together.
        // For example, a value holding OnRun and DelayOn sets both of those Bits and clears the
        // other three.
        var _Flags = ((TimerDelayEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue);

        OnOff.Bit = _Flags.HasFlag(TimerDelayEnum.FlagEnum.OnRun);
        DelayOn.Bit = _Flags.HasFlag(TimerDelayEnum.FlagEnum.DelayOn);
        DelayOff.Bit = _Flags.HasFlag(TimerDelayEnum.FlagEnum.DelayOff);
        PauseDelOff.Bit = _Flags.HasFlag(TimerDelayEnum.FlagEnum.PauseDel_PC1_Off);
        PauseDelOn.Bit = _Flags.HasFlag(TimerDelayEnum.FlagEnum.PauseDel_PC2_On);
    }

    #region ...Property
    public IconItem OnOff
    {
        get => onOff; set
        {
            // Skips the notification when the same item is assigned again, so bindings refresh
            // only on a real change.
            if (Equals(onOff, value))
                return;
            onOff = value;
            OnPropertyChanged(nameof(OnOff));
        }
    }
    public IconItem DelayOn
    {
        get => delayOn; set
        {
            if (Equals(delayOn, value))
                return;
            delayOn = value;
            OnPropertyChanged(nameof(DelayOn));
        }
    }
    public IconItem DelayOff
    {
        get => delayOff; set
        {
            if (Equals(delayOff, value))
                return;
            delayOff = value;
            OnPropertyChanged(nameof(DelayOff));
        }
    }
    public IconItem PauseDelOff
    {
        get => pauseDelOff; set
        {
            if (Equals(pauseDelOff, value))
                return;
            pauseDelOff = value;
            OnPropertyChanged(nameof(PauseDelOff));
        }
    }
    public IconItem PauseDelOn
    {
        get => pauseDelOn; set
        {
            if (Equals(pauseDelOn, value))
                return;
            pauseDelOn = value;
            OnPropertyChanged(nameof(PauseDelOn));
        }
    }
    #endregion

}
