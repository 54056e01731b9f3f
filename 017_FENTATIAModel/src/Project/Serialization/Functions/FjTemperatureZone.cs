/*
 * Builds the serialized form of a temperature zone function by registering its members with the
 * Project singleton, either as properties or as links. After the BaseJson constructor runs, the
 * function is resolved as the predefined v2 temperature zone. Its configuration flags then decide
 * which heating and cooling members are included. Common members and link groups are added in
 * every case. The heating and cooling blocks are independent, so a zone configured for both gets
 * both sets.
 */
using System;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;

namespace FENTATIA.Model.Project.Serialization.Functions
{
    public class FjTemperatureZone : BaseJson
    {
        public FjTemperatureZone(Core.Functions.IFunction iFun) : base(iFun)
        {
            var function = Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) as Core.Functions.v2.FnTemperatureZone;
            // Any other function type leaves the object with only what the base constructor set.
            if (function == null)
            {
                return;
            }

            Project.GetInstance().AddToProperties(this, function.Printf);
            Project.GetInstance().AddToProperties(this, function.Status);
            Project.GetInstance().AddToProperties(this, function.Action);
            Project.GetInstance().AddToProperties(this, function.Icon);
            Project.GetInstance().AddToProperties(this, function.ConfigFlags);
            // The flag value is read once as a bit set. The checks below test single bits of it
            // with HasFlag, and several bits may be set at once.
            var cfg = (TemperatureZoneEnum.ConfigFlagsBit)(function.ConfigFlags.Content).Value;
            // With heating and MultiStageHeat set and cooling clear, the heat custom, control and
            // auxiliary members are added and no cooling members are.
            if (TemperatureZoneEnum.GetIsHeating(function.ConfigFlags.Content.Value))
            {
                Project.GetInstance().AddToProperties(this, function.CustomHeat);
                Project.GetInstance().AddToProperties(this, function.HeatControlParameters);
                Project.GetInstance().AddToProperties(this, function.HeatControlStatus);
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.MultiStageHeat))
                {
                    Project.GetInstance().AddToProperties(this, function.HeatAuxParameters);
                    Project.GetInstance().AddToProperties(this, function.HeatAuxStatus);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.HeatProduct))
                {
                    Project.GetInstance().AddToProperties(this, function.HeatFanCoilParameters);
                    Project.GetInstance().AddToProperties(this, function.HeatFanCoilStatus);
                }
                // Each heating set-point member is added only when its own bit is set; the cooling
                // block tests a separate group of Sp bits for its set points.
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SetPointType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpHeatingS1);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SetPointTwoType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpHeatingS2);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SetPointThreeType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpHeatingS3);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SetPointFourType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpHeatingSM);
                }
            }

            // Checked against the same raw value as the heating test, not as an else branch, so
            // both blocks may run.
            if (TemperatureZoneEnum.GetIsCooling(function.ConfigFlags.Content.Value))
            {
                Project.GetInstance().AddToProperties(this, function.CustomCool);
                Project.GetInstance().AddToProperties(this, function.CoolControlStatus);
                Project.GetInstance().AddToProperties(this, function.CoolControlParameters);
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.MultiStageCool))
                {
                    Project.GetInstance().AddToProperties(this, function.CoolAuxParameters);
                    Project.GetInstance().AddToProperties(this, function.CoolAuxStatus);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.CoolProduct))
                {
                    Project.GetInstance().AddToProperties(this, function.CoolFanCoilParameters);
                    Project.GetInstance().AddToProperties(this, function.CoolFanCoilStatus);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SpType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpCoolingS1);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SpTwoType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpCoolingS2);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SpThreeType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpCoolingS3);
                }
                if (cfg.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.SpFourType))
                {
                    Project.GetInstance().AddToProperties(this, function.SpCoolingSM);
                }
            }
            // The timer, clock and all seven local link groups are added whatever the flags say.
            Project.GetInstance().AddToProperties(this, function.TimerDisable);
            Project.GetInstance().AddToProperties(this, function.RtcLocal);
            Project.GetInstance().AddToLinks(this, function.LocalProbes);
            Project.GetInstance().AddToLinks(this, function.LocalOutputs);
            Project.GetInstance().AddToLinks(this, function.LocalCommands);
            Project.GetInstance().AddToLinks(this, function.LocalFeedbacks);
            Project.GetInstance().AddToLinks(this, function.LocalDisplay);
            Project.GetInstance().AddToLinks(this, function.LocalUmidity);
            Project.GetInstance().AddToLinks(this, function.LocalCo2);
        }
    }
}
