/*
 * Builds the Modbus register map for a counter-alarm function that tracks both a count and a time.
 * BuildMap derives two SizeDynamic descriptors, one for counts and one for times, and creates the
 * function's provider. It attaches the status and action objects built by GetRegisterStatus and
 * GetRegisterAction, plus the warning, alarm, inactivity and flag options, and then gives the
 * provider to the gateway singleton. Every provider, object and register takes the next number
 * from the shared static index in call order.
 */
using System.Collections.Generic;

using FENTATIA.Assets;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxCounterAlarm
    {
        /// <summary>
        /// Reset to zero for each BuildMap call. The helpers rely on running inside that call so
        /// that their numbers follow the ones BuildMap has already used.
        /// </summary>
        private static int index;

        public static void BuildMap(FnBase fb)
        {
            var fn = fb as FnCounterAlarm;
            // A null function or one that is not a FnCounterAlarm adds nothing.
            if (fn == null) return;

            index = 0;

            // Count registers use the count resolution, minimum, maximum and label.
            var sizeDynamicCyclet = new SizeDynamic(fn.CountResolution.Content.Value, fn.CountMin.Content.Value,
                fn.CountMax.Content.Value, fn.CountLabel.Content.Value);
            // Time registers use the time resolution and range. Their unit label is derived from
            // the TimeUnit option through CounterAlarmEnum.GetLabelUnit rather than being stored
            // directly.
            var sizeDynamicCycletDt = new SizeDynamic(fn.TimeResolution.Content.Value, fn.TimeMin.Content.Value,
                fn.TimeMax.Content.Value, CounterAlarmEnum.GetLabelUnit(fn.TimeUnit.Content.Value));

            var modbusProvider = new ModbusInfoProvider
            {
                Index = index++,
                NodeType = NodeType.Fx,

                Element = fn.RawFunction,

                Id = fn.RawFunction.UId,
                ParId = fn.RawFunction.ParentMod.UId,

                Name = fn.RawFunction.Name,
                Path = fn.RawFunction.Path,
            };

            Map.RecoveryModbusObjectUserData(modbusProvider);

            // The status object takes 1 and its eleven registers 2 to 12. The action object takes
            // 13 and its five registers 14 to 18. The options that follow run from 19
            // (CountWarning) to 26 (RtcLocal).
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.Status,
                GetRegisterStatus(fn.Status, sizeDynamicCyclet, sizeDynamicCycletDt));
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.Action,
                GetRegisterAction(fn.Action, sizeDynamicCyclet, sizeDynamicCycletDt), false, true);

            // The warning and alarm thresholds for counts and times reuse the same descriptors as
            // the matching status and action registers, so they share one range per kind.
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.CountWarning, Fun.ReadWrite,
                sizeDynamicCyclet);
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.CountAlarm, Fun.ReadWrite,
                sizeDynamicCyclet);

            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.TimeWarning, Fun.ReadWrite,
                sizeDynamicCycletDt);
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.TimeAlarm, Fun.ReadWrite,
                sizeDynamicCycletDt);

            // The inactivity threshold is a time value, so it shares the time descriptor.
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.InactivityThres, Fun.ReadWrite,
                sizeDynamicCycletDt);

            // StopWhenAlarm and StartWhenAck take a fixed SizeDynamic(DType.UInteger, 1) rather
            // than a size taken from their option.
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.StopWhenAlarm, Fun.ReadWrite,
                new SizeDynamic(DType.UInteger, 1));
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.StartWhenAck, Fun.ReadWrite,
                new SizeDynamic(DType.UInteger, 1));

            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.RtcLocal, Fun.ReadWrite);
            GatewayModbus.AddModbusProvider(modbusProvider);
        }

        private static IList<ModbusInfoObject> GetRegisterStatus(CounterAlarmStatus status,
            SizeDynamic sdv, SizeDynamic sdt)
        {
            // State, Flags and Lamp carry note enums. The count value and delta use sdv, the time
            // delta uses sdt, and the five UTC timestamps size from their own options.
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.ReadOnly, new SizeDynamic(DType.UInteger, 1),
                    Note.Note.NoteEnum.FxCounterAlarmState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.ReadOnly, new SizeDynamic(DType.UInteger, 1),
                    Note.Note.NoteEnum.FxCounterAlarmFlag),
                Map.GetRegisterFromOpt(index++, status, status.Lamp, "l", Fun.ReadOnly, new SizeDynamic(status.Lamp),
                    Note.Note.NoteEnum.FxCounterAlarmStateLamp),

                Map.GetRegisterFromOpt(index++, status, status.CountValue, "cv", Fun.ReadOnly, sdv),
                Map.GetRegisterFromOpt(index++, status, status.CountDelta, "cd", Fun.ReadOnly, sdv),
                Map.GetRegisterFromOpt(index++, status, status.TimeDelta, "td", Fun.ReadOnly, sdt),

                Map.GetRegisterFromOpt(index++, status, status.UtcStart, "uc", Fun.ReadOnly, new SizeDynamic(status.UtcStart)),
                Map.GetRegisterFromOpt(index++, status, status.UtcStop, "us", Fun.ReadOnly, new SizeDynamic(status.UtcStop)),
                Map.GetRegisterFromOpt(index++, status, status.UtcAlarmOn, "uao", Fun.ReadOnly,
                    new SizeDynamic(status.UtcAlarmOn)),
                Map.GetRegisterFromOpt(index++, status, status.UtcAlarmAck, "uaa", Fun.ReadOnly,
                    new SizeDynamic(status.UtcAlarmAck)),
                Map.GetRegisterFromOpt(index++, status, status.UtcAlarmOff, "uac", Fun.ReadOnly,
                    new SizeDynamic(status.UtcAlarmOff))
            };
        }

        private static IList<ModbusInfoObject> GetRegisterAction(CounterAlarmAction action, SizeDynamic sdv,
            SizeDynamic sdt)
        {
            // The action code is a fixed-size register with a note enum. The writable warning and
            // alarm values use sdv for counts and sdt for times, the same descriptors as the
            // option objects BuildMap adds afterwards.
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, action, action.Action, "act", Fun.ReadWrite,
                    new SizeDynamic(DType.UInteger, 1),
                    Note.Note.NoteEnum.FxCounterAlarmAction),
                Map.GetRegisterFromOpt(index++, action, action.CountWarning, "cw", Fun.ReadWrite, sdv),
                Map.GetRegisterFromOpt(index++, action, action.CountAlarm, "ca", Fun.ReadWrite, sdv),
                Map.GetRegisterFromOpt(index++, action, action.TimeWarning, "tw", Fun.ReadWrite, sdt),
                Map.GetRegisterFromOpt(index++, action, action.TimeAlarm, "ta", Fun.ReadWrite, sdt),
            };
        }

        /// <summary>
        /// Resolves the gateway singleton on each access.
        /// </summary>
        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
    }
}
