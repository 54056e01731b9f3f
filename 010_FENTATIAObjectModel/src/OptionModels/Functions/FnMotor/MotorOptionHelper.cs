/*
 * Builds the full option set of one motor function and registers it with an option manager.
 * SetupOptions creates each option under one of this class's name constants and takes a fresh id
 * for each from the id helper. It then appends one LocalGroupOptions per LocalGroups name. Finally
 * it adds every option to the manager and gives each one a reference back to that manager.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Light;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Motor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Rain;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Temperature;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Wind;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using Generic = FENTATIA.Localization.Keys.Function.Generic.Parameters;
using Keys = FENTATIA.Localization.Keys.Function.Motor.Options;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor
{
    /// <summary>
    /// Creates the options of a motor function under the names its getters look them up by.
    /// </summary>
    public static class MotorOptionHelper
    {
        /// <summary>
        /// Each constant is the system name that one option in SetupOptions is created with.
        /// Changing a value changes the name that option is registered and found under.
        /// </summary>
        public const string Status = "Status";
        public const string Action = "Action";
        public const string SupportBasicAction = "SupportBasicAction";
        public const string SupportDigitalAutomationAction = "SupportDigitalAutomationAction";
        public const string SupportDisableAction = "SupportDisableAction";
        public const string Printf = "Printf";
        public const string Icon = "Icon";
        public const string UserNote = "UserNote";
        public const string ConfigFlags = "ConfigFlags";
        public const string Title0 = "Title0";
        public const string Title100 = "Title100";
        public const string MotorSettings = "MotorSettings";
        public const string MotorModule = "MotorModule";
        public const string WindControl = "WindControl";
        public const string WindStatus = "WindStatus";
        public const string LightControl = "LightControl";
        public const string LightStatus = "LightStatus";
        public const string TemperatureControl = "TemperatureControl";
        public const string TemperatureStatus = "TemperatureStatus";
        public const string RainControl = "RainControl";
        public const string RainStatus = "RainStatus";
        public const string AnalogControl = "AnalogControl";
        public const string AnalogStatus = "AnalogStatus";
        public const string ParameterAnalogInput = "ParameterAnalogInput";
        public const string TimerDisable = "TimerDisable";
        public const string RtcLocal = "RtcLocal";
        public const string CustomOptions = "CustomOptions";
        /// <summary>
        /// Twelve group names. SetupOptions creates one LocalGroupOptions per name, in this order,
        /// after all the other options.
        /// </summary>
        public static readonly string[] LocalGroups =
        {
            "LocalCommands", "LocalOutputs", "LocalFeedbacks", "LocalWind", "LocalLight", "LocalTemperature", "LocalRain",
            "LocalAnalog", "LocalAnalogInput", "LocalMotorSignal", "LocalMotorModule", "LocalEmergency"
        };

        public static void SetupOptions(int fxId, IIdHelper uidHlp, IOptionManager optionManager)
        {
            // Each entry takes a new id from uidHlp as the list is built, so ids follow this
            // order. MotorAction appears four times, told apart only by its system name and label
            // key. ConfigFlags is created with OUTPUT_SIGNAL_IS_MOTOR (1) in hexadecimal, so
            // IsTiltActivated reads it as tilt off. TimerDisable is created with 0, 86399 and 300;
            // 86399 equals 24 * 3600 - 1, the same bound MotorStatus gives its own TimerDisable.
            IList<FunctionOptionBase> lstOption = new List<FunctionOptionBase>()
            {
                new MotorStatus(uidHlp.GetNewId(), fxId, Status, Generic.Status),
                new MotorAction(uidHlp.GetNewId(), fxId, Action, Generic.Action),
                new MotorAction(uidHlp.GetNewId(), fxId, SupportBasicAction, Keys.BasicAction),
                new MotorAction(uidHlp.GetNewId(), fxId, SupportDigitalAutomationAction, Keys.DigitalAutomationAction),
                new MotorAction(uidHlp.GetNewId(), fxId, SupportDisableAction, Keys.DisableAction),
                FunctionOptionHelper.GetOptionInt(Printf, fxId, uidHlp, 0, 0, 0, FormatEnum.Integer, string.Empty, Generic.LogEnable),
                FunctionOptionHelper.GetOptionString(Icon, fxId, uidHlp, "Motor0", Generic.Icon),
                FunctionOptionHelper.GetOptionString(UserNote, fxId, uidHlp, string.Empty, Generic.UserNote),
                FunctionOptionHelper.GetOptionInt(ConfigFlags, fxId, uidHlp, 0, int.MaxValue, (int)MotorEnum.ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR, FormatEnum.Hexadecimal, string.Empty, Generic.Flags),
                FunctionOptionHelper.GetOptionString(Title0, fxId, uidHlp, string.Empty, Keys.Title0),
                FunctionOptionHelper.GetOptionString(Title100, fxId, uidHlp, string.Empty, Keys.Title100),
                new MotorSettings(uidHlp.GetNewId(), fxId, MotorSettings, Keys.MotorSettings),
                new MotorModule(uidHlp.GetNewId(), fxId, MotorModule, Keys.MotorModule),
                new WindControl(uidHlp.GetNewId(), fxId, WindControl, Keys.WindControl),
                new WindStatus(uidHlp.GetNewId(), fxId, WindStatus, Keys.WindStatus),
                new LightControl(uidHlp.GetNewId(), fxId, LightControl, Keys.LightControl),
                new LightStatus(uidHlp.GetNewId(), fxId, LightStatus, Keys.LightStatus),
                new TemperatureControl(uidHlp.GetNewId(), fxId, TemperatureControl, Keys.TemperatureControl),
                new TemperatureStatus(uidHlp.GetNewId(), fxId, TemperatureStatus, Keys.TemperatureStatus),
                new RainControl(uidHlp.GetNewId(), fxId, RainControl, Keys.RainControl),
                new RainStatus(uidHlp.GetNewId(), fxId, RainStatus, Keys.RainStatus),
                new AnalogControl(uidHlp.GetNewId(), fxId, AnalogControl, Keys.AnalogControl),
                new AnalogStatus(uidHlp.GetNewId(), fxId, AnalogStatus, Keys.AnalogStatus),
                new ParameterAnalogInput(uidHlp.GetNewId(), fxId, ParameterAnalogInput, Keys.AnalogInput),
                FunctionOptionHelper.GetOptionInt(TimerDisable, fxId, uidHlp, 0, 86399, 300, FormatEnum.EngineeringTimeSecond, "EngTimeSec", Keys.TimerDisable),
                new RtcActivities(uidHlp.GetNewId(), fxId, RtcLocal, Generic.RtcActivities),
                FunctionOptionHelper.GetOptionInt(CustomOptions, fxId, uidHlp, 0, 0, 0, FormatEnum.Integer),
            };
            // The local groups are appended after the fixed options, so they take the last ids.
            foreach (string grp in LocalGroups)
                lstOption.Add(new LocalGroupOptions(uidHlp.GetNewId(), fxId, grp));

            foreach (FunctionOptionBase item in lstOption)
            {
                // Every option, local groups included, is first handed to the manager and then
                // given that manager as its OptionManager, so each ends up both registered and
                // linked back.
                optionManager.Add(item);

                item.OptionManager = optionManager;
            }
        }
    }
}
