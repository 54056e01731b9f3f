/*
 * Registers a motor function with the shared Project instance for JSON output, trimming the
 * optional parts by its configuration flags. After BaseJson takes the function, an FnMotor hands
 * over its twelve fixed property values and its command and feedback links. The ConfigFlags value,
 * itself registered above, is then cast to MotorEnum.ConfigFlagsBit, and each set bit adds one
 * group. Five bits add a control and status pair with a link, for wind, rain, daylight,
 * temperature and analog control. One bit adds the analog input with its link, and four others
 * each add a single extra link.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjMotor : BaseJson
    {
        public FjMotor(IFunction iFun) : base(iFun)
        {
            // If the predefined function is null or not an FnMotor, the constructor stops here and
            // no property or link is registered.
            if (!(iFun.GetAsPredefinedFunction() is FnMotor fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.ConfigFlags);
            Project.GetInstance().AddToProperties(this, fun.MotorSettings);
            Project.GetInstance().AddToProperties(this, fun.MotorModule);
            Project.GetInstance().AddToProperties(this, fun.Title0);
            Project.GetInstance().AddToProperties(this, fun.Title100);
            Project.GetInstance().AddToProperties(this, fun.TimerDisable);
            Project.GetInstance().AddToProperties(this, fun.CustomOptions);
            Project.GetInstance().AddToProperties(this, fun.RtcLocal);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);

            // The optional properties come after the always-present links, so from here on the
            // calls to Project alternate between properties and links. Bits are tested
            // independently, so any mix of groups can appear. For example, with only BitRW and
            // BitES set, WindControl, WindStatus and LocalWind are registered, followed by
            // LocalEmergency, and every other group is left out.
            var config = (MotorEnum.ConfigFlagsBit)(fun.ConfigFlags.Content).Value;

            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitRW))
            {
                Project.GetInstance().AddToProperties(this, fun.WindControl);
                Project.GetInstance().AddToProperties(this, fun.WindStatus);
                Project.GetInstance().AddToLinks(this, fun.LocalWind);
            }
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitRD))
            {
                Project.GetInstance().AddToProperties(this, fun.RainControl);
                Project.GetInstance().AddToProperties(this, fun.RainStatus);
                Project.GetInstance().AddToLinks(this, fun.LocalRain);
            }
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitRN))
            {
                Project.GetInstance().AddToProperties(this, fun.LightControl);
                Project.GetInstance().AddToProperties(this, fun.LightStatus);
                Project.GetInstance().AddToLinks(this, fun.LocalDayLight);
            }
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitRE))
            {
                Project.GetInstance().AddToProperties(this, fun.TemperatureControl);
                Project.GetInstance().AddToProperties(this, fun.TemperatureStatus);
                Project.GetInstance().AddToLinks(this, fun.LocalTemperature);
            }
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitRT))
            {
                Project.GetInstance().AddToProperties(this, fun.AnalogControl);
                Project.GetInstance().AddToProperties(this, fun.AnalogStatus);
                Project.GetInstance().AddToLinks(this, fun.LocalAnalog);
            }
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitAN))
            {
                Project.GetInstance().AddToProperties(this, fun.AnalogInput);
                Project.GetInstance().AddToLinks(this, fun.LocalAnalogInput);
            }

            // These four bits add only links, never properties, and are checked after all the
            // property-bearing groups.
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitCM)) Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitRM)) Project.GetInstance().AddToLinks(this, fun.LocalMotorSignal);
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitEM)) Project.GetInstance().AddToLinks(this, fun.LocalMotorModule);
            if (config.HasFlag(MotorEnum.ConfigFlagsBit.BitES)) Project.GetInstance().AddToLinks(this, fun.LocalEmergency);
        }
    }
}
