/*
 * Builds the live status icons for a motor function on the main panel and refreshes them from the
 * device state. The constructor resolves the element to its motor model and creates one icon item
 * per status bit, plus six four-state automation items with fixed SVG paths and tooltip keys.
 * OnReload reads the model's current status flags and its blinds dynamic settings. Status bits
 * switch each icon on or off, configuration bits decide which automation icons are visible, and
 * each four-state item gets its disabled and on bits. The icon items are created once and
 * afterwards only their members change, so the bound properties keep the same instances.
 */
using FENTATIA.Assets;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FnMotorModel = FENTATIA.Model.Core.Functions.v2.FnMotor;
using MotorEnum = FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxMotor
{
    public class PanelIconUcViewModel : PanelIconBaseViewModel
    {
        /// <summary>
        /// Motor model behind the element, or null when the element does not resolve to an FnMotor;
        /// OnReload skips every update in that case.
        /// </summary>
        private FnMotorModel _FxModel;
        /// <summary>
        /// Single-image status items; each one's Bit is rewritten from one status flag on every
        /// reload.
        /// </summary>
        private IconItem _working;
        private IconItem _running100;
        private IconItem _running0;
        private IconItem _freeTime;
        private IconItem _emergency;
        private IconItem _forced;
        private IconItem _disableTimer;
        /// <summary>
        /// Four-state automation items. Their image and tooltip follow the disabled/on pair passed
        /// to SetFlags, and their visibility (except digital) follows the blinds configuration
        /// flags.
        /// </summary>
        private IconItem4 _automationLight;
        private IconItem4 _automationWind;
        private IconItem4 _automationTemperature;
        private IconItem4 _automationRain;
        private IconItem4 _automationDigital;
        private IconItem4 _automationAnalog;
        private IconItem _hwError;

        /// <summary>
        /// Every icon item is created here, before any reload, so OnReload can write to them
        /// without null checks; only the motor model may be null.
        /// </summary>
        public PanelIconUcViewModel(IElement iEle) : base(iEle)
        {
            // The final as cast yields null instead of throwing when the predefined function is
            // not an FnMotor, and OnReload tests for that null.
            _FxModel = FunHelper.GetAsPredefinedFunction(iEle as IFunction) as FnMotorModel;
            // Working is the only item given both an on and an off image and a tooltip localized
            // here; the other single-image items take one image and the flag's string from
            // MotorEnum.GetFlagString.
            Working = new IconItem("MainPanel/Functions/Status/Generali/OnRun.svg", "MainPanel/Functions/Status/Generali/OffStop.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.Working), Localization.Keys.Function.Motor.LiveIcon.Steady.Localize());
            Running100 = new IconItem("MainPanel/Functions/Status/Motor/Running100.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.Running100));
            Running0 = new IconItem("MainPanel/Functions/Status/Motor/Running0.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.Running0));
            FreeTime = new IconItem("MainPanel/Functions/Status/Motor/RunningFreeTime.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.FreeTime));
            Emergency = new IconItem("MainPanel/Functions/Status/Motor/EmergencyOn.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.Emergency));
            Forced = new IconItem("MainPanel/Functions/Status/Generali/StatusForceOn.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.Forced));
            DisableTimer = new IconItem("MainPanel/Functions/Status/Motor/DisableTimerRunning.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.DisableTimer));

            // Starts visible; OnReload overwrites IconVisible for every automation item except
            // this one, so this value is the one the digital icon keeps.
            AutomationDigital = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/Motor/DigitalAutomationOff.svg",
                IconOn = "MainPanel/Functions/Status/Motor/DigitalAutomationOn.svg",
                IconOffDis = "MainPanel/Functions/Status/Motor/DigitalAutomationOffDisabled.svg",
                IconOnDis = "MainPanel/Functions/Status/Motor/DigitalAutomationOnDisabled.svg",
                TooltipOff = Localization.Keys.Function.Motor.LiveIcon.AutomationDigital.Off,
                TooltipOn = Localization.Keys.Function.Motor.LiveIcon.AutomationDigital.On,
                TooltipOffDis = Localization.Keys.Function.Motor.LiveIcon.AutomationDigital.OffDis,
                TooltipOnDis = Localization.Keys.Function.Motor.LiveIcon.AutomationDigital.OnDis
            };

            // Each four-state item pairs four images with four tooltips in the order enabled off,
            // enabled on, disabled off, disabled on; the tooltips are assigned from the key values
            // without a Localize call, unlike Working's.
            AutomationAnalog = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/Motor/AnalogueEnabledOff.svg",
                IconOn = "MainPanel/Functions/Status/Motor/AnalogueEnabledOn.svg",
                IconOffDis = "MainPanel/Functions/Status/Motor/AnalogueDisabledOff.svg",
                IconOnDis = "MainPanel/Functions/Status/Motor/AnalogueDisabledOn.svg",
                TooltipOff = Localization.Keys.Function.Motor.LiveIcon.AutomationAnalog.Off,
                TooltipOn = Localization.Keys.Function.Motor.LiveIcon.AutomationAnalog.On,
                TooltipOffDis = Localization.Keys.Function.Motor.LiveIcon.AutomationAnalog.OffDis,
                TooltipOnDis = Localization.Keys.Function.Motor.LiveIcon.AutomationAnalog.OnDis
            };

            AutomationRain = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/Motor/RainEnabledOff.svg",
                IconOn = "MainPanel/Functions/Status/Motor/RainEnabledOn.svg",
                IconOffDis = "MainPanel/Functions/Status/Motor/RainDisabledOff.svg",
                IconOnDis = "MainPanel/Functions/Status/Motor/RainDisabledOn.svg",
                TooltipOff = Localization.Keys.Function.Motor.LiveIcon.AutomationRain.Off,
                TooltipOn = Localization.Keys.Function.Motor.LiveIcon.AutomationRain.On,
                TooltipOffDis = Localization.Keys.Function.Motor.LiveIcon.AutomationRain.OffDis,
                TooltipOnDis = Localization.Keys.Function.Motor.LiveIcon.AutomationRain.OnDis
            };

            AutomationWind = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/Motor/WindEnabledOff.svg",
                IconOn = "MainPanel/Functions/Status/Motor/WindEnabledOn.svg",
                IconOffDis = "MainPanel/Functions/Status/Motor/WindDisabledOff.svg",
                IconOnDis = "MainPanel/Functions/Status/Motor/WindDisabledOn.svg",
                TooltipOff = Localization.Keys.Function.Motor.LiveIcon.AutomationWind.Off,
                TooltipOn = Localization.Keys.Function.Motor.LiveIcon.AutomationWind.On,
                TooltipOffDis = Localization.Keys.Function.Motor.LiveIcon.AutomationWind.OffDis,
                TooltipOnDis = Localization.Keys.Function.Motor.LiveIcon.AutomationWind.OnDis
            };

            AutomationLight = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/Motor/DayLightEnabledOff.svg",
                IconOn = "MainPanel/Functions/Status/Motor/DayLightEnabledOn.svg",
                IconOffDis = "MainPanel/Functions/Status/Motor/DayLightDisabledOff.svg",
                IconOnDis = "MainPanel/Functions/Status/Motor/DayLightDisabledOn.svg",
                TooltipOff = Localization.Keys.Function.Motor.LiveIcon.AutomationLight.Off,
                TooltipOn = Localization.Keys.Function.Motor.LiveIcon.AutomationLight.On,
                TooltipOffDis = Localization.Keys.Function.Motor.LiveIcon.AutomationLight.OffDis,
                TooltipOnDis = Localization.Keys.Function.Motor.LiveIcon.AutomationLight.OnDis
            };

            AutomationTemperature = new IconItem4()
            {
                IconVisible = true,
                IconOff = "MainPanel/Functions/Status/Motor/TemperatureEnabledOff.svg",
                IconOn = "MainPanel/Functions/Status/Motor/TemperatureEnabledOn.svg",
                IconOffDis = "MainPanel/Functions/Status/Motor/TemperatureDisabledOff.svg",
                IconOnDis = "MainPanel/Functions/Status/Motor/TemperatureDisabledOn.svg",
                TooltipOff = Localization.Keys.Function.Motor.LiveIcon.AutomationTemperature.Off,
                TooltipOn = Localization.Keys.Function.Motor.LiveIcon.AutomationTemperature.On,
                TooltipOffDis = Localization.Keys.Function.Motor.LiveIcon.AutomationTemperature.OffDis,
                TooltipOnDis = Localization.Keys.Function.Motor.LiveIcon.AutomationTemperature.OnDis
            };

            // Same single-image form as the status items above; its Bit is set at the end of
            // OnReload.
            HwError = new IconItem("MainPanel/Functions/Status/Motor/HWError.svg", MotorEnum.GetFlagString(MotorEnum.FlagEnum.HWError));
        }

        /// <summary>
        /// Refreshes all icons from the model's current values. With no motor model it returns at
        /// once, and every item keeps the state it already has, which on the first call is the
        /// constructor's.
        /// </summary>
        protected override void OnReload()
        {
            if (_FxModel is null)
            {
                return;
            }

            // The raw status value is reinterpreted as the flag enum so each HasFlag test below
            // reads one bit. Example: if only the Working and Emergency bits are set, those two
            // items get Bit true and Running100, Running0, FreeTime, Forced and DisableTimer get
            // false.
            var flags = (MotorEnum.FlagEnum)_FxModel.Status.Flags.CurrentValue;

            Working.Bit = flags.HasFlag(MotorEnum.FlagEnum.Working);
            Running100.Bit = flags.HasFlag(MotorEnum.FlagEnum.Running100);
            Running0.Bit = flags.HasFlag(MotorEnum.FlagEnum.Running0);
            FreeTime.Bit = flags.HasFlag(MotorEnum.FlagEnum.FreeTime);
            Emergency.Bit = flags.HasFlag(MotorEnum.FlagEnum.Emergency);
            Forced.Bit = flags.HasFlag(MotorEnum.FlagEnum.Forced);
            DisableTimer.Bit = flags.HasFlag(MotorEnum.FlagEnum.DisableTimer);

            // Stays 0 when the dynamic settings are absent or not DynamicSettingsBlinds, which
            // hides all five configuration-gated automation icons below.
            var flags1 = 0;
            if (_FxModel.GetDynamicSettings() is DynamicSettingsBlinds settings)
            {
                flags1 = settings.ConfigFlags;
            }

            // Each configuration bit gates one icon, and the test is true only when that bit is
            // set. Example: flags1 = 0x0900 contains 0x100 and 0x800, so Light and Rain are shown
            // and Wind, Temperature and Analog are hidden.
            AutomationLight.IconVisible = (flags1 & 0x100) > 0;
            AutomationWind.IconVisible = (flags1 & 0x200) > 0;
            AutomationTemperature.IconVisible = (flags1 & 0x400) > 0;
            AutomationRain.IconVisible = (flags1 & 0x800) > 0;
            AutomationAnalog.IconVisible = (flags1 & 0x1000) > 0;

            // The digital automation icon has no configuration bit, so it keeps the visibility set
            // in the constructor and is always shown. Each SetFlags call takes the disabled bit
            // first and the live on bit second.
            AutomationDigital.SetFlags(flags.HasFlag(MotorEnum.FlagEnum.AutomationDigitalDisabled), flags.HasFlag(MotorEnum.FlagEnum.AutomationDigitalOn));
            AutomationLight.SetFlags(flags.HasFlag(MotorEnum.FlagEnum.AutomationLightDisabled), flags.HasFlag(MotorEnum.FlagEnum.AutomationLightOn));
            AutomationWind.SetFlags(flags.HasFlag(MotorEnum.FlagEnum.AutomationWindDisabled), flags.HasFlag(MotorEnum.FlagEnum.AutomationWindOn));
            AutomationTemperature.SetFlags(flags.HasFlag(MotorEnum.FlagEnum.AutomationTemperatureDisabled), flags.HasFlag(MotorEnum.FlagEnum.AutomationTemperatureOn));
            AutomationRain.SetFlags(flags.HasFlag(MotorEnum.FlagEnum.AutomationRainDisabled), flags.HasFlag(MotorEnum.FlagEnum.AutomationRainOn));
            AutomationAnalog.SetFlags(flags.HasFlag(MotorEnum.FlagEnum.AutomationWindPowerDisabled), flags.HasFlag(MotorEnum.FlagEnum.AutomationWindPowerOn));

            // HwError is refreshed last, from the same status value as the other single-image
            // items.
            HwError.Bit = flags.HasFlag(MotorEnum.FlagEnum.HWError);
        }

        /// <summary>
        /// The setter skips notification when the same item is assigned again. Because OnReload
        /// changes members of the existing item instead of assigning a new one, this property's
        /// change event does not fire on reload.
        /// </summary>
        public IconItem Working
        {
            get => _working;
            set { if (Equals(_working, value)) return; _working = value; OnPropertyChanged(nameof(Working)); }
        }

        public IconItem Running100
        {
            get => _running100;
            set { if (Equals(_running100, value)) return; _running100 = value; OnPropertyChanged(nameof(Running100)); }
        }

        public IconItem Running0
        {
            get => _running0;
            set { if (Equals(_running0, value)) return; _running0 = value; OnPropertyChanged(nameof(Running0)); }
        }

        public IconItem FreeTime
        {
            get => _freeTime;
            set { if (Equals(_freeTime, value)) return; _freeTime = value; OnPropertyChanged(nameof(FreeTime)); }
        }

        public IconItem Emergency
        {
            get => _emergency;
            set { if (Equals(_emergency, value)) return; _emergency = value; OnPropertyChanged(nameof(Emergency)); }
        }

        public IconItem Forced
        {
            get => _forced;
            set { if (Equals(_forced, value)) return; _forced = value; OnPropertyChanged(nameof(Forced)); }
        }

        public IconItem DisableTimer
        {
            get => _disableTimer;
            set { if (Equals(_disableTimer, value)) return; _disableTimer = value; OnPropertyChanged(nameof(DisableTimer)); }
        }

        public IconItem4 AutomationLight
        {
            get => _automationLight;
            set { if (Equals(_automationLight, value)) return; _automationLight = value; OnPropertyChanged(nameof(AutomationLight)); }
        }

        public IconItem4 AutomationWind
        {
            get => _automationWind;
            set { if (Equals(_automationWind, value)) return; _automationWind = value; OnPropertyChanged(nameof(AutomationWind)); }
        }

        public IconItem4 AutomationTemperature
        {
            get => _automationTemperature;
            set { if (Equals(_automationTemperature, value)) return; _automationTemperature = value; OnPropertyChanged(nameof(AutomationTemperature)); }
        }

        public IconItem4 AutomationRain
        {
            get => _automationRain;
            set { if (Equals(_automationRain, value)) return; _automationRain = value; OnPropertyChanged(nameof(AutomationRain)); }
        }

        public IconItem4 AutomationDigital
        {
            get => _automationDigital;
            set { if (Equals(_automationDigital, value)) return; _automationDigital = value; OnPropertyChanged(nameof(AutomationDigital)); }
        }

        public IconItem4 AutomationAnalog
        {
            get => _automationAnalog;
            set { if (Equals(_automationAnalog, value)) return; _automationAnalog = value; OnPropertyChanged(nameof(AutomationAnalog)); }
        }

        public IconItem HwError
        {
            get => _hwError;
            set { if (Equals(_hwError, value)) return; _hwError = value; OnPropertyChanged(nameof(HwError)); }
        }
    }
}
