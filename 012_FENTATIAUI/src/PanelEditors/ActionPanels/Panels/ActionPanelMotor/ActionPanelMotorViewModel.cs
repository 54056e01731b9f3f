/*
 * Edits one motor action and converts it to and from an ActionMotor command: Action, position,
 * tilt, step, digital command and disable command, plus six disable flags and six enable
 * conditions. OnPasteCommand and OnBind unpack a stored command into the bindable properties.
 * GetCommand packs the properties back into two bit masks, DisableFlags and Enable, and both
 * OnSaveAndGetCommand and OnGetModified use it. Setters of the command fields request both Refresh
 * and RefreshText. OnRefresh reads ConfigFlags from the blinds dynamic settings, which decide
 * which conditions are shown. It also clears state that can no longer be shown, so a hidden
 * condition or flag is not saved into the command.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.UI.PanelEditors.ActionPanels.Panels;

namespace FENTATIA.UI.PanelEditors.ActionPanels.Panels.ActionPanelMotor
{
    /// <summary>
    /// Bindable state for one motor action panel; every public property raises change notification
    /// only when its value actually differs, so writing the same value again triggers no refresh.
    /// </summary>
    public class ActionPanelMotorViewModel : ActionBaseViewModel
    {
        #region Properties

        /// <summary>
        /// Device configuration bit mask: in OnRefresh bits 256, 512, 1024, 2048 and 4096 gate
        /// light, wind, temperature, rain and analog, and MotorEnum also uses it for the action
        /// map, tilt and the action text. It is 0 until OnRefresh finds DynamicSettingsBlinds, so
        /// the constructor builds ActionList for a configuration of 0.
        /// </summary>
        public int ConfigFlags
        {
            get
            {
                return configFlags;
            }

            set
            {
                if (configFlags != value)
                {
                    configFlags = value;
                    OnPropertyChanged(nameof(ConfigFlags));
                }
            }
        }

        private int configFlags;
       
        /// <summary>
        /// Selectable actions keyed by action number; OnRefresh rebuilds it from ConfigFlags on
        /// every refresh, so the offered actions follow the current device configuration.
        /// </summary>
        public IDictionary<int, string> ActionList
        {
            get
            {
                return actionList;
            }

            set
            {
                if (!Equals(actionList, value))
                {
                    actionList = value;
                    OnPropertyChanged(nameof(ActionList));
                }
            }
        }

        private IDictionary<int, string> actionList;

        /// <summary>
        /// Selected action number; OnRefresh casts it to MotorEnum.ActionEnum to decide whether
        /// position, tilt and step are shown. The setter requests Refresh and RefreshText, so
        /// visibility and the panel's action text follow a new selection.
        /// </summary>
        public int Action
        {
            get
            {
                return _action;
            }

            set
            {
                if (_action != value)
                {
                    _action = value;
                    OnPropertyChanged(nameof(Action));
                    OnPropertyChanged(nameof(_action));
                    Refresh();
                    RefreshText();
                }
            }
        }

        private int _action;

        /// <summary>
        /// Position, Tilt and Step keep their values while hidden, and GetCommand writes them into
        /// the command whatever their visibility.
        /// </summary>
        public int Position
        {
            get
            {
                return _position;
            }

            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged(nameof(Position));
                    OnPropertyChanged(nameof(_position));
                    Refresh();
                    RefreshText();       
                }
            }
        }

        private int _position;

        public int Tilt
        {
            get
            {
                return _tilt;
            }

            set
            {
                if (_tilt != value)
                {
                    _tilt = value;
                    OnPropertyChanged(nameof(Tilt));
                    OnPropertyChanged(nameof(_tilt));
                    Refresh();
                    RefreshText();
                }
            }
        }

        private int _tilt;

        public int Step
        {
            get
            {
                return _step;
            }

            set
            {
                if (_step != value)
                {
                    _step = value;
                    OnPropertyChanged(nameof(Step));
                    OnPropertyChanged(nameof(_step));
                    Refresh();
                    RefreshText();
                }
            }
        }

        private int _step;

        /// <summary>
        /// Digital command choices from MotorEnum.GetDigitalCmdMap, filled once in the constructor
        /// and not rebuilt on refresh.
        /// </summary>
        public IDictionary<int, string> ActionDigitalList
        {
            get
            {
                return actionDigitalList;
            }

            set
            {
                if (!Equals(actionDigitalList, value))
                {
                    actionDigitalList = value;
                    OnPropertyChanged(nameof(ActionDigitalList));
                }
            }
        }

        private IDictionary<int, string> actionDigitalList;

        /// <summary>
        /// Selected digital command; like Action, a change refreshes both the visibility state and
        /// the action text.
        /// </summary>
        public int ActionDigital
        {
            get
            {
                return _actionDigital;
            }

            set
            {
                if (_actionDigital != value)
                {
                    _actionDigital = value;
                    OnPropertyChanged(nameof(ActionDigital));
                    OnPropertyChanged(nameof(_actionDigital));
                    Refresh();
                    RefreshText();
                }
            }
        }

        private int _actionDigital;

        /// <summary>
        /// Disable command choices, filled once in the constructor from
        /// MotorEnum.GetDisableCommandMap.
        /// </summary>
        public IDictionary<int, string> ActionDisableList
        {
            get
            {
                return actionDisableList;
            }

            set
            {
                if (!Equals(actionDisableList, value))
                {
                    actionDisableList = value;
                    OnPropertyChanged(nameof(ActionDisableList));
                }
            }
        }

        private IDictionary<int, string> actionDisableList;

        /// <summary>
        /// Selected disable command. 0 means none: OnRefresh then collapses the disable flag block
        /// and resets all six DisableFlag booleans to false. Any value above 0 shows them.
        /// </summary>
        public int ActionDisable
        {
            get
            {
                return _actionDisable;
            }

            set
            {
                if (_actionDisable != value)
                {
                    _actionDisable = value;
                    OnPropertyChanged(nameof(ActionDisable));
                    OnPropertyChanged(nameof(_actionDisable));
                    Refresh();
                    RefreshText();
                }
            }
        }

        private int _actionDisable;

        /// <summary>
        /// One of six disable flags that GetCommand packs into DisableFlags: digital 1, light 2,
        /// wind 4, temperature 8, rain 16, analog 32. The flag setters do not refresh, because the
        /// action text is built with DisableFlags set to 0.
        /// </summary>
        public bool DisableFlagLight
        {
            get
            {
                return disableFlagLight;
            }

            set
            {
                if (disableFlagLight != value)
                {
                    disableFlagLight = value;
                    OnPropertyChanged(nameof(DisableFlagLight));
                }
            }
        }

        private bool disableFlagLight;
       
        public bool DisableFlagWind
        {
            get
            {
                return disableFlagWind;
            }

            set
            {
                if (disableFlagWind != value)
                {
                    disableFlagWind = value;
                    OnPropertyChanged(nameof(DisableFlagWind));
                }
            }
        }

        private bool disableFlagWind;

        public bool DisableFlagTemperature
        {
            get
            {
                return disableFlagTemperature;
            }

            set
            {
                if (disableFlagTemperature != value)
                {
                    disableFlagTemperature = value;
                    OnPropertyChanged(nameof(DisableFlagTemperature));
                }
            }
        }

        private bool disableFlagTemperature;

        public bool DisableFlagRain
        {
            get
            {
                return disableFlagRain;
            }

            set
            {
                if (disableFlagRain != value)
                {
                    disableFlagRain = value;
                    OnPropertyChanged(nameof(DisableFlagRain));
                }
            }
        }

        private bool disableFlagRain;

        public bool DisableFlagDigital
        {
            get
            {
                return disableFlagDigital;
            }

            set
            {
                if (disableFlagDigital != value)
                {
                    disableFlagDigital = value;
                    OnPropertyChanged(nameof(DisableFlagDigital));
                }
            }
        }

        private bool disableFlagDigital;
       
        public bool DisableFlagAnalog
        {
            get
            {
                return disableFlagAnalog;
            }

            set
            {
                if (disableFlagAnalog != value)
                {
                    disableFlagAnalog = value;
                    OnPropertyChanged(nameof(DisableFlagAnalog));
                }
            }
        }

        private bool disableFlagAnalog;

        /// <summary>
        /// Enable conditions. Their setters call Refresh but not RefreshText, because OnRefreshText
        /// builds its command with Enable set to 0. A refresh may force light, wind, temperature,
        /// rain or analog back to false when ConfigFlags lacks that sensor's bit.
        /// </summary>
        public bool EnableLight
        {
            get
            {
                return _enableLight;
            }

            set
            {
                if (_enableLight != value)
                {
                    _enableLight = value;
                    OnPropertyChanged(nameof(EnableLight));
                    OnPropertyChanged(nameof(_enableLight));
                    Refresh();
                }
            }
        }

        public bool EnableWind
        {
            get
            {
                return _enableWind;
            }

            set
            {
                if (_enableWind != value)
                {
                    _enableWind = value;
                    OnPropertyChanged(nameof(EnableWind));
                    OnPropertyChanged(nameof(_enableWind));
                    Refresh();
                }
            }
        }

        public bool EnableTemperature
        {
            get
            {
                return _enableTemperature;
            }

            set
            {
                if (_enableTemperature != value)
                {
                    _enableTemperature = value;
                    OnPropertyChanged(nameof(EnableTemperature));
                    OnPropertyChanged(nameof(_enableTemperature));
                    Refresh();
                }
            }
        }

        public bool EnableRain
        {
            get
            {
                return _enableRain;
            }

            set
            {
                if (_enableRain != value)
                {
                    _enableRain = value;
                    OnPropertyChanged(nameof(EnableRain));
                    OnPropertyChanged(nameof(_enableRain));
                    Refresh();
                }
            }
        }

        public bool EnableDigital
        {
            get
            {
                return _enableDigital;
            }

            set
            {
                if (_enableDigital != value)
                {
                    _enableDigital = value;
                    OnPropertyChanged(nameof(EnableDigital));
                    OnPropertyChanged(nameof(_enableDigital));
                    Refresh();
                }
            }
        }

        public bool EnableAnalog
        {
            get
            {
                return _enableAnalog;
            }

            set
            {
                if (_enableAnalog != value)
                {
                    _enableAnalog = value;
                    OnPropertyChanged(nameof(EnableAnalog));
                    OnPropertyChanged(nameof(_enableAnalog));
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Backing fields for the six enable conditions; digital is the only one that no
        /// ConfigFlags bit clears.
        /// </summary>
        private bool _enableLight;
        private bool _enableWind;
        private bool _enableTemperature;
        private bool _enableRain;
        private bool _enableDigital;
        private bool _enableAnalog;

        /// <summary>
        /// Choice for the light condition as a ChoiceList key, 0 for Off and 1 for On. GetCommand
        /// only tests it for being above 0, and OnRefresh resets it to 0 while EnableLight is
        /// false.
        /// </summary>
        public int EnableLightValue
        {
            get
            {
                return enableLightValue;
            }

            set
            {
                if (enableLightValue != value)
                {
                    enableLightValue = value;
                    OnPropertyChanged(nameof(EnableLightValue));
                }
            }
        }

        private int enableLightValue;

        public int EnableWindValue
        {
            get
            {
                return enableWindValue;
            }

            set
            {
                if (enableWindValue != value)
                {
                    enableWindValue = value;
                    OnPropertyChanged(nameof(EnableWindValue));
                }
            }
        }

        private int enableWindValue;

        public int EnableTemperatureValue
        {
            get
            {
                return enableTemperatureValue;
            }

            set
            {
                if (enableTemperatureValue != value)
                {
                    enableTemperatureValue = value;
                    OnPropertyChanged(nameof(EnableTemperatureValue));
                }
            }
        }

        private int enableTemperatureValue;

        public int EnableRainValue
        {
            get
            {
                return enableRainValue;
            }

            set
            {
                if (enableRainValue != value)
                {
                    enableRainValue = value;
                    OnPropertyChanged(nameof(EnableRainValue));
                }
            }
        }

        private int enableRainValue;

        public int EnableDigitalValue
        {
            get
            {
                return enableDigitalValue;
            }

            set
            {
                if (enableDigitalValue != value)
                {
                    enableDigitalValue = value;
                    OnPropertyChanged(nameof(EnableDigitalValue));
                }
            }
        }

        private int enableDigitalValue;
       
        public int EnableAnalogValue
        {
            get
            {
                return enableAnalogValue;
            }

            set
            {
                if (enableAnalogValue != value)
                {
                    enableAnalogValue = value;
                    OnPropertyChanged(nameof(EnableAnalogValue));
                }
            }
        }

        private int enableAnalogValue;

        /// <summary>
        /// Shared Off/On choices, keys 0 and 1, used by every Enable*Value; only key 1 passes the
        /// "&gt; 0" test in GetCommand.
        /// </summary>
        public IDictionary<int, string> ChoiceList
        {
            get
            {
                return choiceList;
            }

            set
            {
                if (!Equals(choiceList, value))
                {
                    choiceList = value;
                    OnPropertyChanged(nameof(ChoiceList));
                }
            }
        }

        private IDictionary<int, string> choiceList;

        /// <summary>
        /// Or/And choices, keys 0 and 1, for combining two or more enabled conditions.
        /// </summary>
        public IDictionary<int, string> LogicList
        {
            get
            {
                return logicList;
            }

            set
            {
                if (!Equals(logicList, value))
                {
                    logicList = value;
                    OnPropertyChanged(nameof(LogicList));
                }
            }
        }

        private IDictionary<int, string> logicList;

        /// <summary>
        /// 0 for Or, 1 for And; GetCommand turns any value above 0 into Enable bit 4096, and
        /// OnRefresh forces it to 0 while fewer than two conditions are enabled.
        /// </summary>
        public int LogicOrAnd
        {
            get
            {
                return logicOrAnd;
            }

            set
            {
                if (logicOrAnd != value)
                {
                    logicOrAnd = value;
                    OnPropertyChanged(nameof(LogicOrAnd));
                }
            }
        }

        private int logicOrAnd;

        /// <summary>
        /// Every visibility field starts Collapsed and changes only when OnRefresh computes it, so
        /// until the first refresh the optional parts of the panel stay hidden.
        /// </summary>
        public Visibility PositionVisibility
        {
            get
            {
                return positionVisibility;
            }

            set
            {
                if (positionVisibility != value)
                {
                    positionVisibility = value;
                    OnPropertyChanged(nameof(PositionVisibility));
                }
            }
        }

        private Visibility positionVisibility = Visibility.Collapsed;

        public Visibility TiltVisibility
        {
            get
            {
                return tiltVisibility;
            }

            set
            {
                if (tiltVisibility != value)
                {
                    tiltVisibility = value;
                    OnPropertyChanged(nameof(TiltVisibility));
                }
            }
        }

        private Visibility tiltVisibility = Visibility.Collapsed;

        public Visibility StepVisibility
        {
            get
            {
                return stepVisibility;
            }

            set
            {
                if (stepVisibility != value)
                {
                    stepVisibility = value;
                    OnPropertyChanged(nameof(StepVisibility));
                }
            }
        }

        private Visibility stepVisibility = Visibility.Collapsed;

        public Visibility DisableFlagVisibility
        {
            get
            {
                return disableFlagVisibility;
            }

            set
            {
                if (disableFlagVisibility != value)
                {
                    disableFlagVisibility = value;
                    OnPropertyChanged(nameof(DisableFlagVisibility));
                }
            }
        }

        private Visibility disableFlagVisibility = Visibility.Collapsed;

        /// <summary>
        /// Visible only when at least two conditions are enabled, so Or/And is offered only when
        /// there is something to combine.
        /// </summary>
        public Visibility StatusAndOrVisibility
        {
            get
            {
                return statusAndOrVisibility;
            }

            set
            {
                if (statusAndOrVisibility != value)
                {
                    statusAndOrVisibility = value;
                    OnPropertyChanged(nameof(StatusAndOrVisibility));
                }
            }
        }

        private Visibility statusAndOrVisibility = Visibility.Collapsed;

        /// <summary>
        /// Visible only when no condition is enabled; the action then has no enable condition.
        /// </summary>
        public Visibility StatusAlwaysVisibility
        {
            get
            {
                return statusAlwaysVisibility;
            }

            set
            {
                if (statusAlwaysVisibility != value)
                {
                    statusAlwaysVisibility = value;
                    OnPropertyChanged(nameof(StatusAlwaysVisibility));
                }
            }
        }

        private Visibility statusAlwaysVisibility = Visibility.Collapsed;

        /// <summary>
        /// Light, wind, temperature, rain and analog visibility mirror ConfigFlags bits 256 to 4096
        /// in OnRefresh; digital has no visibility of its own.
        /// </summary>
        public Visibility LightVisibility
        {
            get
            {
                return lightVisibility;
            }

            set
            {
                if (lightVisibility != value)
                {
                    lightVisibility = value;
                    OnPropertyChanged(nameof(LightVisibility));
                }
            }
        }

        private Visibility lightVisibility = Visibility.Collapsed;

        public Visibility WindVisibility
        {
            get
            {
                return windVisibility;
            }

            set
            {
                if (windVisibility != value)
                {
                    windVisibility = value;
                    OnPropertyChanged(nameof(WindVisibility));
                }
            }
        }

        private Visibility windVisibility = Visibility.Collapsed;

        public Visibility TemperatureVisibility
        {
            get
            {
                return temperatureVisibility;
            }

            set
            {
                if (temperatureVisibility != value)
                {
                    temperatureVisibility = value;
                    OnPropertyChanged(nameof(TemperatureVisibility));
                }
            }
        }

        private Visibility temperatureVisibility = Visibility.Collapsed;

        public Visibility RainVisibility
        {
            get
            {
                return rainVisibility;
            }

            set
            {
                if (rainVisibility != value)
                {
                    rainVisibility = value;
                    OnPropertyChanged(nameof(RainVisibility));
                }
            }
        }

        private Visibility rainVisibility = Visibility.Collapsed;

        public Visibility AnalogVisibility
        {
            get
            {
                return analogVisibility;
            }

            set
            {
                if (analogVisibility != value)
                {
                    analogVisibility = value;
                    OnPropertyChanged(nameof(AnalogVisibility));
                }
            }
        }

        private Visibility analogVisibility = Visibility.Collapsed;

        #endregion Properties

        #region Construtors

        /// <summary>
        /// Fills the choice lists. ActionList uses ConfigFlags while it is still 0; OnRefresh
        /// rebuilds it later from the real configuration.
        /// </summary>
        public ActionPanelMotorViewModel()
        {
            ActionList = MotorEnum.GetActionMap(ConfigFlags);
            ActionDigitalList = MotorEnum.GetDigitalCmdMap();
            ActionDisableList = MotorEnum.GetDisableCommandMap();

            // The keys are significant: GetCommand and OnPasteCommand treat 1 as On, and any key
            // above 0 counts as On in the encoding.
            ChoiceList = new Dictionary<int, string>();
            ChoiceList.Add(0, (string)Function.SmartLight.Action.Enable.Choice.Off);
            ChoiceList.Add(1, (string)Function.SmartLight.Action.Enable.Choice.On);

            // Key 1 (And) is the only value that sets Enable bit 4096; key 0 (Or) leaves it clear.
            LogicList = new Dictionary<int, string>();
            LogicList.Add(0, (string)Function.SmartLight.Action.Enable.Choice.Or);
            LogicList.Add(1, (string)Function.SmartLight.Action.Enable.Choice.And);
        }

        #endregion Constructors

        #region Protected Methods

        /// <summary>
        /// Recomputes derived UI state from ConfigFlags and the current selection, then clears any
        /// state that is hidden. Order matters: enables are masked before they are counted, the
        /// count decides the Or/And visibility, and that visibility then decides whether LogicOrAnd
        /// survives.
        /// </summary>
        protected override void OnRefresh()
        {
            // ConfigFlags is replaced only when the dynamic settings are blinds settings;
            // otherwise it keeps its last value, 0 if none was ever read.
            if (Fn.GetDynamicSettings() is DynamicSettingsBlinds dynamicSettingsBlinds)
            {
                ConfigFlags = dynamicSettingsBlinds.ConfigFlags;
            }

            // Rebuilt each refresh because the available actions depend on ConfigFlags, which may
            // just have changed.
            ActionList = MotorEnum.GetActionMap(ConfigFlags);

            // Refresh Visibility
            PositionVisibility = MotorEnum.HasPosition((MotorEnum.ActionEnum) Action) ? Visibility.Visible : Visibility.Collapsed;
            // Tilt needs both an action that has tilt and tilt being activated in ConfigFlags;
            // position and step depend on the action alone.
            TiltVisibility = MotorEnum.HasTilt((MotorEnum.ActionEnum) Action) && MotorEnum.IsTiltActivated(ConfigFlags) ? Visibility.Visible : Visibility.Collapsed;
            StepVisibility = MotorEnum.HasStep((MotorEnum.ActionEnum) Action) ? Visibility.Visible : Visibility.Collapsed;
            // Any disable command above 0 shows the flags; 0 hides them, and the end of this
            // method clears them.
            DisableFlagVisibility = ActionDisable > 0 ? Visibility.Visible : Visibility.Collapsed;
            // Each sensor is shown only when its ConfigFlags bit is set. For example, ConfigFlags
            // 768 (256 + 512) shows light and wind and hides temperature, rain and analog.
            LightVisibility = ((ConfigFlags & 256) > 0) ? Visibility.Visible : Visibility.Collapsed;
            WindVisibility = ((ConfigFlags & 512) > 0) ? Visibility.Visible : Visibility.Collapsed;
            TemperatureVisibility = ((ConfigFlags & 1024) > 0) ? Visibility.Visible : Visibility.Collapsed;
            RainVisibility = ((ConfigFlags & 2048) > 0) ? Visibility.Visible : Visibility.Collapsed;
            AnalogVisibility = ((ConfigFlags & 4096) > 0) ? Visibility.Visible : Visibility.Collapsed;

            // AND-ing with the bit clears an enable whose sensor is not configured but never sets
            // one. With ConfigFlags 768, an enabled rain condition becomes false here. The cleared
            // property's setter requests another refresh, and in that pass the flag is already
            // false.
            EnableLight &= ((ConfigFlags & 256) > 0);
            EnableWind &= ((ConfigFlags & 512) > 0);
            EnableTemperature &= ((ConfigFlags & 1024) > 0);
            EnableRain &= ((ConfigFlags & 2048) > 0);
            EnableAnalog &= ((ConfigFlags & 4096) > 0);

            // Counts enabled conditions, digital included, after the masking above. For example,
            // light and digital enabled give 2.
            var walletCount = 0 + (EnableLight ? 1 : 0) + (EnableWind ? 1 : 0) + (EnableTemperature ? 1 : 0) + (EnableRain ? 1 : 0) + (EnableDigital ? 1 : 0) + (EnableAnalog ? 1 : 0);

            // 0 enabled shows the "always" status. Exactly 1 hides both status blocks. 2 or more
            // show the Or/And choice, so a count of 2 makes StatusAndOrVisibility Visible.
            if (walletCount > 0)
            {
                StatusAlwaysVisibility = Visibility.Collapsed;

                if (walletCount > 1)
                {
                    StatusAndOrVisibility = Visibility.Visible;
                }
                else
                {
                    StatusAndOrVisibility = Visibility.Collapsed;
                }
            }
            else
            {
                StatusAndOrVisibility = Visibility.Collapsed;
                StatusAlwaysVisibility = Visibility.Visible;
            }

            // Diese werden hier einmal zurück gesetzt, damit eine sicherung möglich ist
            EnableLightValue = EnableLight ? EnableLightValue : 0;
            // Each value falls back to 0 once its condition is disabled, so a later re-enable
            // starts from Off.
            EnableWindValue = EnableWind ? EnableWindValue : 0;
            EnableTemperatureValue = EnableTemperature ? EnableTemperatureValue : 0;
            EnableRainValue = EnableRain ? EnableRainValue : 0;
            EnableDigitalValue = EnableDigital ? EnableDigitalValue : 0;
            EnableAnalogValue = EnableAnalog ? EnableAnalogValue : 0;

            // Next Handle LogicOrAnd
            LogicOrAnd = StatusAndOrVisibility == Visibility.Visible ? LogicOrAnd : 0;

            // With no disable command, no disable flag may remain set, so GetCommand yields
            // DisableFlags 0.
            if (ActionDisable == 0)
            {
                DisableFlagDigital = false;
                DisableFlagLight = false;
                DisableFlagWind = false;
                DisableFlagTemperature = false;
                DisableFlagRain = false;
                DisableFlagAnalog = false;
            }
        }

        /// <summary>
        /// Loads the bound command into the panel only when it is an ActionMotor, then refreshes so
        /// visibility and masking reflect the loaded values and ConfigFlags.
        /// </summary>
        protected override void OnBind()
        {
            if (Cmd is ActionMotor actionMotor)
            {
                OnPasteCommand(actionMotor);
                Refresh();
            }
        }

        /// <summary>
        /// Writes the packed state into the existing ActionMotor instance rather than a new one and
        /// returns that instance. A command of any other type is returned untouched.
        /// </summary>
        protected override BaseAction OnSaveAndGetCommand()
        {
            if (Cmd is ActionMotor actionMotor)
            {
                var cmd = GetCommand();
                actionMotor.Action = cmd.Action;
                actionMotor.Position = cmd.Position;
                actionMotor.Tilt = cmd.Tilt;
                actionMotor.Step = cmd.Step;
                actionMotor.ActionDigital = cmd.ActionDigital;
                actionMotor.Disable = cmd.Disable;
                actionMotor.DisableFlags = cmd.DisableFlags;
                actionMotor.Enable = cmd.Enable;

                return actionMotor;
            }
            else
            {
                return Cmd;
            }
        }

        /// <summary>
        /// Builds a fresh ActionMotor from the current properties. It does not touch Cmd, so
        /// OnGetModified can compare against it and OnSaveAndGetCommand can copy from it.
        /// </summary>
        private ActionMotor GetCommand()
        {
            var cmd = new ActionMotor()
            { 
                Action = Action, 
                Position = Position,
                Tilt = Tilt,
                Step = Step,
                ActionDigital = ActionDigital,
                Disable = ActionDisable,
                DisableFlags = 0,
                Enable = 0
            };

            // Packs the six disable flags into distinct bits. For example, light and rain set give
            // 2 + 16 = 18. OnPasteCommand reads the same bits back.
            var flag = 0;

            flag += DisableFlagDigital ? 1 : 0;
            flag += DisableFlagLight ? 2 : 0;
            flag += DisableFlagWind ? 4 : 0;
            flag += DisableFlagTemperature ? 8 : 0;
            flag += DisableFlagRain ? 16 : 0;
            flag += DisableFlagAnalog ? 32 : 0;

            cmd.DisableFlags = flag;

            // Each condition uses two bits: the lower bit when enabled and On, the upper bit when
            // enabled and Off, and neither when disabled. For example, light On (4) plus wind Off
            // (32) plus And (4096) give 4132.
            var enable = 0;

            if (EnableDigital)
            { 
                enable += EnableDigitalValue > 0 ? 1 : 2;
            }
            if (EnableLight)
            {
                enable += EnableLightValue > 0 ? 4 : 8;
            }
            if (EnableWind)
            {
                enable += EnableWindValue > 0 ? 16 : 32;
            }
            if (EnableTemperature)
            {
                enable += EnableTemperatureValue > 0 ? 64 : 128;
            }
            if (EnableRain)
            {
                enable += EnableRainValue > 0 ? 256 : 512;
            }
            if (EnableAnalog)
            {
                enable += EnableAnalogValue > 0 ? 1024 : 2048;
            }

            // Set independently of how many conditions are enabled, but OnRefresh has already
            // forced LogicOrAnd to 0 when fewer than two are enabled.
            if (LogicOrAnd > 0)
            {
                enable += 4096;
            }

            cmd.Enable =  enable;

            return cmd;
        }

        /// <summary>
        /// Reports unsaved edits by packing the current state and comparing it field by field with
        /// the bound command. A command that is not an ActionMotor never counts as modified.
        /// </summary>
        protected override bool OnGetModified()
        {
            if (Cmd is ActionMotor cmd)
            {
                var currCmd = GetCommand();

                // Every field is compared on its packed form, so an Enable*Value of 2 and one of 1
                // look identical, and hidden values such as Position still count.
                return false |
                       cmd.Action != currCmd.Action |
                       cmd.Position != currCmd.Position |
                       cmd.Tilt != currCmd.Tilt |
                       cmd.Step != currCmd.Step |
                       cmd.ActionDigital != currCmd.ActionDigital |
                       cmd.Disable != currCmd.Disable |
                       cmd.DisableFlags != currCmd.DisableFlags |
                       cmd.Enable != currCmd.Enable;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the panel's action summary from a temporary command whose DisableFlags and
        /// Enable are 0. The text therefore depends only on the action fields and ConfigFlags.
        /// </summary>
        protected override void OnRefreshText()
        {
            var cmd = new ActionMotor()
            { 
                Action = Action, 
                ActionDigital = ActionDigital, 
                Disable = ActionDisable,
                DisableFlags = 0,
                Position = Position,
                Tilt = Tilt,
                Step = Step,
                Enable = 0
            };
            
            // ConfigFlags is passed along because the action text depends on the device
            // configuration as well as on the command.
            PanelVm.ActionTxt = MotorEnum.GetActionTxt(cmd, ConfigFlags);
        }

        /// <summary>
        /// Copies every editable property from another panel, but only when that panel's view model
        /// is also a motor panel. Otherwise nothing changes.
        /// </summary>
        protected override void OnCopyFrom(ActionPanelViewModel ap)
        {
            // Wenn beide ActionPanel Motor haben vollführe copy von den inneren properties
            if (ap.ActionPanel.Vm is ActionPanelMotorViewModel apvm)
            {
                // Each assignment goes through its setter, so several changes may request
                // refreshes and text updates along the way; the final Refresh recomputes
                // visibility and masking from the complete copied state.
                Action = apvm.Action;
                Position = apvm.Position;
                Tilt = apvm.Tilt;
                Step = apvm.Step;
                ActionDigital = apvm.ActionDigital;
                ActionDisable = apvm.ActionDisable;
                DisableFlagLight = apvm.DisableFlagLight;
                DisableFlagWind = apvm.DisableFlagWind;
                DisableFlagTemperature = apvm.DisableFlagTemperature;
                DisableFlagRain = apvm.DisableFlagRain;
                DisableFlagDigital = apvm.DisableFlagDigital;
                DisableFlagAnalog = apvm.DisableFlagAnalog;
                EnableLight = apvm.EnableLight;
                EnableLightValue = apvm.EnableLightValue;
                EnableWind = apvm.EnableWind;
                EnableWindValue = apvm.EnableWindValue;
                EnableTemperature = apvm.EnableTemperature;
                EnableTemperatureValue = apvm.EnableTemperatureValue;
                EnableRain = apvm.EnableRain;
                EnableRainValue = apvm.EnableRainValue;
                EnableDigital = apvm.EnableDigital;
                EnableDigitalValue = apvm.EnableDigitalValue;
                EnableAnalog = apvm.EnableAnalog;
                EnableAnalogValue = apvm.EnableAnalogValue;
                LogicOrAnd = apvm.LogicOrAnd;
                Refresh();
            }
        }
  
        /// <summary>
        /// Unpacks an ActionMotor into the properties, the inverse of GetCommand. Anything else is
        /// ignored.
        /// </summary>
        protected override void OnPasteCommand(BaseAction cmd)
        {
            if (cmd is ActionMotor cmdMotor)
            {
                Action = cmdMotor.Action;

                Position = cmdMotor.Position;
                Tilt = cmdMotor.Tilt;
                Step = cmdMotor.Step;

                ActionDigital = cmdMotor.ActionDigital;

                ActionDisable = cmdMotor.Disable;
                // The bit positions match GetCommand. For example, DisableFlags 18 sets light (2)
                // and rain (16) and leaves the other four flags false.
                DisableFlagLight = (cmdMotor.DisableFlags & 2) > 0;
                DisableFlagWind = (cmdMotor.DisableFlags & 4) > 0;
                DisableFlagTemperature = (cmdMotor.DisableFlags & 8) > 0;
                DisableFlagRain = (cmdMotor.DisableFlags & 16) > 0;
                DisableFlagDigital = (cmdMotor.DisableFlags & 1) > 0;
                DisableFlagAnalog = (cmdMotor.DisableFlags & 32) > 0;

                // A condition counts as enabled when either of its two bits is set, and its value
                // becomes 1 only for the lower bit. For example, Enable 4132 gives light enabled
                // with value 1 (4132 & 12 = 4) and wind enabled with value 0 (4132 & 48 = 32).
                // Each Enable property is assigned before its value because the value expression
                // reads it.
                EnableLight = (cmdMotor.Enable & 12) > 0;
                EnableLightValue = EnableLight && (cmdMotor.Enable & 4) > 0 ? 1 : 0;
                EnableWind = (cmdMotor.Enable & 48) > 0;
                EnableWindValue = EnableWind && (cmdMotor.Enable & 16) > 0 ? 1 : 0;
                EnableTemperature = (cmdMotor.Enable & 192) > 0;
                EnableTemperatureValue = EnableTemperature && (cmdMotor.Enable & 64) > 0 ? 1 : 0;
                EnableRain = (cmdMotor.Enable & 768) > 0;
                EnableRainValue = EnableRain && (cmdMotor.Enable & 256) > 0 ? 1 : 0;
                EnableDigital = (cmdMotor.Enable & 3) > 0;
                EnableDigitalValue = EnableDigital && (cmdMotor.Enable & 1) > 0 ? 1 : 0;
                EnableAnalog = (cmdMotor.Enable & 3072) > 0;
                EnableAnalogValue = EnableAnalog && (cmdMotor.Enable & 1024) > 0 ? 1 : 0;          

                // Bit 4096 restores And (1); without it LogicOrAnd becomes Or (0).
                LogicOrAnd = (cmdMotor.Enable & 4096) > 0 ? 1 : 0;

                // The final refresh applies the current ConfigFlags, so a pasted condition for an
                // unconfigured sensor is cleared here along with its value.
                Refresh();
            }
        }

        #endregion Protected Methods

    }
}
