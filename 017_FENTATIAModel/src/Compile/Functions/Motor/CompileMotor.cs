/*
 * Compiles every project function whose part number is "FxMotor" and that is an FnMotor, checking
 * its configuration and links and logging warnings or errors for what is missing. CompileFx reads
 * the configuration bits once and lets each bit decide which part is compiled. The local motor
 * signal comes first, together with its signal-to-module map. Each optional group of linked inputs
 * and outputs then goes through CompileHelper.CompileLinks with a matching filter. The motor
 * timings are then checked against the allowed free time, and the local real-time-clock actions
 * are compiled last.
 */
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.Model.Compile.Functions.Motor
{
    public static class CompileMotor
    {
        public static void Compile()
        {
            // ToList takes a snapshot of the matching functions before any of them is compiled.
            var allMotors = Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxMotor").ToList();
            foreach (var motor in allMotors)
            {
                CompileFx(motor);
            }
        }
        public static void CompileFx(IFunction iFun)
        {
            if (!(iFun.GetAsPredefinedFunction() is FnMotor fx))
                return;

            // ConfigFlags wraps an int asset holding the configuration bits.
            var controlType = (MotorEnum.ConfigFlagsBit)fx.ConfigFlags.Content.Value;

            // Cleared before the loop below adds signal-to-module pairs through AddModuleId.
            fx.MotorModule.ClearSigIdToModIdMap();

            // reset time tilt if not valid enabled
            if (!controlType.HasFlag(MotorEnum.ConfigFlagsBit.Tilt))
            {
                // Zeroing the tilt time here also removes it from the timing check further down.
                fx.MotorSettings.TimeTilt.Value = 0;
            }

            #region Signal
            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.Local))
            {
                // With no linked signal only a warning is logged, and this function sets neither
                // GroupIsNeeded nor FastOutputIsNeeded.
                if (fx.LocalMotorSignal.GetLinkedNumber() == 0)
                {
                    LogHelper.LogWarning(Localization.Keys.Compile.FunctionsWarnings.NoMotorSignal, fx.RawFunction);
                }
                else
                {
                    fx.MotorModule.GroupIsNeeded = true;

                    if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.FastOutput))
                    {
                        fx.MotorModule.FastOutputIsNeeded = true;
                    }

                    // A link whose element is not an ISignal, or whose signal has no provider,
                    // adds no pair.
                    foreach (BaseLink link in fx.LocalMotorSignal.LinksList)
                    {
                        if (Project.GetElement(link.Id) is not ISignal machineSignal)
                            continue;

                        if (machineSignal.Provider != null)
                        {
                            fx.MotorModule.AddModuleId(machineSignal.UId, machineSignal.Provider.UId);
                        }
                    }
                }
            }


            // Each optional group below follows the same pattern: it is compiled only when its bit
            // is set, and a warning is logged when CompileLinks returns false.
            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.Wind))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalWind,
                    LocalGroupHelper.GetFilterWindSignals()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoWindSignals,
                        fx.RawFunction);
                }
            }

            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.DayLight))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalDayLight,
                    LocalGroupHelper.GetFilterDayLightSignals()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoDayLightSignals,
                        fx.RawFunction);
                }
            }

            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.Temperature))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalTemperature,
                    LocalGroupHelper.GetFilterTemperatureSignals()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoTemperatureSignals,
                        fx.RawFunction);
                }
            }

            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.Rain))
            {
                // Rain signals use the digital-signal filter.
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalRain,
                    LocalGroupHelper.GetFilterDigitalSignals()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoRainSignals,
                        fx.RawFunction);
                }
            }

            // Analog and AnalogInput use the same analog-input filter on different link lists.
            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.Analog))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalAnalog,
                    LocalGroupHelper.GetFilterAnalogInput()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoAnalogSignals,
                        fx.RawFunction);
                }
            }

            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.AnalogInput))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalAnalogInput,
                    LocalGroupHelper.GetFilterAnalogInput()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoAnalogInputSignals,
                        fx.RawFunction);
                }
            }

            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.DigitalOutput))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalOutputs,
                    LocalGroupHelper.GetFilterOutputs()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoDigitalOutputSignals,
                        fx.RawFunction);
                }
            }

            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.MotorModule))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalMotorModule,
                    LocalGroupHelper.GetFilterMotorSignals()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoMotorModule,
                        fx.RawFunction);
                }
            }

            // Besides the fast-output need set in the Local branch, the FastOutput bit also
            // requires emergency signals here.
            if (controlType.HasFlag(MotorEnum.ConfigFlagsBit.FastOutput))
            {
                if (!CompileHelper.CompileLinks(
                    fx,
                    fx.LocalEmergency,
                    LocalGroupHelper.GetFilterEmergencySignals()))
                {
                    LogHelper.LogWarning(
                        Localization.Keys.Compile.FunctionsWarnings.NoEmergencySignals,
                        fx.RawFunction);
                }
            }

            // Required time is the longer travel time plus tilt plus twice the reverse time, minus
            // the allowed free time, rounded to one decimal. Example: travel times 30 and 28, tilt
            // 2, reverse 0.5 and free time 32 give 30 + 2 + 1 - 32 = 1. That is above 0 and logs
            // an error, while a free time of 33 gives 0 and passes.
            var iReqTime = (System.Math.Round(
                System.Math.Max(fx.MotorSettings.Time0To100.Value, fx.MotorSettings.Time100To0.Value) +
                fx.MotorSettings.TimeTilt.Value +
                2 * fx.MotorSettings.TimeReverse.Value -
                fx.MotorSettings.MaxFreeTime.Value, 1));

            // This problem is logged as an error, while missing signals are only warnings.
            if (iReqTime > 0)
            {
                LogHelper.LogError(
                    Localization.Keys.Compile.FunctionsWarnings.InvalidFreeTime,
                    fx.RawFunction);
            }

            #endregion

            #region RTC

            // Runs for every FnMotor, whatever its flags.
            CompileHelper.CompileRtcLocal(fx, fx.RtcLocal.Acts.RtcList);

            #endregion
        }

        /// <summary>
        /// Fetches the project instance on each access.
        /// </summary>
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

    }
}
