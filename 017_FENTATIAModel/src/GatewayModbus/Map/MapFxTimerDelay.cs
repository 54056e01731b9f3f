/*
 * Builds the Modbus register map for a timer-delay function and hands it to the gateway. BuildMap
 * fills a provider with the function's identity and restores saved user data onto it. It then adds
 * a status group of four input registers and three holding registers: action, delay-on and
 * delay-off. The static index is shared with GetRegisterStatus and reset on each BuildMap call, so
 * entries are numbered in argument evaluation order.
 */
namespace FENTATIA.Model.GatewayModbus.Map
{
    using System;
    using System.Collections.Generic;
    using FENTATIA.Model.GatewayModbus;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Core.Functions;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.ObjectModel.OptionModels.Functions;
    using FENTATIA.Model.GatewayModbus.Note;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;

    public static class MapFxTimerDelay
    {
        private static int index;
        public static void BuildMap(FnBase fb)
        {
            FnTimerDelay fbx = fb as FnTimerDelay;
            // Any other function type returns without adding a provider.
            if (fbx == null) return;

            // Restarts numbering so each function's map counts from 0.
            index = 0;

            var obj = new ModbusInfoProvider();
            obj.Index = index++;
            obj.NodeType = RegEnum.NodeType.RegisterOnly;
            obj.Element = fbx.RawFunction;
            obj.Id = fbx.RawFunction.UId;
            obj.ParId = fbx.RawFunction.ParentMod.UId;
            obj.Name = fbx.RawFunction.Name;
            obj.Path = fbx.RawFunction.Path;
            // Runs after the identity fields are set and before any entries are added.
            Map.RecoveryModbusObjectUserData(obj);

            // C# evaluates arguments left to right, so the status group takes index 1 before
            // GetRegisterStatus numbers its entries 2 to 5. The action then gets 6, delay-on 7 and
            // delay-off 8, with the provider itself at 0.
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.Status, GetRegisterStatus(fbx.Status), false,false);
            // The action is written as one unsigned 16-bit holding register, while the two delays
            // take their size and type from their own content.
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.Action, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerDelayAction, false, true);
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.TimerDelayOn, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(fbx.TimerDelayOn.Content), Note.NoteEnum.None);
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.TimerDelayOff, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(fbx.TimerDelayOff.Content), Note.NoteEnum.None);

            GatewayModbus.AddModbusProvider(obj);
        }

        /// <summary>
        /// Builds the status entries with keys "s", "f", "dn" and "df" as input registers,
        /// advancing the shared index. It must run inside BuildMap's sequence to get matching
        /// numbers.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(TimerDelayStatus status)
        {
            var ret = new List<ModbusInfoObject>()
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", RegEnum.Fun.InputRegister, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerDelayState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", RegEnum.Fun.InputRegister, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerDelayFlag),
                Map.GetRegisterFromOpt(index++, status, status.TimerDelayOnLive, "dn", RegEnum.Fun.InputRegister, new SizeDynamic(status.TimerDelayOnLive), Note.NoteEnum.None),
                Map.GetRegisterFromOpt(index++, status, status.TimerDelayOffLive, "df", RegEnum.Fun.InputRegister, new SizeDynamic(status.TimerDelayOffLive), Note.NoteEnum.None),
            };

            return ret;
        }

        /// <summary>
        /// Shortcut to the gateway singleton that receives the finished provider.
        /// </summary>
        private static IGatewayModbus GatewayModbus { get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; } }
    }

}
