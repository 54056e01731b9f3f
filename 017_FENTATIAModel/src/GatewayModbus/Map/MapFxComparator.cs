/*
 * Builds the Modbus register map for a comparator function. BuildMap creates one
 * ModbusInfoProvider for the function and attaches a status object, an action object and six
 * option objects to it through Map.AddModbusObject. It then hands the provider to the gateway
 * singleton. GetRegisterStatus and GetRegisterAction produce the register lists for the status and
 * action objects. All of these calls take consecutive numbers from the shared static index, so the
 * provider, its objects and their registers are numbered in the exact order the calls run.
 */
using System.Collections.Generic;

using FENTATIA.Assets;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxComparator
    {
        /// <summary>
        /// Running counter shared by BuildMap and both register builders. It is reset to zero at
        /// the start of each BuildMap call and advanced by every index++ in call order, so the
        /// builders are only correct when run from inside that call.
        /// </summary>
        private static int index;

        public static void BuildMap(FnBase fb)
        {
            // Any FnBase that is not a FnComparator, or a null one, leaves the map untouched.
            var fn = fb as FnComparator;
            if (fn == null) return;

            index = 0;

            // This descriptor carries the comparator's resolution, reference minimum and maximum,
            // and unit label. Every value-type register below reuses it (the input value, the
            // references and their hysteresis). Percentage, mode and delay registers build their
            // own descriptor from their option.
            var sizeDynamic = new SizeDynamic(fn.Resolution.Content.Value, fn.RefMin.Content.Value,
                fn.RefMax.Content.Value, fn.LabelUnit.Content.Value);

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

            // Arguments are evaluated left to right, so this status object takes index 1 before
            // GetRegisterStatus runs, and its fourteen registers get 2 to 15. The action object
            // then gets 16 and its seven registers 17 to 23. The remaining six options get 24 to
            // 29.
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.Status,
                GetRegisterStatus(fn.Status, sizeDynamic));
            // Unlike the status object, the action object is added with the extra arguments false
            // and true.
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.Action,
                GetRegisterAction(fn.Action, sizeDynamic), false, true);

            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.SignalModeInput, Fun.ReadWrite,
                new SizeDynamic(fn.SignalModeInput.Content));
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.SignalModeReferenceHigh, Fun.ReadWrite,
                new SizeDynamic(fn.SignalModeReferenceHigh.Content));
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.SignalModeReferenceLow, Fun.ReadWrite,
                new SizeDynamic(fn.SignalModeReferenceLow.Content));

            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.OutputValueHigh, Fun.ReadWrite,
                new SizeDynamic(fn.OutputValueHigh.Content));
            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.OutputValueLow, Fun.ReadWrite,
                new SizeDynamic(fn.OutputValueLow.Content));

            Map.AddModbusObject(index++, modbusProvider, fn.RawFunction, fn.RtcLocal, Fun.ReadWrite);
            // The provider is registered with the gateway only after all of its objects have been
            // attached.
            GatewayModbus.AddModbusProvider(modbusProvider);
        }

        private static IList<ModbusInfoObject> GetRegisterStatus(ComparatorStatus status,
            SizeDynamic sizeDynamic)
        {
            // State and Flags use a fixed SizeDynamic(DType.UInteger, 1) and carry a note enum.
            // The other registers size themselves either from their own option or from the shared
            // comparator descriptor.
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.ReadOnly, new SizeDynamic(DType.UInteger, 1),
                    Note.Note.NoteEnum.FxComparatorState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.ReadOnly, new SizeDynamic(DType.UInteger, 1),
                    Note.Note.NoteEnum.FxComparatorFlag),
                Map.GetRegisterFromOpt(index++, status, status.Mode, "m", Fun.ReadOnly, new SizeDynamic(status.Mode)),
                Map.GetRegisterFromOpt(index++, status, status.DelayOnLive, "dn", Fun.ReadOnly,
                    new SizeDynamic(status.DelayOnLive)),
                Map.GetRegisterFromOpt(index++, status, status.DelayOffLive, "df", Fun.ReadOnly,
                    new SizeDynamic(status.DelayOffLive)),

                Map.GetRegisterFromOpt(index++, status, status.InputValue, "vi", Fun.ReadOnly, sizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.RefHigh, "rh", Fun.ReadOnly, sizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.RefHighHys, "rhh", Fun.ReadOnly, sizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.RefHighHysPer, "rhp", Fun.ReadOnly,
                    new SizeDynamic(status.RefHighHysPer)),
                Map.GetRegisterFromOpt(index++, status, status.RefLow, "rl", Fun.ReadOnly, sizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.RefLowHys, "rlh", Fun.ReadOnly, sizeDynamic),
                Map.GetRegisterFromOpt(index++, status, status.RefLowHysPer, "rlp", Fun.ReadOnly,
                    new SizeDynamic(status.RefLowHysPer)),
                Map.GetRegisterFromOpt(index++, status, status.RefDelayOn, "rdn", Fun.ReadOnly,
                    new SizeDynamic(status.RefDelayOn)),
                Map.GetRegisterFromOpt(index++, status, status.RefDelayOff, "rdf", Fun.ReadOnly,
                    new SizeDynamic(status.RefDelayOff))
            };
        }

        private static IList<ModbusInfoObject> GetRegisterAction(ComparatorAction action,
            SizeDynamic sizeDynamic)
        {
            // These are the writable counterparts of the status references. The reference values
            // use the comparator descriptor, while mode, hysteresis percentages and delays size
            // from their own option.
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, action, action.Mode, "mo", Fun.ReadWrite, new SizeDynamic(action.Mode),
                    Note.Note.NoteEnum.FxComparatorAction),
                Map.GetRegisterFromOpt(index++, action, action.RefHigh, "hi", Fun.ReadWrite, sizeDynamic),
                Map.GetRegisterFromOpt(index++, action, action.RefHighHysPer, "hiy", Fun.ReadWrite,
                    new SizeDynamic(action.RefHighHysPer)),
                Map.GetRegisterFromOpt(index++, action, action.RefLow, "lo", Fun.ReadWrite, sizeDynamic),
                Map.GetRegisterFromOpt(index++, action, action.RefLowHysPer, "loy", Fun.ReadWrite,
                    new SizeDynamic(action.RefLowHysPer)),
                Map.GetRegisterFromOpt(index++, action, action.DelayOn, "on", Fun.ReadWrite, new SizeDynamic(action.DelayOn)),
                Map.GetRegisterFromOpt(index++, action, action.DelayOff, "off", Fun.ReadWrite,
                    new SizeDynamic(action.DelayOff))
            };
        }

        /// <summary>
        /// Resolves the gateway singleton on each access.
        /// </summary>
        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
    }
}
