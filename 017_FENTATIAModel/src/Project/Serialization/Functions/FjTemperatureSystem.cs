/*
 * Registers a temperature-system function with the shared Project instance for JSON output,
 * choosing the optional parts by its Config flags. The Config value, itself registered, is cast to
 * TemperatureSystemEnum.ConfigFlag. The Rtc, Algorithm, PumpHeating and PumpCooling bits each add
 * their own settings, and RtcAndOrAlgorithm needs both Rtc and Algorithm. The timer, the custom
 * value and four link lists follow unconditionally, and the temperature link is added only when
 * Algorithm is set.
 */
using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using FENTATIA.DataAccess;
using static FENTATIA.DataAccess.Extensions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjTemperatureSystem : BaseJson
    {
        public FjTemperatureSystem(IFunction iFun) : base(iFun)
        {
            // A null or non-FnTemperatureSystem predefined function returns here, before Config is
            // read.
            if (!(iFun.GetAsPredefinedFunction() is FnTemperatureSystem fun)) return;
            // properties
            Project.GetInstance().AddToProperties(this, fun.Printf);
            Project.GetInstance().AddToProperties(this, fun.Status);
            Project.GetInstance().AddToProperties(this, fun.Action);
            Project.GetInstance().AddToProperties(this, fun.Icon);
            Project.GetInstance().AddToProperties(this, fun.Config);

            // Each bit is checked on its own, so the heating and cooling pump groups can appear
            // together, separately or not at all.
            var config = (TemperatureSystemEnum.ConfigFlag)(fun.Config.Content).Value;
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.Rtc))
                Project.GetInstance().AddToProperties(this, fun.SeasonRtc);
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.Algorithm))
            {
                Project.GetInstance().AddToProperties(this, fun.Algorithm); 
                Project.GetInstance().AddToProperties(this, fun.AlgorithmStatus);
            }
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.PumpHeating))
            {
                Project.GetInstance().AddToProperties(this, fun.PumpHeating); 
                Project.GetInstance().AddToProperties(this, fun.PumpHeatingStatus);
            }
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.PumpCooling))
            {
                Project.GetInstance().AddToProperties(this, fun.PumpCooling);
                Project.GetInstance().AddToProperties(this, fun.PumpCoolingStatus);
            }
            // Both bits are required. With Rtc and Algorithm set, SeasonRtc, Algorithm,
            // AlgorithmStatus and this combined setting are all registered; with only Rtc set,
            // only SeasonRtc is.
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.Rtc) && config.HasFlag(TemperatureSystemEnum.ConfigFlag.Algorithm))
                Project.GetInstance().AddToProperties(this, fun.RtcAndOrAlgorithm);

            // These two are registered after the flag-dependent properties, whatever the flags
            // hold.
            Project.GetInstance().AddToProperties(this, fun.TimerDisable);
            Project.GetInstance().AddToProperties(this, fun.Custom1);
            // links
            Project.GetInstance().AddToLinks(this, fun.LocalCommands);
            Project.GetInstance().AddToLinks(this, fun.LocalOutputs);
            Project.GetInstance().AddToLinks(this, fun.LocalFeedbacks);
            Project.GetInstance().AddToLinks(this, fun.LocalTemperatureZone);
            // The same Algorithm bit that adds the algorithm settings also gates this link, so the
            // link and those settings always appear together.
            if (config.HasFlag(TemperatureSystemEnum.ConfigFlag.Algorithm))
                Project.GetInstance().AddToLinks(this, fun.LocalTemperature, "LocalInputs");
        }
    }
}
