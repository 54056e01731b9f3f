/*
 * Backs the detail panel of a motor function: OnBind turns the bound function into an FnMotor,
 * builds an action panel for custom commands, reads the motor's configuration flags once, and from
 * them fills localized captions and the visibility of the tilt row, the command buttons and each
 * sensor section. Every property setter compares with the stored value and raises a change
 * notification only on a real change, so bound views refresh once per change. OnCmdExexute
 * dispatches the string parameters sent by the view. Editor commands open modal dialogs bound to
 * FxModel. Motion commands and "Custom" write all fields of FxModel.Action and then ask OptManager
 * to send that parameter to the controller. Commands read FxModel, so they depend on a successful
 * OnBind; OnUnbind clears it.
 */
namespace FENTATIA.UI.MainPanel.DetailFunction.Motor
{
    using System;
    using System.Windows;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.AutomationAnalogEditor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.BasicEditor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.InputSettingsEditor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.LightEditor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.MotorEditor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.RainEditor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.TemperatureEditor;
    using FENTATIA.UI.FunctionManagers.FxMotor.LiveEditor.WindEditor;
    using FENTATIA.UI.PanelEditors.ActionPanels;
    using FENTATIA.UI.Windows.RtcLocalEditor;

    /// <summary>
    /// Uses the OnBind, OnUnbind and OnCmdExexute overrides as its entry points. The bindable
    /// properties below are plain backing-field wrappers, grouped per section: motor status, wind,
    /// light, temperature, rain, analog and input settings.
    /// </summary>
    public class MotorViewModel : DetailFunctionBase
    {
        /// <summary>
        /// The motor resolved by OnBind. It is null when the bound function is not an FnMotor, and
        /// again after OnUnbind. The command handlers and SendCmd dereference it without a check,
        /// so they need a bound motor.
        /// </summary>
        public FnMotor FxModel;

        /// <summary>
        /// Each status item has a value field and a matching Txt field. OnBind fills the Txt fields
        /// with captions localized from the model's LocalizationKey.
        /// </summary>
        private string state;
        private string stateTxt;
        private string position;
        private string positionTxt;
        private string tilt;
        private string tiltTxt;
        /// <summary>
        /// Starts Collapsed, matching a non-positional motor until OnBind reads the
        /// MotorIsPositional flag.
        /// </summary>
        private Visibility tiltVisibility = Visibility.Collapsed;
        private string timerDisable;
        private string timerDisableTxt;
        /// <summary>
        /// Unlike the Visibility fields, these two are plain bools. OnBind derives both from the
        /// configuration flags; tiltVisible also requires commandsVisible.
        /// </summary>
        private bool commandsVisible;
        private bool tiltVisible;

        /// <summary>
        /// Wind section fields. The section starts collapsed, while the two extra visibility fields
        /// have no initializer and so hold default(Visibility), which in WPF is Visible.
        /// </summary>
        private Visibility windVisibility = Visibility.Collapsed;
        /// <summary>
        /// No initializer, so the value is Visible (the zero value of the WPF Visibility enum)
        /// until something assigns it.
        /// </summary>
        private Visibility windVisibilitySpHighest;
        private Visibility windVisibilityInvalid;
        private string windState;
        private string windVar;
        private string windSpLow;
        private string windSpHigh;
        private string windDelay;
        private string windStateTxt;
        private string windVarTxt;
        private string windSpLowTxt;
        private string windSpHighTxt;
        private string windDelayTxt;

        /// <summary>
        /// Light section fields, laid out like the wind group: a section visibility starting
        /// Collapsed, two extra visibilities defaulting to Visible, then values and captions.
        /// </summary>
        private Visibility lightVisibility = Visibility.Collapsed;
        private Visibility lightVisibilitySpHighest;
        private Visibility lightVisibilityInvalid;
        private string lightState;
        private string lightVar;
        private string lightSpLow;
        private string lightSpHigh;
        private string lightDelay;
        private string lightStateTxt;
        private string lightVarTxt;
        private string lightSpLowTxt;
        private string lightSpHighTxt;
        private string lightDelayTxt;

        /// <summary>
        /// Temperature section fields, in the same layout as the wind and light groups.
        /// </summary>
        private Visibility temperatureVisibility = Visibility.Collapsed;
        private Visibility temperatureVisibilitySpHighest;
        private Visibility temperatureVisibilityInvalid;
        private string temperatureState;
        private string temperatureVar;
        private string temperatureSpLow;
        private string temperatureSpHigh;
        private string temperatureDelay;
        private string temperatureStateTxt;
        private string temperatureVarTxt;
        private string temperatureSpLowTxt;
        private string temperatureSpHighTxt;
        private string temperatureDelayTxt;

        /// <summary>
        /// Rain section fields. Unlike the other sensors it has no setpoints or extra visibilities,
        /// only an on delay and an off delay.
        /// </summary>
        private Visibility rainVisibility = Visibility.Collapsed;
        private string rainState;
        private string rainVar;
        private string rainDelayOn;
        private string rainDelayOff;
        private string rainStateTxt;
        private string rainVarTxt;
        private string rainDelayOnTxt;
        private string rainDelayOffTxt;

        /// <summary>
        /// Analog section fields, in the same layout as wind, light and temperature.
        /// </summary>
        private Visibility analogVisibility = Visibility.Collapsed;
        private Visibility analogVisibilitySpHighest;
        private Visibility analogVisibilityInvalid;
        private string analogState;
        private string analogVar;
        private string analogSpLow;
        private string analogSpHigh;
        private string analogDelay;
        private string analogStateTxt;
        private string analogVarTxt;
        private string analogSpLowTxt;
        private string analogSpHighTxt;
        private string analogDelayTxt;

        /// <summary>
        /// Starts Collapsed; OnBind shows it only when the NoCustomCommandButtons flag is set.
        /// </summary>
        private Visibility inputSettingsVisibility = Visibility.Collapsed;

        /// <summary>
        /// The same setter pattern is used by every property in this class: compare with the stored
        /// value, return early if it is unchanged, otherwise store it and raise PropertyChanged
        /// with the property's name.
        /// </summary>
        public string State
        {
            get { return this.state; }
            set
            {
                // Ordinal comparison treats two nulls as equal, but treats null and an empty
                // string as different. Replacing null with "" therefore still raises a
                // notification.
                if (string.Equals(this.state, value, StringComparison.Ordinal)) return;
                this.state = value;
                // The literal must match the property name exactly. If the property is renamed
                // without updating this string, bindings stop hearing about changes.
                OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Caption for the state row, set in OnBind from FxModel.Status.State.
        /// </summary>
        public string StateTxt
        {
            get
            {
                return this.stateTxt;
            }

            set
            {
                if (string.Equals(this.stateTxt, value, StringComparison.Ordinal)) return;
                this.stateTxt = value;
                OnPropertyChanged("StateTxt");
            }
        }

        public string Position
        {
            get { return this.position; }
            set
            {
                if (string.Equals(this.position, value, StringComparison.Ordinal)) return;
                this.position = value;
                OnPropertyChanged("Position");
            }
        }

        /// <summary>
        /// Caption for the position row, set in OnBind from FxModel.Status.Position.
        /// </summary>
        public string PositionTxt
        {
            get { return this.positionTxt; }
            set
            {
                if (string.Equals(this.positionTxt, value, StringComparison.Ordinal)) return;
                this.positionTxt = value;
                OnPropertyChanged("PositionTxt");
            }
        }


        public string Tilt
        {
            get { return this.tilt; }
            set
            {
                if (string.Equals(this.tilt, value, StringComparison.Ordinal)) return;
                this.tilt = value;
                OnPropertyChanged("Tilt");
            }
        }

        /// <summary>
        /// Caption for the tilt row, set in OnBind from FxModel.Status.Tilt.
        /// </summary>
        public string TiltTxt
        {
            get
            {
                return this.tiltTxt;
            }

            set
            {
                if (string.Equals(this.tiltTxt, value, StringComparison.Ordinal)) return;
                this.tiltTxt = value;
                OnPropertyChanged("TiltTxt");
            }
        }

        /// <summary>
        /// Visible only when the configuration flags mark the motor as positional. Unlike
        /// TiltVisible, it ignores the NoCustomCommandButtons flag.
        /// </summary>
        public Visibility TiltVisibility
        {
            get
            {
                return this.tiltVisibility;
            }

            set
            {
                // Visibility is an enum, so a plain equality check is enough here.
                if (this.tiltVisibility == value) return;
                this.tiltVisibility = value;
                OnPropertyChanged("TiltVisibility");
            }
        }


        public string TimerDisable
        {
            get { return this.timerDisable; }
            set
            {
                if (string.Equals(this.timerDisable, value, StringComparison.Ordinal)) return;
                this.timerDisable = value;
                OnPropertyChanged("TimerDisable");
            }
        }

        /// <summary>
        /// Caption for the timer-disable row, set in OnBind from FxModel.Status.TimerDisable.
        /// </summary>
        public string TimerDisableTxt
        {
            get
            {
                return this.timerDisableTxt;
            }

            set
            {
                if (string.Equals(this.timerDisableTxt, value, StringComparison.Ordinal)) return;
                this.timerDisableTxt = value;
                OnPropertyChanged("TimerDisableTxt");
            }
        }

        /// <summary>
        /// True when the NoCustomCommandButtons flag is clear. InputSettingsVisibility is set from
        /// the same flag but the opposite way, so only one of the two appears.
        /// </summary>
        public bool CommandsVisible
        {
            get
            {
                return this.commandsVisible;
            }

            set
            {
                if (this.commandsVisible == value) return;
                this.commandsVisible = value;
                OnPropertyChanged("CommandsVisible");
            }
        }

        /// <summary>
        /// True only for a positional motor whose command buttons are shown. Example: a positional
        /// motor with NoCustomCommandButtons set gets TiltVisibility Visible but TiltVisible false.
        /// </summary>
        public bool TiltVisible
        {
            get
            {
                return this.tiltVisible;
            }

            set
            {
                if (this.tiltVisible == value) return;
                this.tiltVisible = value;
                OnPropertyChanged("TiltVisible");
            }
        }

        /// <summary>
        /// Reset to Collapsed at the start of every OnBind and set to Visible only when the
        /// WindSensor flag is present.
        /// </summary>
        public Visibility WindVisibility
        {
            get
            {
                return this.windVisibility;
            }

            set
            {
                if (this.windVisibility == value) return;
                this.windVisibility = value;
                OnPropertyChanged("WindVisibility");
            }
        }

        /// <summary>
        /// Never assigned in OnBind, so it keeps the enum default Visible unless a binding writes
        /// it.
        /// </summary>
        public Visibility WindVisibilitySpHighest
        {
            get
            {
                return this.windVisibilitySpHighest;
            }

            set
            {
                if (this.windVisibilitySpHighest == value) return;
                this.windVisibilitySpHighest = value;
                OnPropertyChanged("WindVisibilitySpHighest");
            }
        }
        public Visibility WindVisibilityInvalid
        {
            get
            {
                return this.windVisibilityInvalid;
            }

            set
            {
                if (this.windVisibilityInvalid == value) return;
                this.windVisibilityInvalid = value;
                OnPropertyChanged("WindVisibilityInvalid");
            }
        }

        /// <summary>
        /// Value properties of the wind section. Their captions are the Txt properties below, which
        /// OnBind fills from FxModel.WindStatus.
        /// </summary>
        public string WindState
        {
            get
            {
                return this.windState;
            }

            set
            {
                if (string.Equals(this.windState, value, StringComparison.Ordinal)) return;
                this.windState = value;
                OnPropertyChanged("WindState");
            }
        }
        public string WindVar
        {
            get
            {
                return this.windVar;
            }

            set
            {
                if (string.Equals(this.windVar, value, StringComparison.Ordinal)) return;
                this.windVar = value;
                OnPropertyChanged("WindVar");
            }
        }
        public string WindSpLow
        {
            get
            {
                return this.windSpLow;
            }

            set
            {
                if (string.Equals(this.windSpLow, value, StringComparison.Ordinal)) return;
                this.windSpLow = value;
                OnPropertyChanged("WindSpLow");
            }
        }
        public string WindSpHigh
        {
            get
            {
                return this.windSpHigh;
            }

            set
            {
                if (string.Equals(this.windSpHigh, value, StringComparison.Ordinal)) return;
                this.windSpHigh = value;
                OnPropertyChanged("WindSpHigh");
            }
        }

        public string WindDelay
        {
            get
            {
                return this.windDelay;
            }

            set
            {
                if (string.Equals(this.windDelay, value, StringComparison.Ordinal)) return;
                this.windDelay = value;
                OnPropertyChanged("WindDelay");
            }
        }

        public string WindStateTxt
        {
            get
            {
                return this.windStateTxt;
            }
            set
            {
                if (string.Equals(this.windStateTxt, value, StringComparison.Ordinal)) return;
                this.windStateTxt = value;
                OnPropertyChanged("WindStateTxt");
            }
        }
        /// <summary>
        /// Caption for the measured wind value, taken from WindStatus.Wind.
        /// </summary>
        public string WindVarTxt
        {
            get
            {
                return this.windVarTxt;
            }
            set
            {
                if (string.Equals(this.windVarTxt, value, StringComparison.Ordinal)) return;
                this.windVarTxt = value;
                OnPropertyChanged("WindVarTxt");
            }
        }
        public string WindSpLowTxt
        {
            get
            {
                return this.windSpLowTxt;
            }
            set
            {
                if (string.Equals(this.windSpLowTxt, value, StringComparison.Ordinal)) return;
                this.windSpLowTxt = value;
                OnPropertyChanged("WindSpLowTxt");
            }
        }
        public string WindSpHighTxt
        {
            get
            {
                return this.windSpHighTxt;
            }
            set
            {
                if (string.Equals(this.windSpHighTxt, value, StringComparison.Ordinal)) return;
                this.windSpHighTxt = value;
                OnPropertyChanged("WindSpHighTxt");
            }
        }
        public string WindDelayTxt
        {
            get
            {
                return this.windDelayTxt;
            }
            set
            {
                if (string.Equals(this.windDelayTxt, value, StringComparison.Ordinal)) return;
                this.windDelayTxt = value;
                OnPropertyChanged("WindDelayTxt");
            }
        }

        /// <summary>
        /// Reset to Collapsed at every OnBind and shown only when the LightSensor flag is set.
        /// </summary>
        public Visibility LightVisibility
        {
            get
            {
                return this.lightVisibility;
            }

            set
            {
                if (this.lightVisibility == value) return;
                this.lightVisibility = value;
                OnPropertyChanged("LightVisibility");
            }
        }

        public Visibility LightVisibilitySpHighest
        {
            get
            {
                return this.lightVisibilitySpHighest;
            }

            set
            {
                if (this.lightVisibilitySpHighest == value) return;
                this.lightVisibilitySpHighest = value;
                OnPropertyChanged("LightVisibilitySpHighest");
            }
        }
        public Visibility LightVisibilityInvalid
        {
            get
            {
                return this.lightVisibilityInvalid;
            }

            set
            {
                if (this.lightVisibilityInvalid == value) return;
                this.lightVisibilityInvalid = value;
                OnPropertyChanged("LightVisibilityInvalid");
            }
        }

        /// <summary>
        /// Value properties of the light section. The matching captions come from
        /// FxModel.LightStatus.
        /// </summary>
        public string LightState
        {
            get
            {
                return this.lightState;
            }

            set
            {
                if (string.Equals(this.lightState, value, StringComparison.Ordinal)) return;
                this.lightState = value;
                OnPropertyChanged("LightState");
            }
        }
        public string LightVar
        {
            get
            {
                return this.lightVar;
            }

            set
            {
                if (string.Equals(this.lightVar, value, StringComparison.Ordinal)) return;
                this.lightVar = value;
                OnPropertyChanged("LightVar");
            }
        }
        public string LightSpLow
        {
            get
            {
                return this.lightSpLow;
            }

            set
            {
                if (string.Equals(this.lightSpLow, value, StringComparison.Ordinal)) return;
                this.lightSpLow = value;
                OnPropertyChanged("LightSpLow");
            }
        }
        public string LightSpHigh
        {
            get
            {
                return this.lightSpHigh;
            }

            set
            {
                if (string.Equals(this.lightSpHigh, value, StringComparison.Ordinal)) return;
                this.lightSpHigh = value;
                OnPropertyChanged("LightSpHigh");
            }
        }

        public string LightDelay
        {
            get
            {
                return this.lightDelay;
            }

            set
            {
                if (string.Equals(this.lightDelay, value, StringComparison.Ordinal)) return;
                this.lightDelay = value;
                OnPropertyChanged("LightDelay");
            }
        }

        public string LightStateTxt
        {
            get
            {
                return this.lightStateTxt;
            }
            set
            {
                if (string.Equals(this.lightStateTxt, value, StringComparison.Ordinal)) return;
                this.lightStateTxt = value;
                OnPropertyChanged("LightStateTxt");
            }
        }
        /// <summary>
        /// Caption for the measured light value, taken from LightStatus.Lux.
        /// </summary>
        public string LightVarTxt
        {
            get
            {
                return this.lightVarTxt;
            }
            set
            {
                if (string.Equals(this.lightVarTxt, value, StringComparison.Ordinal)) return;
                this.lightVarTxt = value;
                OnPropertyChanged("LightVarTxt");
            }
        }
        public string LightSpLowTxt
        {
            get
            {
                return this.lightSpLowTxt;
            }
            set
            {
                if (string.Equals(this.lightSpLowTxt, value, StringComparison.Ordinal)) return;
                this.lightSpLowTxt = value;
                OnPropertyChanged("LightSpLowTxt");
            }
        }
        public string LightSpHighTxt
        {
            get
            {
                return this.lightSpHighTxt;
            }
            set
            {
                if (string.Equals(this.lightSpHighTxt, value, StringComparison.Ordinal)) return;
                this.lightSpHighTxt = value;
                OnPropertyChanged("LightSpHighTxt");
            }
        }

        public string LightDelayTxt
        {
            get
            {
                return this.lightDelayTxt;
            }
            set
            {
                if (string.Equals(this.lightDelayTxt, value, StringComparison.Ordinal)) return;
                this.lightDelayTxt = value;
                OnPropertyChanged("LightDelayTxt");
            }
        }

        /// <summary>
        /// Reset to Collapsed at every OnBind and shown only when the TemperatureSensor flag is
        /// set.
        /// </summary>
        public Visibility TemperatureVisibility
        {
            get
            {
                return this.temperatureVisibility;
            }

            set
            {
                if (this.temperatureVisibility == value) return;
                this.temperatureVisibility = value;
                OnPropertyChanged("TemperatureVisibility");
            }
        }
        public Visibility TemperatureVisibilitySpHighest
        {
            get
            {
                return this.temperatureVisibilitySpHighest;
            }

            set
            {
                if (this.temperatureVisibilitySpHighest == value) return;
                this.temperatureVisibilitySpHighest = value;
                OnPropertyChanged("TemperatureVisibilitySpHighest");
            }
        }
        public Visibility TemperatureVisibilityInvalid
        {
            get
            {
                return this.temperatureVisibilityInvalid;
            }

            set
            {
                if (this.temperatureVisibilityInvalid == value) return;
                this.temperatureVisibilityInvalid = value;
                OnPropertyChanged("TemperatureVisibilityInvalid");
            }
        }

        /// <summary>
        /// Value properties of the temperature section. The matching captions come from
        /// FxModel.TemperatureStatus.
        /// </summary>
        public string TemperatureState
        {
            get
            {
                return this.temperatureState;
            }

            set
            {
                if (string.Equals(this.temperatureState, value, StringComparison.Ordinal)) return;
                this.temperatureState = value;
                OnPropertyChanged("TemperatureState");
            }
        }
        public string TemperatureVar
        {
            get
            {
                return this.temperatureVar;
            }

            set
            {
                if (string.Equals(this.temperatureVar, value, StringComparison.Ordinal)) return;
                this.temperatureVar = value;
                OnPropertyChanged("TemperatureVar");
            }
        }
        public string TemperatureSpLow
        {
            get
            {
                return this.temperatureSpLow;
            }

            set
            {
                if (string.Equals(this.temperatureSpLow, value, StringComparison.Ordinal)) return;
                this.temperatureSpLow = value;
                OnPropertyChanged("TemperatureSpLow");
            }
        }
        public string TemperatureSpHigh
        {
            get
            {
                return this.temperatureSpHigh;
            }

            set
            {
                if (string.Equals(this.temperatureSpHigh, value, StringComparison.Ordinal)) return;
                this.temperatureSpHigh = value;
                OnPropertyChanged("TemperatureSpHigh");
            }
        }


        public string TemperatureDelay
        {
            get
            {
                return this.temperatureDelay;
            }

            set
            {
                if (string.Equals(this.temperatureDelay, value, StringComparison.Ordinal)) return;
                this.temperatureDelay = value;
                OnPropertyChanged("TemperatureDelay");
            }
        }

        public string TemperatureStateTxt
        {
            get
            {
                return this.temperatureStateTxt;
            }
            set
            {
                if (string.Equals(this.temperatureStateTxt, value, StringComparison.Ordinal)) return;
                this.temperatureStateTxt = value;
                OnPropertyChanged("TemperatureStateTxt");
            }
        }

        /// <summary>
        /// Caption for the measured temperature, taken from TemperatureStatus.Temperature.
        /// </summary>
        public string TemperatureVarTxt
        {
            get
            {
                return this.temperatureVarTxt;
            }
            set
            {
                if (string.Equals(this.temperatureVarTxt, value, StringComparison.Ordinal)) return;
                this.temperatureVarTxt = value;
                OnPropertyChanged("TemperatureVarTxt");
            }
        }
        public string TemperatureSpLowTxt
        {
            get
            {
                return this.temperatureSpLowTxt;
            }
            set
            {
                if (string.Equals(this.temperatureSpLowTxt, value, StringComparison.Ordinal)) return;
                this.temperatureSpLowTxt = value;
                OnPropertyChanged("TemperatureSpLowTxt");
            }
        }
        public string TemperatureSpHighTxt
        {
            get
            {
                return this.temperatureSpHighTxt;
            }
            set
            {
                if (string.Equals(this.temperatureSpHighTxt, value, StringComparison.Ordinal)) return;
                this.temperatureSpHighTxt = value;
                OnPropertyChanged("TemperatureSpHighTxt");
            }
        }
        public string TemperatureDelayTxt
        {
            get
            {
                return this.temperatureDelayTxt;
            }
            set
            {
                if (string.Equals(this.temperatureDelayTxt, value, StringComparison.Ordinal)) return;
                this.temperatureDelayTxt = value;
                OnPropertyChanged("TemperatureDelayTxt");
            }
        }

        /// <summary>
        /// Reset to Collapsed at every OnBind and shown only when the RainSensor flag is set.
        /// </summary>
        public Visibility RainVisibility
        {
            get
            {
                return this.rainVisibility;
            }

            set
            {
                if (this.rainVisibility == value) return;
                this.rainVisibility = value;
                OnPropertyChanged("RainVisibility");
            }
        }

        public string RainState
        {
            get
            {
                return this.rainState;
            }

            set
            {
                if (string.Equals(this.rainState, value, StringComparison.Ordinal)) return;
                this.rainState = value;
                OnPropertyChanged("RainState");
            }
        }
        public string RainVar
        {
            get
            {
                return this.rainVar;
            }

            set
            {
                if (string.Equals(this.rainVar, value, StringComparison.Ordinal)) return;
                this.rainVar = value;
                OnPropertyChanged("RainVar");
            }
        }
        /// <summary>
        /// Rain delays come as an on/off pair instead of the single Delay used by the other sensor
        /// sections.
        /// </summary>
        public string RainDelayOn
        {
            get
            {
                return this.rainDelayOn;
            }

            set
            {
                if (string.Equals(this.rainDelayOn, value, StringComparison.Ordinal)) return;
                this.rainDelayOn = value;
                OnPropertyChanged("RainDelayOn");
            }
        }

        public string RainDelayOff
        {
            get
            {
                return this.rainDelayOff;
            }

            set
            {
                if (string.Equals(this.rainDelayOff, value, StringComparison.Ordinal)) return;
                this.rainDelayOff = value;
                OnPropertyChanged("RainDelayOff");
            }
        }

        public string RainStateTxt
        {
            get
            {
                return this.rainStateTxt;
            }
            set
            {
                if (string.Equals(this.rainStateTxt, value, StringComparison.Ordinal)) return;
                this.rainStateTxt = value;
                OnPropertyChanged("RainStateTxt");
            }
        }
        /// <summary>
        /// Caption for the rain value, taken from RainStatus.Rain.
        /// </summary>
        public string RainVarTxt
        {
            get
            {
                return this.rainVarTxt;
            }
            set
            {
                if (string.Equals(this.rainVarTxt, value, StringComparison.Ordinal)) return;
                this.rainVarTxt = value;
                OnPropertyChanged("RainVarTxt");
            }
        }
        public string RainDelayOnTxt
        {
            get
            {
                return this.rainDelayOnTxt;
            }
            set
            {
                if (string.Equals(this.rainDelayOnTxt, value, StringComparison.Ordinal)) return;
                this.rainDelayOnTxt = value;
                OnPropertyChanged("RainDelayOnTxt");
            }
        }

        public string RainDelayOffTxt
        {
            get
            {
                return this.rainDelayOffTxt;
            }
            set
            {
                if (string.Equals(this.rainDelayOffTxt, value, StringComparison.Ordinal)) return;
                this.rainDelayOffTxt = value;
                OnPropertyChanged("RainDelayOffTxt");
            }
        }

        /// <summary>
        /// Reset to Collapsed at every OnBind and shown only when the AnalogSensor flag is set.
        /// </summary>
        public Visibility AnalogVisibility
        {
            get
            {
                return this.analogVisibility;
            }

            set
            {
                if (this.analogVisibility == value) return;
                this.analogVisibility = value;
                OnPropertyChanged("AnalogVisibility");
            }
        }

        public Visibility AnalogVisibilitySpHighest
        {
            get
            {
                return this.analogVisibilitySpHighest;
            }

            set
            {
                if (this.analogVisibilitySpHighest == value) return;
                this.analogVisibilitySpHighest = value;
                OnPropertyChanged("AnalogVisibilitySpHighest");
            }
        }
        public Visibility AnalogVisibilityInvalid
        {
            get
            {
                return this.analogVisibilityInvalid;
            }

            set
            {
                if (this.analogVisibilityInvalid == value) return;
                this.analogVisibilityInvalid = value;
                OnPropertyChanged("AnalogVisibilityInvalid");
            }
        }

        /// <summary>
        /// Value properties of the analog section. The matching captions come from
        /// FxModel.AnalogStatus.
        /// </summary>
        public string AnalogState
        {
            get
            {
                return this.analogState;
            }

            set
            {
                if (string.Equals(this.analogState, value, StringComparison.Ordinal)) return;
                this.analogState = value;
                OnPropertyChanged("AnalogState");
            }
        }
        public string AnalogVar
        {
            get
            {
                return this.analogVar;
            }

            set
            {
                if (string.Equals(this.analogVar, value, StringComparison.Ordinal)) return;
                this.analogVar = value;
                OnPropertyChanged("AnalogVar");
            }
        }
        public string AnalogSpLow
        {
            get
            {
                return this.analogSpLow;
            }

            set
            {
                if (string.Equals(this.analogSpLow, value, StringComparison.Ordinal)) return;
                this.analogSpLow = value;
                OnPropertyChanged("AnalogSpLow");
            }
        }
        public string AnalogSpHigh
        {
            get
            {
                return this.analogSpHigh;
            }

            set
            {
                if (string.Equals(this.analogSpHigh, value, StringComparison.Ordinal)) return;
                this.analogSpHigh = value;
                OnPropertyChanged("AnalogSpHigh");
            }
        }

        public string AnalogDelay
        {
            get
            {
                return this.analogDelay;
            }

            set
            {
                if (string.Equals(this.analogDelay, value, StringComparison.Ordinal)) return;
                this.analogDelay = value;
                OnPropertyChanged("AnalogDelay");
            }
        }

        public string AnalogStateTxt
        {
            get
            {
                return this.analogStateTxt;
            }
            set
            {
                if (string.Equals(this.analogStateTxt, value, StringComparison.Ordinal)) return;
                this.analogStateTxt = value;
                OnPropertyChanged("AnalogStateTxt");
            }
        }
        /// <summary>
        /// Caption for the analog input, taken from AnalogStatus.Level.
        /// </summary>
        public string AnalogVarTxt
        {
            get
            {
                return this.analogVarTxt;
            }
            set
            {
                if (string.Equals(this.analogVarTxt, value, StringComparison.Ordinal)) return;
                this.analogVarTxt = value;
                OnPropertyChanged("AnalogVarTxt");
            }
        }
        public string AnalogSpLowTxt
        {
            get
            {
                return this.analogSpLowTxt;
            }
            set
            {
                if (string.Equals(this.analogSpLowTxt, value, StringComparison.Ordinal)) return;
                this.analogSpLowTxt = value;
                OnPropertyChanged("AnalogSpLowTxt");
            }
        }
        public string AnalogSpHighTxt
        {
            get
            {
                return this.analogSpHighTxt;
            }
            set
            {
                if (string.Equals(this.analogSpHighTxt, value, StringComparison.Ordinal)) return;
                this.analogSpHighTxt = value;
                OnPropertyChanged("AnalogSpHighTxt");
            }
        }

        public string AnalogDelayTxt
        {
            get
            {
                return this.analogDelayTxt;
            }
            set
            {
                if (string.Equals(this.analogDelayTxt, value, StringComparison.Ordinal)) return;
                this.analogDelayTxt = value;
                OnPropertyChanged("AnalogDelayTxt");
            }
        }

        /// <summary>
        /// Shown only when NoCustomCommandButtons is set, so it takes the place of the custom
        /// command buttons.
        /// </summary>
        public Visibility InputSettingsVisibility
        {
            get { return this.inputSettingsVisibility; }
            set
            {
                if (this.inputSettingsVisibility == value) return;
                this.inputSettingsVisibility = value;
                // Uses nameof instead of a literal, so renaming this property keeps its
                // notification in step.
                OnPropertyChanged(nameof(InputSettingsVisibility));
            }
        }

        /// <summary>
        /// Runs when the panel is bound to a function. It resolves the motor model, builds the
        /// custom-command action panel, and then derives every caption and visibility from one
        /// snapshot of the configuration flags.
        /// </summary>
        protected override void OnBind(IFunction iFun)
        {
            // The `as` cast gives null when the predefined function is not an FnMotor. The early
            // return then leaves every other property, including Action and all visibilities, as
            // the previous bind set them.
            FxModel = FunHelper.GetAsPredefinedFunction(iFun) as FnMotor;
            if (FxModel == null)
            {
                return;
            }

            // A fresh ActionMotor is given to a new action panel along with the part number and
            // the motor. The "Custom" command later reads this panel back through
            // SaveAndGetCommand.
            var act = new ActionMotor();
            Action = new ActionPanelViewModel(act, FxModel.RawFunction.GetPartNumber(), FxModel, false);
            Action.Refresh();

            // The flags are read once, here. A change to ConfigFlags after binding shows up in the
            // panel only after OnBind runs again.
            var configFlags = (MotorEnum.ConfigFlagsBit)FxModel.ConfigFlags.Content.Value;

            StateTxt = FxModel.Status.State.LocalizationKey.Localize(null);
            PositionTxt = FxModel.Status.Position.LocalizationKey.Localize(null);
            TiltTxt = FxModel.Status.Tilt.LocalizationKey.Localize(null);
            TimerDisableTxt = FxModel.Status.TimerDisable.LocalizationKey.Localize(null);
            TiltVisibility = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.MotorIsPositional) ? Visibility.Visible : Visibility.Collapsed;

            // Must run before the next line, because TiltVisible reads the CommandsVisible
            // property, not the flag itself.
            CommandsVisible = !configFlags.HasFlag(MotorEnum.ConfigFlagsBit.NoCustomCommandButtons);
            TiltVisible = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.MotorIsPositional) && CommandsVisible;

            // Each sensor section is collapsed first and switched on only when its flag is set. If
            // a later bind has fewer sensors, a section made visible by an earlier bind is hidden
            // again. The sections start out collapsed through their field initialisers.
            LightVisibility = Visibility.Collapsed;
            WindVisibility = Visibility.Collapsed;
            TemperatureVisibility = Visibility.Collapsed;
            RainVisibility = Visibility.Collapsed;
            AnalogVisibility = Visibility.Collapsed;
            // Sensor blocks are independent: a motor with both LightSensor and WindSensor set
            // shows both sections, and any combination of the five flags works the same way.
            if (configFlags.HasFlag(MotorEnum.ConfigFlagsBit.LightSensor))
            {
                LightVisibility = Visibility.Visible;
                LightStateTxt = FxModel.LightStatus.State.LocalizationKey.Localize(null);
                LightVarTxt = FxModel.LightStatus.Lux.LocalizationKey.Localize(null);
                LightSpLowTxt = FxModel.LightStatus.SpLow.LocalizationKey.Localize(null);
                LightSpHighTxt = FxModel.LightStatus.SpHigh.LocalizationKey.Localize(null);
                LightDelayTxt = FxModel.LightStatus.Delay.LocalizationKey.Localize(null);
            }

            if (configFlags.HasFlag(MotorEnum.ConfigFlagsBit.WindSensor))
            {
                WindVisibility = Visibility.Visible;
                WindStateTxt = FxModel.WindStatus.State.LocalizationKey.Localize(null);
                WindVarTxt = FxModel.WindStatus.Wind.LocalizationKey.Localize(null);
                WindSpLowTxt = FxModel.WindStatus.SpLow.LocalizationKey.Localize(null);
                WindSpHighTxt = FxModel.WindStatus.SpHigh.LocalizationKey.Localize(null);
                WindDelayTxt = FxModel.WindStatus.Delay.LocalizationKey.Localize(null);
            }

            if (configFlags.HasFlag(MotorEnum.ConfigFlagsBit.TemperatureSensor))
            {
                TemperatureVisibility = Visibility.Visible;
                TemperatureStateTxt = FxModel.TemperatureStatus.State.LocalizationKey.Localize(null);
                TemperatureVarTxt = FxModel.TemperatureStatus.Temperature.LocalizationKey.Localize(null);
                TemperatureSpLowTxt = FxModel.TemperatureStatus.SpLow.LocalizationKey.Localize(null);
                TemperatureSpHighTxt = FxModel.TemperatureStatus.SpHigh.LocalizationKey.Localize(null);
                TemperatureDelayTxt = FxModel.TemperatureStatus.Delay.LocalizationKey.Localize(null);
            }

            // The rain block fills four captions instead of five, matching its on/off delay pair.
            if (configFlags.HasFlag(MotorEnum.ConfigFlagsBit.RainSensor))
            {
                RainVisibility = Visibility.Visible;
                RainStateTxt = FxModel.RainStatus.State.LocalizationKey.Localize(null);
                RainVarTxt = FxModel.RainStatus.Rain.LocalizationKey.Localize(null);
                RainDelayOnTxt = FxModel.RainStatus.DelayOn.LocalizationKey.Localize(null);
                RainDelayOffTxt = FxModel.RainStatus.DelayOff.LocalizationKey.Localize(null);
            }

            // The analog block reads AnalogStatus. Its measured value comes from Level and goes
            // into AnalogVarTxt.
            if (configFlags.HasFlag(MotorEnum.ConfigFlagsBit.AnalogSensor))
            {
                AnalogVisibility = Visibility.Visible;
                AnalogStateTxt = FxModel.AnalogStatus.State.LocalizationKey.Localize(null);
                AnalogVarTxt = FxModel.AnalogStatus.Level.LocalizationKey.Localize(null);
                AnalogSpLowTxt = FxModel.AnalogStatus.SpLow.LocalizationKey.Localize(null);
                AnalogSpHighTxt = FxModel.AnalogStatus.SpHigh.LocalizationKey.Localize(null);
                AnalogDelayTxt = FxModel.AnalogStatus.Delay.LocalizationKey.Localize(null);
            }

            // Set last, from the same flag as CommandsVisible but the opposite way. Example: with
            // the flag clear, CommandsVisible is true and this is Collapsed; with it set,
            // CommandsVisible is false and this is Visible.
            InputSettingsVisibility = configFlags.HasFlag(MotorEnum.ConfigFlagsBit.NoCustomCommandButtons) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Clears only the motor reference. Captions, visibilities and the action panel stay as
        /// they were, and commands have no motor to act on until the next successful OnBind.
        /// </summary>
        protected override void OnUnbind()
        {
            FxModel = null;
        }

        /// <summary>
        /// Dispatches on the exact command string from the view; a string matching no case does
        /// nothing. Editor cases open modal dialogs, motion cases go through SendCmd, and "Custom"
        /// sends the action panel's values.
        /// </summary>
        protected override void OnCmdExexute(string parameter)
        {
            switch (parameter)
            {
                // Each editor case builds a new dialog, binds it to the current motor and makes
                // the main window its owner before ShowDialog. ShowDialog blocks this handler
                // until the dialog closes.
                case "OpenMotorEditor":
                    var motorEditor = new FunctionManagers.FxMotor.LiveEditor.MotorEditor.LiveEditorUc();
                    motorEditor.BindFunction(FxModel);
                    motorEditor.Owner = Application.Current.MainWindow;
                    motorEditor.ShowDialog();
                    break;

                // Same pattern as the motor editor, using the wind editor's LiveEditorUc. The
                // class names match across namespaces, so the full namespace picks the editor.
                case "OpenWindEditor":
                    var windEditor = new FunctionManagers.FxMotor.LiveEditor.WindEditor.LiveEditorUc();
                    windEditor.BindFunction(FxModel);
                    windEditor.Owner = Application.Current.MainWindow;
                    windEditor.ShowDialog();
                    break;

                // Light editor dialog, opened in the same way.
                case "OpenLightEditor":
                    var lightEditor = new FunctionManagers.FxMotor.LiveEditor.LightEditor.LiveEditorUc();
                    lightEditor.BindFunction(FxModel);
                    lightEditor.Owner = Application.Current.MainWindow;
                    lightEditor.ShowDialog();
                    break;

                // Temperature editor dialog, opened in the same way.
                case "OpenTemperatureEditor":
                    var temperatureEditor = new FunctionManagers.FxMotor.LiveEditor.TemperatureEditor.LiveEditorUc();
                    temperatureEditor.BindFunction(FxModel);
                    temperatureEditor.Owner = Application.Current.MainWindow;
                    temperatureEditor.ShowDialog();
                    break;

                // Rain editor dialog, opened in the same way.
                case "OpenRainEditor":
                    var rainEditor = new FunctionManagers.FxMotor.LiveEditor.RainEditor.LiveEditorUc();
                    rainEditor.BindFunction(FxModel);
                    rainEditor.Owner = Application.Current.MainWindow;
                    rainEditor.ShowDialog();
                    break;

                // The analog command opens the editor from the AutomationAnalogEditor namespace.
                case "OpenAnalogEditor":
                    var analogEditor = new FunctionManagers.FxMotor.LiveEditor.AutomationAnalogEditor.LiveEditorUc();
                    analogEditor.BindFunction(FxModel);
                    analogEditor.Owner = Application.Current.MainWindow;
                    analogEditor.ShowDialog();
                    break;

                // Opens the editor behind the section that InputSettingsVisibility shows when
                // custom command buttons are off.
                case "OpenInputSettingsEditor":
                    var inputSettingsEditor = new FunctionManagers.FxMotor.LiveEditor.InputSettingsEditor.LiveEditorUc();
                    inputSettingsEditor.BindFunction(FxModel);
                    inputSettingsEditor.Owner = Application.Current.MainWindow;
                    inputSettingsEditor.ShowDialog();
                    break;
                // Basic editor dialog, opened in the same way as the others.
                case "OpenBasicEditor":
                    var basicEditor = new FunctionManagers.FxMotor.LiveEditor.BasicEditor.LiveEditorUc();
                    basicEditor.BindFunction(FxModel);
                    basicEditor.Owner = Application.Current.MainWindow;
                    basicEditor.ShowDialog();
                    break;
                // This dialog is a different class whose BindFunction takes two arguments: the
                // motor's RtcLocal part and the motor itself.
                case "OpenRtcLocal":
                    var rtcLocalEditor = new RtcLocalEditor();
                    rtcLocalEditor.BindFunction(FxModel.RtcLocal, FxModel);
                    rtcLocalEditor.Owner = Application.Current.MainWindow;
                    rtcLocalEditor.ShowDialog();
                    break;

                // Fixed motion commands each map to one MotorEnum.ActionEnum value; SendCmd clears
                // every other action field before sending.
                case "Stop":
                    SendCmd(MotorEnum.ActionEnum.Stop);
                    break;
                case "GoUp":
                    SendCmd(MotorEnum.ActionEnum.Up);
                    break;
                case "GoDown":
                    SendCmd(MotorEnum.ActionEnum.Down);
                    break;
                case "Refresh0":
                    SendCmd(MotorEnum.ActionEnum.Refresh0);
                    break;
                case "Refresh100":
                    SendCmd(MotorEnum.ActionEnum.Refresh100);
                    break;
                case "Tilt0":
                    SendCmd(MotorEnum.ActionEnum.Tilt0);
                    break;
                case "Tilt100":
                    SendCmd(MotorEnum.ActionEnum.Tilt100);
                    break;

                // Reads back the action panel created in OnBind. SaveAndGetCommand's result must
                // be an ActionMotor, or nothing is sent.
                case "Custom":
                    var action = this.Action.SaveAndGetCommand() as ActionMotor;
                    if (action == null) return;
                    // Sends nothing unless at least one of Disable, Action and ActionDigital is
                    // positive. Example: Action 0, Disable 0, ActionDigital 0 with Position 50
                    // returns here; Action 0 with Disable 2 goes on. Position, Tilt, Step and
                    // Enable alone never trigger a send.
                    if (action.Disable <= 0 && action.Action <= 0 && action.ActionDigital <= 0) return;

                    // All eight fields are overwritten, so no value left over from an earlier
                    // command is sent with this one. The panel's ActionDigital goes into
                    // DigitalAutomation.
                    FxModel.Action.Action.Value = action.Action;
                    FxModel.Action.Disable.Value = action.Disable;
                    FxModel.Action.DisableFlags.Value = action.DisableFlags;
                    FxModel.Action.DigitalAutomation.Value = action.ActionDigital;
                    FxModel.Action.Position.Value = action.Position;
                    FxModel.Action.Tilt.Value = action.Tilt;
                    FxModel.Action.Step.Value = action.Step;
                    FxModel.Action.Enable.Value = action.Enable;
                    // Runs only after every field is written, so the parameter named by
                    // Action.ParameterId carries the complete new set when it is sent.
                    OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
                    break;
            }
        }

        /// <summary>
        /// Builds a plain motion command: the chosen action is stored as its integer value and the
        /// seven other fields are zeroed. Example: after a Custom command with Position 50 and Tilt
        /// 30, "GoUp" sends Action (int)Up with Position 0 and Tilt 0.
        /// </summary>
        private void SendCmd(MotorEnum.ActionEnum act)
        {
            FxModel.Action.Action.Value = (int)act;
            FxModel.Action.Disable.Value = 0;
            FxModel.Action.DisableFlags.Value = 0;
            FxModel.Action.DigitalAutomation.Value = 0;
            FxModel.Action.Position.Value = 0;
            FxModel.Action.Tilt.Value = 0;
            FxModel.Action.Step.Value = 0;
            FxModel.Action.Enable.Value = 0;
            // The same send call as the Custom path, so both kinds of command reach the controller
            // through the one parameter identified by ParameterId.
            OptManager.SendParameterDataToController(FxModel.Action.ParameterId.Value);
        }
    }
}
