/*
 * Builds the Modbus map for a temperature-system function under one module provider, which is
 * handed to the gateway when complete. Bits read from the function's config decide which status
 * and parameter groups are marked not visible. Hidden groups are still built and still use
 * numbers, so the numbering is the same for every config. Each helper draws register numbers from
 * the shared static counter, so the helpers must run inside BuildMap after the reset and in the
 * order shown.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;


namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxTemperatureSystem
    {
        /// <summary>
        /// Running number shared by BuildMap and every helper below.
        /// </summary>
        private static int index;

        public static void BuildMap(FnBase fb)
        {
            // Any other function type is ignored and adds nothing to the gateway.
            if (fb is not FnTemperatureSystem fn) return;

            // Restarts numbering for each function; the module provider takes 0.
            index = 0;

            // Config content is an int asset holding the configuration bits.
            TemperatureSystemEnum.ConfigFlag config = (TemperatureSystemEnum.ConfigFlag)fn.Config.Content.Value;
            // With IsDualZone unset, both the algorithm status group and the algorithm parameters
            // are marked not visible.
            bool haveDualZone = config.HasFlag(TemperatureSystemEnum.ConfigFlag.IsDualZone);
            bool haveSummerAlgorithm = config.HasFlag(TemperatureSystemEnum.ConfigFlag.HaveSummerAlgorithm);
            // HavePump controls the heating pump groups and HavePumpRefresh controls the cooling
            // pump groups.
            bool havePumpHeating = config.HasFlag(TemperatureSystemEnum.ConfigFlag.HavePump);
            bool havePumpCooling = config.HasFlag(TemperatureSystemEnum.ConfigFlag.HavePumpRefresh);


            // MODULE PROVIDER
            var moduleProvider = new ModbusInfoProvider
            {
                Index = index++,
                NodeType = NodeType.Module,
                Element = fn.RawFunction,
                Id = fn.RawFunction.UId,
                ParId = fn.RawFunction.ParentMod.UId,
                Name = fn.RawFunction.Name,
                Path = fn.RawFunction.Path
            };

            Map.RecoveryModbusObjectUserData(moduleProvider);

            // Each group gets the current value without advancing it, and its first register
            // reuses that number. Status gets 1 with registers 1 to 4. AlgorithmStatus gets 5 with
            // 5 to 7, PumpHeatingStatus 8 with 8 to 11, and PumpCoolingStatus 12 with 12 to 15.
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
            // The same flag hides both the group and each register inside it.
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.AlgorithmStatus, GetRegisterAlgorithmStatus(fn.AlgorithmStatus, !haveDualZone), !haveDualZone);
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.PumpHeatingStatus, GetPumpStatus(fn.PumpHeatingStatus, !havePumpHeating), !havePumpHeating);
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.PumpCoolingStatus, GetPumpStatus(fn.PumpCoolingStatus, !havePumpCooling), !havePumpCooling);
            // Action takes 16, and here the counter advances past it to 17.
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.Action, Fun.RW, new SizeDynamic(fn.Action.Content), Note.Note.NoteEnum.FxTemperatureSystemAction, false, true);

            // Same numbering pattern: SeasonRtc 17 with 17 to 24, Algorithm 25 with 25 to 29,
            // PumpHeating 30 with 30 to 31, and PumpCooling 32 with 32 to 33.
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.SeasonRtc, GetSeasonParameters(fn.SeasonRtc, !haveSummerAlgorithm), !haveSummerAlgorithm);
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.Algorithm, GetAlgorithmParameters(fn.Algorithm, !haveDualZone), !haveDualZone);
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.PumpHeating, GetPumpParameters(fn.PumpHeating, !havePumpHeating), !havePumpHeating);
            Map.AddModbusObject(index, moduleProvider, fn.RawFunction, fn.PumpCooling, GetPumpParameters(fn.PumpCooling, !havePumpCooling), !havePumpCooling);
            // RtcAndOrAlgorithm takes 34 and TimerDisable 35, which leaves the counter at 36.
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.RtcAndOrAlgorithm, Fun.RW, new SizeDynamic(fn.RtcAndOrAlgorithm.Content));
            // Size is fixed at UInt here rather than taken from the value's content.
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.TimerDisable, Fun.RW, new SizeDynamic(DType.UInt));


            // The provider is handed to the gateway only after all its groups have been added.
            GatewayModbus.AddModbusProvider(moduleProvider);
        }





        /// <summary>
        /// Four read-only registers for live status; the state and flags registers carry notes that
        /// describe their values.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(TemperatureSystemStatus status)
        {
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.R, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxTemperatureSystemState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.R, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxTemperatureSystemFlag),
                Map.GetRegisterFromOpt(index++, status, status.Tout, "t", Fun.R, new SizeDynamic(status.Tout)),
                Map.GetRegisterFromOpt(index++, status, status.TimerDisableLive, "td", Fun.R, new SizeDynamic(status.TimerDisableLive))
            };
        }

        /// <summary>
        /// Read-only algorithm state plus the short and long values; isNotVisible is passed to
        /// every register.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterAlgorithmStatus(AlgorithmStatus status, bool isNotVisible)
        {
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.R, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxTemperatureSystemAlgorithmState, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.DmdShort, "ds", Fun.R, new SizeDynamic(status.DmdShort), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.DmDLong, "dl", Fun.R, new SizeDynamic(status.DmDLong), Note.Note.NoteEnum.None, isNotVisible)


            };
        }

        /// <summary>
        /// Pump status builder used for both heating and cooling, giving each four read-only
        /// registers with the same short keys.
        /// </summary>
        private static IList<ModbusInfoObject> GetPumpStatus(PumpControlStatus status, bool isNotVisible)
        {
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.R, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxTemperatureSystemPumpState, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.R, new SizeDynamic(status.Flags), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.DelayPumpLive, "tp", Fun.R, new SizeDynamic(status.DelayPumpLive), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, status, status.DelayValveLive, "tv", Fun.R, new SizeDynamic(status.DelayValveLive), Note.Note.NoteEnum.None, isNotVisible)
            };
        }

        /// <summary>
        /// Two writable delay registers, shared by the heating and cooling pump parameters.
        /// </summary>
        private static IList<ModbusInfoObject> GetPumpParameters(PumpParameters p, bool isNotVisible)
        {
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, p, p.DelayPump, "p", Fun.RW, new SizeDynamic(p.DelayPump), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.DelayValve, "z", Fun.RW, new SizeDynamic(p.DelayValve), Note.Note.NoteEnum.None, isNotVisible)
            };
        }

        /// <summary>
        /// Five writable algorithm settings: winter and summer setpoints, a time, and two sample
        /// values.
        /// </summary>
        private static IList<ModbusInfoObject> GetAlgorithmParameters(AlgorithmParameters p, bool isNotVisible)
        {
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, p, p.SpWinter, "sw", Fun.RW, new SizeDynamic(p.SpWinter), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.SpSummer, "ss", Fun.RW, new SizeDynamic(p.SpSummer), Note.Note.NoteEnum.None, isNotVisible),

                Map.GetRegisterFromOpt(index++, p, p.DmdTime, "dt", Fun.RW, new SizeDynamic(p.DmdTime), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.SampleShort, "sh", Fun.RW, new SizeDynamic(p.SampleShort), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.SampleLong, "lo", Fun.RW, new SizeDynamic(p.SampleLong), Note.Note.NoteEnum.None, isNotVisible)
            };
        }

        /// <summary>
        /// Eight writable day and month registers giving the start and end of winter and of summer.
        /// </summary>
        private static IList<ModbusInfoObject> GetSeasonParameters(SeasontRtcParameters p, bool isNotVisible)
        {
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, p, p.WinterStartDay,   "wsd", Fun.RW, new SizeDynamic(p.WinterStartDay), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.WinterStartMonth, "wsm", Fun.RW, new SizeDynamic(p.WinterStartMonth), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.WinterEndDay,     "wed", Fun.RW, new SizeDynamic(p.WinterEndDay), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.WinterEndMonth,   "wem", Fun.RW, new SizeDynamic(p.WinterEndMonth), Note.Note.NoteEnum.None, isNotVisible),

                Map.GetRegisterFromOpt(index++, p, p.SummerStartDay,   "ssd", Fun.RW, new SizeDynamic(p.SummerStartDay), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.SummerStartMonth, "ssm", Fun.RW, new SizeDynamic(p.SummerStartMonth), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.SummerEndDay,     "sed", Fun.RW, new SizeDynamic(p.SummerEndDay), Note.Note.NoteEnum.None, isNotVisible),
                Map.GetRegisterFromOpt(index++, p, p.SummerEndMonth,   "sem", Fun.RW, new SizeDynamic(p.SummerEndMonth), Note.Note.NoteEnum.None, isNotVisible)
                
            };
        }

        /// <summary>
        /// Gateway singleton that receives the finished provider.
        /// </summary>
        private static IGatewayModbus GatewayModbus
        {
            get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; }
        }
    }
}
