/*
 * Builds the Modbus map for a switch function: one module provider, then a status group and four
 * single values under it, numbered in order from a shared static counter. The finished provider is
 * then handed to the gateway. GetRegisterStatus draws its numbers from the same counter, so it
 * only numbers correctly when called from BuildMap after the reset.
 */
using System.Collections.Generic;

using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayModbus;
using FENTATIA.Model.GatewayModbus.Note;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxSwitch
    {
        /// <summary>
        /// Running number for the provider and its objects; BuildMap resets it to 0 for each
        /// switch.
        /// </summary>
        private static int index;

        // ============================================================
        // MAIN
        // ============================================================
        
        public static void BuildMap(FnBase fb)
        {
            // Any other function type is ignored and adds nothing to the gateway.
            if (fb is not FnSwitch fn) return;

            index = 0;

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

           
            // Arguments run left to right, so the status group takes 1 before GetRegisterStatus
            // gives its registers 2 to 5; Action then gets 6, TimerOff 7, TimerDisable 8 and
            // RtcLocal 9.
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.Action, Fun.RW, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxSwitchAction, false, true);
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.TimerOff, Fun.RW, new SizeDynamic(fn.TimerOff.Content));
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.TimerDisable, Fun.RW, new SizeDynamic(fn.TimerDisable.Content));
            Map.AddModbusObject(index++, moduleProvider, fn.RawFunction, fn.RtcLocal, Fun.RW);
  

            // The provider is handed to the gateway only after all its objects have been added.
            GatewayModbus.AddModbusProvider(moduleProvider);
        }

        private static IList<ModbusInfoObject> GetRegisterStatus(FnSwitchStatus status)
        {
            return new List<ModbusInfoObject>
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", Fun.R, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxSwitchState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.R, new SizeDynamic(DType.Byte), Note.Note.NoteEnum.FxSwitchFlag),
                Map.GetRegisterFromOpt(index++, status, status.TimerOff, "to", Fun.R, new SizeDynamic(status.TimerOff)),
                Map.GetRegisterFromOpt(index++, status, status.TimerDisable, "td", Fun.R, new SizeDynamic(status.TimerDisable))
            };
        }

        private static IGatewayModbus GatewayModbus
        {
            get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; }
        }
    }
}
