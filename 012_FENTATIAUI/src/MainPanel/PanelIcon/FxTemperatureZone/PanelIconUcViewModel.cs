/*
 * Turns the live state of one temperature-zone function into on/off values for a fixed set of
 * panel icons. The icons fall into a heating group, a cooling group and two automation-disable
 * icons. The constructor resolves the element into the temperature-zone model and creates each
 * IconItem once, pairing an SVG path with a localization key. OnReload, an override of the base
 * view model's hook, reads the configuration word, the heating and cooling control-status flag
 * words, the fan-coil values and the general status flags, and writes a boolean into each icon's
 * Bit. The properties swap whole IconItem instances and raise PropertyChanged, while the reload
 * path changes Bit on the existing instances.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.FxTemperatureZone;

/// <summary>
/// Holds one IconItem per displayable state, and the view reaches the items through the public
/// properties. OnReload sets an item's Bit to true when its state applies.
/// </summary>
public class PanelIconUcViewModel : PanelIconBaseViewModel
{
    /// <summary>
    /// Typed view of the constructor's element. It is null when the second cast rejects the
    /// helper's result, and OnReload does nothing while it is null, so every Bit keeps its initial
    /// value.
    /// </summary>
    private FENTATIA.Model.Core.Functions.v2.FnTemperatureZone? _FxModel;

    /// <summary>
    /// Heating-side backing fields. Each is assigned in the constructor through its property, and
    /// afterwards OnReload changes only its Bit.
    /// </summary>
    private IconItem _heatStatusOn;

    private IconItem _heatStatusOff;

    private IconItem _heatS1;

    private IconItem _heatS2;

    private IconItem _heatS3;

    private IconItem _heatS1Off;

    private IconItem _heatS2Off;

    private IconItem _heatS3Off;

    private IconItem _heatSM;

    private IconItem _heatSafeOn;

    private IconItem _heatSafeOff;

    private IconItem _heatAntifreezeOn;

    private IconItem _heatForceOff;

    private IconItem _heatForceOn;

    private IconItem _heatAuxOff;

    private IconItem _heatAuxOn;

    private IconItem _heatSystemOff;

    private IconItem _heatFanCoilAuto;

    private IconItem _heatFanCoilOff;

    private IconItem _heatFanCoilSpeed1;

    private IconItem _heatFanCoilSpeed2;

    private IconItem _heatFanCoilSpeed3;

    /// <summary>
    /// Cooling-side counterparts of the heating fields, with no antifreeze entry. OnReload fills
    /// them from the cooling control status instead of the heating one.
    /// </summary>
    private IconItem _coolStatusOn;

    private IconItem _coolStatusOff;

    private IconItem _coolS1;

    private IconItem _coolS2;

    private IconItem _coolS3;

    private IconItem _coolS1Off;

    private IconItem _coolS2Off;

    private IconItem _coolS3Off;

    private IconItem _coolSafeOn;

    private IconItem _coolSafeOff;

    private IconItem _coolSM;

    private IconItem _coolForceOff;

    private IconItem _coolForceOn;

    private IconItem _coolAuxOff;

    private IconItem _coolAuxOn;

    private IconItem _coolSystemOff;

    private IconItem _coolFanCoilAuto;

    private IconItem _coolFanCoilOff;

    private IconItem _coolFanCoilSpeed1;

    private IconItem _coolFanCoilSpeed2;

    private IconItem _coolFanCoilSpeed3;

    /// <summary>
    /// Zone-wide icons fed from the general Status flags rather than from either control status.
    /// They are updated on every reload with a model, whether heating, cooling, both or neither is
    /// configured.
    /// </summary>
    private IconItem _disable;

    private IconItem _disableTimer;

    /// <summary>
    /// Every icon property follows one pattern. The static Equals treats two nulls as equal and
    /// otherwise defers to the item's own Equals, and a match returns before PropertyChanged is
    /// raised, so reassigning the same item sends no notification.
    /// </summary>
    public IconItem HeatStatusOn
    {
        get { return _heatStatusOn; }
        set
        {
            if (Equals(_heatStatusOn, value))
                return;
            _heatStatusOn = value;
            // The literal passed to OnPropertyChanged must match the property name exactly for
            // bindings to refresh. Renaming a property means editing this string by hand in each
            // setter.
            OnPropertyChanged("HeatStatusOn");
        }
    }

    public IconItem HeatStatusOff
    {
        get { return _heatStatusOff; }
        set
        {
            if (Equals(_heatStatusOff, value))
                return;
            _heatStatusOff = value;
            OnPropertyChanged("HeatStatusOff");
        }
    }

    public IconItem HeatS1
    {
        get { return _heatS1; }
        set
        {
            if (Equals(_heatS1, value))
                return;
            _heatS1 = value;
            OnPropertyChanged("HeatS1");
        }
    }

    public IconItem HeatS2
    {
        get { return _heatS2; }
        set
        {
            if (Equals(_heatS2, value))
                return;
            _heatS2 = value;
            OnPropertyChanged("HeatS2");
        }
    }

    public IconItem HeatS3
    {
        get { return _heatS3; }
        set
        {
            if (Equals(_heatS3, value))
                return;
            _heatS3 = value;
            OnPropertyChanged("HeatS3");
        }
    }

    public IconItem HeatS1Off
    {
        get { return _heatS1Off; }
        set
        {
            if (Equals(_heatS1Off, value))
                return;
            _heatS1Off = value;
            OnPropertyChanged("HeatS1Off");
        }
    }

    public IconItem HeatS2Off
    {
        get { return _heatS2Off; }
        set
        {
            if (Equals(_heatS2Off, value))
                return;
            _heatS2Off = value;
            OnPropertyChanged("HeatS2Off");
        }
    }

    public IconItem HeatS3Off
    {
        get { return _heatS3Off; }
        set
        {
            if (Equals(_heatS3Off, value))
                return;
            _heatS3Off = value;
            OnPropertyChanged("HeatS3Off");
        }
    }

    public IconItem HeatSM
    {
        get { return _heatSM; }
        set
        {
            if (Equals(_heatSM, value))
                return;
            _heatSM = value;
            OnPropertyChanged("HeatSM");
        }
    }

    public IconItem HeatSafeOn
    {
        get { return _heatSafeOn; }
        set
        {
            if (Equals(_heatSafeOn, value))
                return;
            _heatSafeOn = value;
            OnPropertyChanged("HeatSafeOn");
        }
    }

    public IconItem HeatSafeOff
    {
        get { return _heatSafeOff; }
        set
        {
            if (Equals(_heatSafeOff, value))
                return;
            _heatSafeOff = value;
            OnPropertyChanged("HeatSafeOff");
        }
    }

    public IconItem HeatAntifreezeOn
    {
        get { return _heatAntifreezeOn; }
        set
        {
            if (Equals(_heatAntifreezeOn, value))
                return;
            _heatAntifreezeOn = value;
            OnPropertyChanged("HeatAntifreezeOn");
        }
    }

    public IconItem HeatForceOff
    {
        get { return _heatForceOff; }
        set
        {
            if (Equals(_heatForceOff, value))
                return;
            _heatForceOff = value;
            OnPropertyChanged("HeatForceOff");
        }
    }

    public IconItem HeatForceOn
    {
        get { return _heatForceOn; }
        set
        {
            if (Equals(_heatForceOn, value))
                return;
            _heatForceOn = value;
            OnPropertyChanged("HeatForceOn");
        }
    }

    public IconItem HeatAuxOff
    {
        get { return _heatAuxOff; }
        set
        {
            if (Equals(_heatAuxOff, value))
                return;
            _heatAuxOff = value;
            OnPropertyChanged("HeatAuxOff");
        }
    }

    public IconItem HeatAuxOn
    {
        get { return _heatAuxOn; }
        set
        {
            if (Equals(_heatAuxOn, value))
                return;
            _heatAuxOn = value;
            OnPropertyChanged("HeatAuxOn");
        }
    }

    public IconItem HeatSystemOff
    {
        get { return _heatSystemOff; }
        set
        {
            if (Equals(_heatSystemOff, value))
                return;
            _heatSystemOff = value;
            OnPropertyChanged("HeatSystemOff");
        }
    }

    public IconItem HeatFanCoilAuto
    {
        get { return _heatFanCoilAuto; }
        set
        {
            if (Equals(_heatFanCoilAuto, value))
                return;
            _heatFanCoilAuto = value;
            OnPropertyChanged("HeatFanCoilAuto");
        }
    }

    public IconItem HeatFanCoilOff
    {
        get { return _heatFanCoilOff; }
        set
        {
            if (Equals(_heatFanCoilOff, value))
                return;
            _heatFanCoilOff = value;
            OnPropertyChanged("HeatFanCoilOff");
        }
    }

    public IconItem HeatFanCoilSpeed1
    {
        get { return _heatFanCoilSpeed1; }
        set
        {
            if (Equals(_heatFanCoilSpeed1, value))
                return;
            _heatFanCoilSpeed1 = value;
            OnPropertyChanged("HeatFanCoilSpeed1");
        }
    }

    public IconItem HeatFanCoilSpeed2
    {
        get { return _heatFanCoilSpeed2; }
        set
        {
            if (Equals(_heatFanCoilSpeed2, value))
                return;
            _heatFanCoilSpeed2 = value;
            OnPropertyChanged("HeatFanCoilSpeed2");
        }
    }

    public IconItem HeatFanCoilSpeed3
    {
        get { return _heatFanCoilSpeed3; }
        set
        {
            if (Equals(_heatFanCoilSpeed3, value))
                return;
            _heatFanCoilSpeed3 = value;
            OnPropertyChanged("HeatFanCoilSpeed3");
        }
    }

    /// <summary>
    /// Cooling properties repeat the heating pattern one for one, with their own literal names.
    /// </summary>
    public IconItem CoolStatusOn
    {
        get { return _coolStatusOn; }
        set
        {
            if (Equals(_coolStatusOn, value))
                return;
            _coolStatusOn = value;
            OnPropertyChanged("CoolStatusOn");
        }
    }

    public IconItem CoolStatusOff
    {
        get { return _coolStatusOff; }
        set
        {
            if (Equals(_coolStatusOff, value))
                return;
            _coolStatusOff = value;
            OnPropertyChanged("CoolStatusOff");
        }
    }

    public IconItem CoolS1
    {
        get { return _coolS1; }
        set
        {
            if (Equals(_coolS1, value))
                return;
            _coolS1 = value;
            OnPropertyChanged("CoolS1");
        }
    }

    public IconItem CoolS2
    {
        get { return _coolS2; }
        set
        {
            if (Equals(_coolS2, value))
                return;
            _coolS2 = value;
            OnPropertyChanged("CoolS2");
        }
    }

    public IconItem CoolS3
    {
        get { return _coolS3; }
        set
        {
            if (Equals(_coolS3, value))
                return;
            _coolS3 = value;
            OnPropertyChanged("CoolS3");
        }
    }

    public IconItem CoolS1Off
    {
        get { return _coolS1Off; }
        set
        {
            if (Equals(_coolS1Off, value))
                return;
            _coolS1Off = value;
            OnPropertyChanged("CoolS1Off");
        }
    }

    public IconItem CoolS2Off
    {
        get { return _coolS2Off; }
        set
        {
            if (Equals(_coolS2Off, value))
                return;
            _coolS2Off = value;
            OnPropertyChanged("CoolS2Off");
        }
    }

    public IconItem CoolS3Off
    {
        get { return _coolS3Off; }
        set
        {
            if (Equals(_coolS3Off, value))
                return;
            _coolS3Off = value;
            OnPropertyChanged("CoolS3Off");
        }
    }

    public IconItem CoolSafeOn
    {
        get { return _coolSafeOn; }
        set
        {
            if (Equals(_coolSafeOn, value))
                return;
            _coolSafeOn = value;
            OnPropertyChanged("CoolSafeOn");
        }
    }

    public IconItem CoolSafeOff
    {
        get { return _coolSafeOff; }
        set
        {
            if (Equals(_coolSafeOff, value))
                return;
            _coolSafeOff = value;
            OnPropertyChanged("CoolSafeOff");
        }
    }

    public IconItem CoolSM
    {
        get { return _coolSM; }
        set
        {
            if (Equals(_coolSM, value))
                return;
            _coolSM = value;
            OnPropertyChanged("CoolSM");
        }
    }

    public IconItem CoolForceOff
    {
        get { return _coolForceOff; }
        set
        {
            if (Equals(_coolForceOff, value))
                return;
            _coolForceOff = value;
            OnPropertyChanged("CoolForceOff");
        }
    }

    public IconItem CoolForceOn
    {
        get { return _coolForceOn; }
        set
        {
            if (Equals(_coolForceOn, value))
                return;
            _coolForceOn = value;
            OnPropertyChanged("CoolForceOn");
        }
    }

    public IconItem CoolAuxOff
    {
        get { return _coolAuxOff; }
        set
        {
            if (Equals(_coolAuxOff, value))
                return;
            _coolAuxOff = value;
            OnPropertyChanged("CoolAuxOff");
        }
    }

    public IconItem CoolAuxOn
    {
        get { return _coolAuxOn; }
        set
        {
            if (Equals(_coolAuxOn, value))
                return;
            _coolAuxOn = value;
            OnPropertyChanged("CoolAuxOn");
        }
    }

    public IconItem CoolSystemOff
    {
        get { return _coolSystemOff; }
        set
        {
            if (Equals(_coolSystemOff, value))
                return;
            _coolSystemOff = value;
            OnPropertyChanged("CoolSystemOff");
        }
    }

    public IconItem CoolFanCoilAuto
    {
        get { return _coolFanCoilAuto; }
        set
        {
            if (Equals(_coolFanCoilAuto, value))
                return;
            _coolFanCoilAuto = value;
            OnPropertyChanged("CoolFanCoilAuto");
        }
    }

    public IconItem CoolFanCoilOff
    {
        get { return _coolFanCoilOff; }
        set
        {
            if (Equals(_coolFanCoilOff, value))
                return;
            _coolFanCoilOff = value;
            OnPropertyChanged("CoolFanCoilOff");
        }
    }

    public IconItem CoolFanCoilSpeed1
    {
        get { return _coolFanCoilSpeed1; }
        set
        {
            if (Equals(_coolFanCoilSpeed1, value))
                return;
            _coolFanCoilSpeed1 = value;
            OnPropertyChanged("CoolFanCoilSpeed1");
        }
    }

    public IconItem CoolFanCoilSpeed2
    {
        get { return _coolFanCoilSpeed2; }
        set
        {
            if (Equals(_coolFanCoilSpeed2, value))
                return;
            _coolFanCoilSpeed2 = value;
            OnPropertyChanged("CoolFanCoilSpeed2");
        }
    }

    public IconItem CoolFanCoilSpeed3
    {
        get { return _coolFanCoilSpeed3; }
        set
        {
            if (Equals(_coolFanCoilSpeed3, value))
                return;
            _coolFanCoilSpeed3 = value;
            OnPropertyChanged("CoolFanCoilSpeed3");
        }
    }

    /// <summary>
    /// Lit when the status flags carry IsDisableAutomation.
    /// </summary>
    public IconItem Disable
    {
        get { return _disable; }
        set
        {
            if (Equals(_disable, value))
                return;
            _disable = value;
            OnPropertyChanged("Disable");
        }
    }

    /// <summary>
    /// Lit when the status flags carry IsDisableAutomationTimeRunning. It is tested separately from
    /// Disable, so the two can be lit together.
    /// </summary>
    public IconItem DisableTimer
    {
        get { return _disableTimer; }
        set
        {
            if (Equals(_disableTimer, value))
                return;
            _disableTimer = value;
            OnPropertyChanged("DisableTimer");
        }
    }

    /// <summary>
    /// Runs the base constructor with the element first, then resolves the model and builds the
    /// icons through the property setters. Each field starts null and static Equals returns false
    /// against a new item, so every assignment here raises PropertyChanged.
    /// </summary>
    public PanelIconUcViewModel(FENTATIA.Model.Core.IElement iEle)
        : base(iEle)
    {
        // The first cast hands the helper null when the element is not an IFunction. The second
        // cast turns any result that is not a v2 FnTemperatureZone into null instead of throwing,
        // which turns OnReload into a no-op.
        _FxModel = FENTATIA.Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as FENTATIA.Model.Core.Functions.IFunction) as FENTATIA.Model.Core.Functions.v2.FnTemperatureZone;
        // Each IconItem pairs an asset path under MainPanel/Functions/Status with a localization
        // key. OnReload reaches the items only through the properties, so the order of these
        // assignments does not matter to it.
        HeatStatusOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.StatusOn);
        HeatStatusOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.StatusOff);
        HeatS1Off = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatS1Off.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.S1Off);
        HeatS2Off = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatS2Off.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.S2Off);
        HeatS3Off = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatS3Off.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.S3Off);
        HeatS1 = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatS1.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.S1);
        HeatS2 = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatS2.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.S2);
        HeatS3 = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatS3.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.S3);
        HeatSM = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatSM.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.SM);
        // The heating and cooling safe-mode icons share SafeMode.svg and SafeModeOn.svg, and only
        // their localization keys tell the two groups apart. The unsuffixed file backs the SafeOff
        // icon.
        HeatSafeOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/SafeMode.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.SafeOff);
        HeatSafeOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/SafeModeOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.SafeOn);
        HeatAntifreezeOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/AntifreezeOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.AntifreezeOn);
        // The force pair uses HeatingForce.svg for ForceOff and HeatingForceOn.svg for ForceOn.
        HeatForceOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingForce.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.ForceOff);
        HeatForceOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingForceOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.ForceOn);
        HeatAuxOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingAuxOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.AuxOff);
        HeatAuxOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingAuxOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.AuxOn);
        HeatSystemOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingSystemOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.SystemOff);
        HeatFanCoilAuto = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingFanCoilAuto.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.FanCoilAuto);
        HeatFanCoilOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingFanCoilOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.FanCoilOff);
        HeatFanCoilSpeed1 = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingFanCoilSpeed1.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.FanCoilSpeed1);
        HeatFanCoilSpeed2 = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingFanCoilSpeed2.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.FanCoilSpeed2);
        HeatFanCoilSpeed3 = new IconItem("MainPanel/Functions/Status/TemperatureZone/HeatingFanCoilSpeed3.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Heat.FanCoilSpeed3);
        // Cooling icons mirror the heating list one for one, except that there is no cooling
        // antifreeze icon.
        CoolStatusOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.StatusOn);
        CoolStatusOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.StatusOff);
        CoolS1Off = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolS1Off.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.S1Off);
        CoolS2Off = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolS2Off.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.S2Off);
        CoolS3Off = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolS3Off.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.S3Off);
        CoolS1 = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolS1.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.S1);
        CoolS2 = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolS2.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.S2);
        CoolS3 = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolS3.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.S3);
        CoolSM = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolSM.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.SM);
        // Same image files as the heating safe-mode pair, so replacing either file changes both
        // groups.
        CoolSafeOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/SafeMode.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.SafeOff);
        CoolSafeOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/SafeModeOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.SafeOn);
        CoolForceOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingForce.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.ForceOff);
        CoolForceOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingForceOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.ForceOn);
        CoolAuxOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingAuxOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.AuxOff);
        CoolAuxOn = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingAuxOn.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.AuxOn);
        CoolSystemOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingSystemOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.SystemOff);
        CoolFanCoilAuto = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingFanCoilAuto.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.FanCoilAuto);
        CoolFanCoilOff = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingFanCoilOff.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.FanCoilOff);
        CoolFanCoilSpeed1 = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingFanCoilSpeed1.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.FanCoilSpeed1);
        CoolFanCoilSpeed2 = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingFanCoilSpeed2.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.FanCoilSpeed2);
        CoolFanCoilSpeed3 = new IconItem("MainPanel/Functions/Status/TemperatureZone/CoolingFanCoilSpeed3.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Cool.FanCoilSpeed3);
        // The two automation-disable icons take assets from the Generali and AstronomicalClock
        // folders. Their text keys still come from the temperature-zone set.
        Disable = new IconItem("MainPanel/Functions/Status/Generali/DisableAutomation3.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.Disable);
        DisableTimer = new IconItem("MainPanel/Functions/Status/AstronomicalClock/DisableTimerRunning.svg", FENTATIA.Localization.Keys.Function.TemperatureZone.LiveIcon.TimerDisable);
    }

    /// <summary>
    /// Recomputes icon Bits from the model's current values in three passes: heating, cooling, then
    /// zone status. The configuration word gates heating and cooling separately, so a zone set up
    /// for both fills both groups and one set up for neither clears both. Each pass casts a raw
    /// number to a flags enum and tests members with HasFlag, which is true only when every bit of
    /// the tested member is set.
    /// </summary>
    protected override void OnReload()
    {
        // Without a resolved model there is nothing to read. Returning here leaves every Bit as it
        // was.
        if (_FxModel == null)
            return;
        // The raw configuration value is cast once, for the fan-coil tests below. GetIsHeating and
        // GetIsCooling receive the same raw value uncast.
        FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.ConfigFlagsBit ConfigFlags = (FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.ConfigFlagsBit) _FxModel.ConfigFlags.Content.Value;
        
        // Flags is assigned only at the end, for the status pass. Flags2 is reused: first for the
        // heating control word, then overwritten with the cooling one.
        FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagEnum Flags;
        FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum Flags2;

        // Heating pass. When the configuration value does not report heating, the else branch
        // clears the heating icons instead.
        if (FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetIsHeating(_FxModel.ConfigFlags.Content.Value))
        {
            // The heating control-status word drives every icon in this branch except the fan-coil
            // ones.
            Flags2 = (FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum)_FxModel.HeatControlStatus.Flags.CurrentValue;
            // StatusOn and StatusOff are complements of the single IsOn bit, so exactly one of the
            // two is lit whenever heating is configured.
            HeatStatusOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.IsOn);
            HeatStatusOff.Bit = !Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.IsOn);
            // Stage icons depend on the mode bits. Automatic without ManualMode shows the
            // Off-variant stage icons, and neither bit shows the plain stage icons. Whenever
            // ManualMode is set, neither block runs: all six stage Bits keep their values from the
            // previous reload while HeatSM lights below. Example: Automatic plus HeatS2Off gives
            // HeatS2Off lit and HeatS1, HeatS2 and HeatS3 cleared.
            if (Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.Automatic) && !Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ManualMode))
            {
                HeatS1Off.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.HeatS1Off);
                HeatS2Off.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.HeatS2Off);
                HeatS3Off.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.HeatS3Off);
                // Clears the plain stage icons so that only the Off-variant set reflects the
                // current bits after a change into automatic mode.
                HeatS1.Bit = (HeatS2.Bit = (HeatS3.Bit = false));
            }
            // Non-automatic case with manual mode also off.
            if (!Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.Automatic) && !Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ManualMode))
            {
                // The plain stage icons read the same three HeatS*Off bits as the automatic case.
                // For example, the HeatS1Off bit lights HeatS1 here and HeatS1Off in the automatic
                // block.
                HeatS1.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.HeatS1Off);
                HeatS2.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.HeatS2Off);
                HeatS3.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.HeatS3Off);
                // Clears the Off-variant set so it does not stay lit from an earlier automatic
                // reload.
                HeatS1Off.Bit = (HeatS2Off.Bit = (HeatS3Off.Bit = false));
            }
            // The remaining flags map one to one onto icons and are rewritten on every reload
            // while heating is configured.
            HeatSM.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ManualMode);
            HeatSafeOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.SafeModeOff);
            HeatSafeOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.SafeModeOn);
            // Antifreeze is read only in the heating pass, since the cooling pass has no matching
            // icon.
            HeatAntifreezeOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.Antifreeze);
            HeatForceOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ForceOff);
            HeatForceOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ForceOn);
            HeatAuxOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.AUX_Off);
            HeatAuxOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.AUX_On);
            HeatSystemOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.HeatingSystemOff);
            // Fan-coil icons change only when the configuration word has IsBasedFanCoil. Otherwise
            // they keep earlier values, and the else branch below does not clear them either.
            if (ConfigFlags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.ConfigFlagsBit.IsBasedFanCoil))
            {
                // Auto comes from FanCoilMode, not from the state value, so it can be lit together
                // with any of the state icons.
                HeatFanCoilAuto.Bit = _FxModel.HeatFanCoilStatus.FanCoilMode.CurrentValue == 1;
                // FanCoilState is matched against exact values: 1 lights Off, 2 Speed1, 4 Speed2
                // and 6 Speed3. Any other value, such as 0 or 3, clears all four, and at most one
                // of them is lit at a time.
                HeatFanCoilOff.Bit = _FxModel.HeatFanCoilStatus.FanCoilState.CurrentValue == 1;
                HeatFanCoilSpeed1.Bit = _FxModel.HeatFanCoilStatus.FanCoilState.CurrentValue == 2;
                HeatFanCoilSpeed2.Bit = _FxModel.HeatFanCoilStatus.FanCoilState.CurrentValue == 4;
                HeatFanCoilSpeed3.Bit = _FxModel.HeatFanCoilStatus.FanCoilState.CurrentValue == 6;
            }
        }
        else
        {
            // Heating is not configured. The chained assignment evaluates right to left and sets
            // all seventeen heating Bits in the chain to false, and the five HeatFanCoil icons are
            // not part of it.
            HeatStatusOn.Bit = (HeatStatusOff.Bit = (HeatS1Off.Bit = (HeatS2Off.Bit = (HeatS3Off.Bit = (HeatS1.Bit = (HeatS2.Bit = (HeatS3.Bit = (HeatSM.Bit = (HeatSafeOff.Bit = (HeatSafeOn.Bit = (HeatAntifreezeOn.Bit = (HeatForceOff.Bit = (HeatForceOn.Bit = (HeatAuxOff.Bit = (HeatAuxOn.Bit = (HeatSystemOff.Bit = false))))))))))))))));
        }
        // The cooling pass runs whatever the heating result was, testing its own bit in the same
        // raw configuration value.
        if (FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.GetIsCooling(_FxModel.ConfigFlags.Content.Value))
        {
            // Overwrites Flags2 with the cooling control word, since nothing after this point
            // reads the heating value.
            Flags2 = (FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum)_FxModel.CoolControlStatus.Flags.CurrentValue;
            CoolStatusOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.IsOn);
            CoolStatusOff.Bit = !Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.IsOn);
            // Same mode logic as heating, using the CoolS*Off bits. When ManualMode is set, both
            // stage blocks are skipped and the six cooling stage Bits stay unchanged.
            if (Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.Automatic) && !Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ManualMode))
            {
                CoolS1Off.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.CoolS1Off);
                CoolS2Off.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.CoolS2Off);
                CoolS3Off.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.CoolS3Off);
                CoolS1.Bit = (CoolS2.Bit = (CoolS3.Bit = false));
            }
            if (!Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.Automatic) && !Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ManualMode))
            {
                CoolS1.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.CoolS1Off);
                CoolS2.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.CoolS2Off);
                CoolS3.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.CoolS3Off);
                CoolS1Off.Bit = (CoolS2Off.Bit = (CoolS3Off.Bit = false));
            }
            CoolSM.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ManualMode);
            CoolSafeOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.SafeModeOff);
            CoolSafeOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.SafeModeOn);
            CoolForceOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ForceOff);
            CoolForceOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.ForceOn);
            CoolAuxOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.AUX_Off);
            CoolAuxOn.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.AUX_On);
            // Reads CoolingSystemOff where the heating pass read HeatingSystemOff. The other
            // members tested here have the same names as in the heating pass but are read from the
            // cooling word.
            CoolSystemOff.Bit = Flags2.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagControlEnum.CoolingSystemOff);
            // Same exact-value mapping as the heating fan coil, read from CoolFanCoilStatus. It is
            // likewise skipped without IsBasedFanCoil.
            if (ConfigFlags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.ConfigFlagsBit.IsBasedFanCoil))
            {
                CoolFanCoilAuto.Bit = _FxModel.CoolFanCoilStatus.FanCoilMode.CurrentValue == 1;
                CoolFanCoilOff.Bit = _FxModel.CoolFanCoilStatus.FanCoilState.CurrentValue == 1;
                CoolFanCoilSpeed1.Bit = _FxModel.CoolFanCoilStatus.FanCoilState.CurrentValue == 2;
                CoolFanCoilSpeed2.Bit = _FxModel.CoolFanCoilStatus.FanCoilState.CurrentValue == 4;
                CoolFanCoilSpeed3.Bit = _FxModel.CoolFanCoilStatus.FanCoilState.CurrentValue == 6;
            }
        }
        else
        {
            // Clears the sixteen cooling Bits, which is the heating list minus antifreeze. The
            // cooling fan-coil icons are left untouched.
            CoolStatusOn.Bit = (CoolStatusOff.Bit = (CoolS1Off.Bit = (CoolS2Off.Bit = (CoolS3Off.Bit = (CoolS1.Bit = (CoolS2.Bit = (CoolS3.Bit = (CoolSM.Bit = (CoolSafeOff.Bit = (CoolSafeOn.Bit = (CoolForceOff.Bit = (CoolForceOn.Bit = (CoolAuxOff.Bit = (CoolAuxOn.Bit = (CoolSystemOff.Bit = false)))))))))))))));
        }
        // Read on every reload with a model, regardless of the heating or cooling configuration.
        // It is decoded with the separate FlagEnum type rather than FlagControlEnum.
        Flags = (FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;
        Disable.Bit = Flags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagEnum.IsDisableAutomation);
        DisableTimer.Bit = Flags.HasFlag(FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.TemperatureZoneEnum.FlagEnum.IsDisableAutomationTimeRunning);
    }
}
