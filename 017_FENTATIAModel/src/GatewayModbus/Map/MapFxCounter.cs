/*
 * Builds the Modbus register map for a counter function. It creates one provider per function and
 * attaches a status object, an action object that carries an action code and its argument, and the
 * roll-over and RTC options. Each of these is numbered from the shared static index before the
 * provider is passed to the gateway singleton.
 */
using System.Collections.Generic;
using FENTATIA.Assets;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxCounter
    {
        /// <summary>
        /// Reset by each BuildMap call. Every index++ in BuildMap and in the two builders takes the
        /// next number.
        /// </summary>
        private static int index;

        public static void BuildMap(FnBase fb)
        {
            var fn = fb as FnCounter;
            // A null function or one that is not a FnCounter adds nothing.
            if (fn == null) return;

            index = 0;

            // The total and adjusted count values and the action argument are bounded by the
            // configured LimitMin and LimitMax.
            var sizeDynamicValue = new SizeDynamic(fn.Resolution.Content.Value, fn.LimitMin.Content.Value,
                fn.LimitMax.Content.Value, fn.LabelUnit.Content.Value);

            // The raw input register gets the fixed range -1000000000000000 to 999999999999999
            // instead of the configured limits. It keeps the same resolution and unit label.
            var sizeDynamicValueInput = new SizeDynamic(fn.Resolution.Content.Value, -1000000000000000,
                999999999999999, fn.LabelUnit.Content.Value);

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

            // Numbering trace: provider 0, status object 1, its six registers 2 to 7, action
            // object 8, action code 9, argument 10, RollOver 11, RtcLocal 12.
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.Status,
                GetRegisterStatus(fn.Status, sizeDynamicValue, sizeDynamicValueInput));
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.Action,
                GetRegisterActionWithArgument(fn.Action, sizeDynamicValue), false, true);
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.RollOver, Fun.ReadWrite,
                new SizeDynamic(fn.RollOver.Content));
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.RtcLocal, Fun.ReadWrite);
            GatewayModbus.AddModbusProvider(modbusProvider);
        }

        private static IList<ModbusInfoObject> GetRegisterStatus(CounterStatus status,
            SizeDynamic sizeDynamic, SizeDynamic inputSizeDynamic)
        {
            // ValueInput is the only register here sized with inputSizeDynamic. AdjRollover sizes
            // from its own option.
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.ReadOnly, new SizeDynamic(DType.UInteger, 1),
                    Note.Note.NoteEnum.FxCounterState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.ReadOnly, new SizeDynamic(DType.UInteger, 1),
                    Note.Note.NoteEnum.FxCounterFlag),
                Map.GetRegisterFromOpt(index++, status, status.Value, "vt", Fun.ReadOnly, sizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.ValueAdj, "va", Fun.ReadOnly, sizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.ValueInput, "vi", Fun.ReadOnly, inputSizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.AdjRollover, "r", Fun.ReadOnly,
                    new SizeDynamic(status.AdjRollover))
            };
        }

        private static IList<ModbusInfoObject> GetRegisterActionWithArgument(ActionArgument action,
            SizeDynamic sizeDynamic)
        {
            // The action code takes a fixed SizeDynamic(DType.UInteger, 1) and a note enum, while
            // its argument shares the counter's value range.
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, action, action.Action, "val",
                    Fun.ReadWrite, new SizeDynamic(DType.UInteger, 1), Note.Note.NoteEnum.FxCounterAction),
                Map.GetRegisterFromOpt(index++, action, action.Argument, "arg",
                    Fun.ReadWrite, sizeDynamic)
            };
        }

        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
    }
}
