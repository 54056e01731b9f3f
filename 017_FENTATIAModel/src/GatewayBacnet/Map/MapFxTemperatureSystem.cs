/*
 * Publishes a v2 temperature-system function to the BACnet gateway as one provider. It holds
 * groups for status, algorithm status, heating and cooling pump status, season dates, algorithm
 * parameters and pump parameters, plus single action, RtcAndOrAlgorithm and disable-timer objects.
 * BuildMap reads the function's configuration flags first. A group tied to a disabled feature is
 * still built, but its group and members receive a true not-visible argument. Every object number
 * comes from one static counter that BuildMap resets and the private helpers advance, so the
 * numbering follows the order of the calls in BuildMap.
 */
namespace FENTATIA.Model.GatewayBacnet.Map
{
    using System;
    using System.Collections.Generic;
    using Core.Functions;
    using ObjectModel.OptionModels.Functions;
    using FENTATIA.Model.GatewayBacnet.Note;
    using FENTATIA.Model.GatewayBacnet;
    using FENTATIA.Model.Core.Functions.v2;
    using FnTemperatureSystem = FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;

    public static class MapFxTemperatureSystem
    {
        /// <summary>
        /// Shared object counter. Each helper reads it and post-increments it once per list entry.
        /// </summary>
        private static int index;
        public static void BuildMap(FnBase fb)
        {
            if (fb is not Core.Functions.v2.FnTemperatureSystem fnv2)
                return;

            // Reset on every call, so numbering restarts at 0 for each function mapped.
            index = 0;

            // The raw config value is read as a flag set, and each feature bit is tested
            // separately below.
            var cfgFlag = (FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag)fnv2.Config.Content.Value;
            
            // A cleared bit becomes a true not-visible argument through the negations below. It
            // never removes objects, so hidden groups still consume numbers and later numbers stay
            // the same whatever the configuration.
            var seasonEnable = cfgFlag.HasFlag(FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag.SeasonEnable);
            var algorithmEnable = cfgFlag.HasFlag(FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag.AlgorithmEnable);
            var hpPumpEnable = cfgFlag.HasFlag(FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag.HPPumpEnable);
            var hcPumpEnable = cfgFlag.HasFlag(FnTemperatureSystem.TemperatureSystemEnum.ConfigFlag.HCPumpEnable);

            var refFun = fnv2.RawFunction;

            // The provider takes number 0, leaving the counter at 1.
            var bip = new BacnetInfoProvider
            {
                Index = index++,
                NodeType = BacEnum.NodeType.Function,
                Element = fnv2.RawFunction,
                Id = fnv2.RawFunction.UId,
                ParId = fnv2.RawFunction.ParentMod.UId,
                Name = fnv2.RawFunction.Name,
                Path = fnv2.RawFunction.Path
            };

            Map.RecoveryBacnetObjectUserData(bip);

            // Group calls pass the counter without incrementing it. Because C# evaluates arguments
            // left to right, the group gets the value read before its helper runs and shares that
            // number with its first member. Here the group is 1, its members are 1 to 4, and the
            // counter is left at 5.
            Map.AddBacnetObject(index, bip, fnv2.RawFunction, fnv2.Status, GetRegisterStatus(fnv2.Status));

            // The algorithm status group and its members take 5 to 7 and are marked not visible
            // when the algorithm bit is clear.
            Map.AddBacnetObject(index, bip, refFun, fnv2.AlgorithmStatus, GetRegisterAlgorithmStatus(fnv2.AlgorithmStatus, !algorithmEnable), !algorithmEnable);

            // Heating pump status takes 8 to 11. Cooling pump status, through the same helper with
            // its own enable bit, takes 12 to 15.
            Map.AddBacnetObject(index, bip, refFun, fnv2.PumpHeatingStatus, GetPumpStatus(fnv2.PumpHeatingStatus, !hpPumpEnable), !hpPumpEnable);

            Map.AddBacnetObject(index, bip, refFun, fnv2.PumpCoolingStatus, GetPumpStatus(fnv2.PumpCoolingStatus, !hcPumpEnable), !hcPumpEnable);

            // Single objects increment the counter themselves, so the action takes 16.
            Map.AddBacnetObject(index++, BacEnum.Obj.MultiStateValue, bip, refFun, fnv2.Action, new SizeBac(fnv2.Action.Content), Note.NoteBac.FxTemperatureSystemAction);

            // Season dates take 17 to 24, algorithm parameters 25 to 29, heating pump delays 30
            // and 31, and cooling pump delays 32 and 33.
            Map.AddBacnetObject(index, bip, refFun, fnv2.SeasonRtc, GetSeasonParameters(fnv2.SeasonRtc, !seasonEnable), !seasonEnable);

            Map.AddBacnetObject(index, bip, refFun, fnv2.Algorithm, GetAlgorithmParameters(fnv2.Algorithm, !algorithmEnable), !algorithmEnable);
           
            Map.AddBacnetObject(index, bip, refFun, fnv2.PumpHeating, GetPumpParameters(fnv2.PumpHeating, !hpPumpEnable), !hpPumpEnable);
          
            Map.AddBacnetObject(index, bip, refFun, fnv2.PumpCooling, GetPumpParameters(fnv2.PumpCooling, !hcPumpEnable), !hcPumpEnable);

            // RtcAndOrAlgorithm takes 34, and the disable timer below takes 35, leaving the
            // counter at 36.
            Map.AddBacnetObject(index++, BacEnum.Obj.BinaryValue8, bip, refFun, fnv2.RtcAndOrAlgorithm, new SizeBac(fnv2.RtcAndOrAlgorithm.Content));

            Map.AddBacnetObject(index++, BacEnum.Obj.AnalogValueSeconds, bip, refFun, fnv2.TimerDisable, new SizeBac(fnv2.TimerDisable.Content));

            // Registered only after every object is attached.
            GatewayBacnet.AddBacnetProvider(bip);

        }

        /// <summary>
        /// These members get no visibility argument, unlike those of every other group.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(FnTemperatureSystem.TemperatureSystemStatus status)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueInt, status, status.State, new SizeBac(status.State), "s", Note.NoteBac.FxTemperatureSystemState),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.BinaryValue32, status, status.Flags, new SizeBac(status.Flags), "f", Note.NoteBac.FxTemperatureSystemFlag),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInputSeconds, status, status.Tout, new SizeBac(status.Tout), "t"),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInputSeconds, status, status.TimerDisableLive, new SizeBac(status.TimerDisableLive), "td"),
            };
        }
        /// <summary>
        /// Only the state entry carries a note. The two duration entries skip the note argument, so
        /// they pass visibility by name.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterAlgorithmStatus(FnTemperatureSystem.AlgorithmStatus status, bool isNotVisible)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueInt, status, status.State, new SizeBac(status.State), "s", Note.NoteBac.FxTemperatureSystemAlgorithmState, isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInputSeconds, status, status.DmdShort, new SizeBac(status.DmdShort), "ds", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInputSeconds, status, status.DmDLong, new SizeBac(status.DmDLong), "dl", unvis: isNotVisible)
            };
        }
        
        /// <summary>
        /// Shared by the heating and cooling pumps; the caller chooses which status option and
        /// enable bit apply.
        /// </summary>
        private static IList<BacnetInfoObject> GetPumpStatus(FnTemperatureSystem.PumpControlStatus status, bool isNotVisible)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueInt, status, status.State, new SizeBac(status.State), "s", Note.NoteBac.FxTemperatureSystemPumpState, isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.BinaryValue32, status, status.Flags, new SizeBac(status.Flags), "f", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInputSeconds, status, status.DelayPumpLive, new SizeBac(status.DelayPumpLive), "tp", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogInputSeconds, status, status.DelayValveLive, new SizeBac(status.DelayValveLive), "tv", unvis: isNotVisible)
            };
        }
        
        /// <summary>
        /// Pump delay first, then valve delay.
        /// </summary>
        private static IList<BacnetInfoObject> GetPumpParameters(FnTemperatureSystem.PumpParameters p, bool isNotVisible)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.DelayPump, new SizeBac(p.DelayPump), "p", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.DelayValve, new SizeBac(p.DelayValve), "z", unvis: isNotVisible)
            };
        }

        /// <summary>
        /// Five members in fixed order: winter and summer setpoints, demand time, then short and
        /// long samples.
        /// </summary>
        private static IList<BacnetInfoObject> GetAlgorithmParameters(FnTemperatureSystem.AlgorithmParameters p, bool isNotVisible)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SpWinter, new SizeBac(p.SpWinter), "sw", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SpSummer, new SizeBac(p.SpSummer), "ss", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.DmdTime, new SizeBac(p.DmdTime), "dt", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SampleShort, new SizeBac(p.SampleShort), "sh", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SampleLong, new SizeBac(p.SampleLong), "lo", unvis: isNotVisible)
            };
        }

        /// <summary>
        /// Eight members: winter start and end, then summer start and end, each as day then month.
        /// </summary>
        private static IList<BacnetInfoObject> GetSeasonParameters(FnTemperatureSystem.SeasontRtcParameters p, bool isNotVisible)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.WinterStartDay, new SizeBac(p.WinterStartDay), "wsd", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.WinterStartMonth, new SizeBac(p.WinterStartMonth), "wsm", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.WinterEndDay, new SizeBac(p.WinterEndDay), "wed", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.WinterEndMonth, new SizeBac(p.WinterEndMonth), "wem", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SummerStartDay, new SizeBac(p.SummerStartDay), "ssd", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SummerStartMonth, new SizeBac(p.SummerStartMonth), "ssm", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SummerEndDay, new SizeBac(p.SummerEndDay), "sed", unvis: isNotVisible),

                Map.GetBacnetObjetFromOpt(index++, BacEnum.Obj.AnalogValueSeconds, p, p.SummerEndMonth, new SizeBac(p.SummerEndMonth), "sem", unvis: isNotVisible)
            };
        }

        /// <summary>
        /// Resolves the gateway singleton on each access.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
