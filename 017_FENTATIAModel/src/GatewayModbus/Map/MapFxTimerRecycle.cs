/*
 * Builds the Modbus register map for a timer-recycle function. It creates a provider carrying the
 * function's identity and restores stored user data onto it. It then adds a status group of four
 * input registers and four holding registers (action, on time, off time and start-from-off) before
 * registering the provider with the gateway singleton. The static index is reset per BuildMap and
 * shared with GetRegisterStatus, so the order of the calls fixes each entry's number.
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
    using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;
    using FENTATIA.Model.GatewayModbus.Note;

    public static class MapFxTimerRecycle
    {
        private static int index;
        public static void BuildMap(FnBase fb)
        {
            FnTimerRecycle fbx = fb as FnTimerRecycle;
            // Non-recycle functions are ignored.
            if (fbx == null) return;

            index = 0;

            var obj = new ModbusInfoProvider();
            obj.Index = index++;
            obj.NodeType = RegEnum.NodeType.RegisterOnly;
            obj.Element = fbx.RawFunction;
            obj.Id = fbx.RawFunction.UId;
            obj.ParId = fbx.RawFunction.ParentMod.UId;
            obj.Name = fbx.RawFunction.Name;
            obj.Path = fbx.RawFunction.Path;
            // Restores user data after identity is set and before any entries exist.
            Map.RecoveryModbusObjectUserData(obj);

            // Numbering: provider 0, status group 1, and status entries 2 to 5 built while this
            // call's arguments are evaluated. Action gets 6, on 7, off 8 and start-from-off 9.
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.Status, GetRegisterStatus(fbx.Status), false, false);
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.Action, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerRecycleAction, false, true);
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.TimerRecycleOn, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(fbx.TimerRecycleOn.Content), Note.NoteEnum.None);
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.TimerRecycleOff, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(fbx.TimerRecycleOff.Content), Note.NoteEnum.None);
            // Like the on and off times, start-from-off is a holding register sized from its own
            // content.
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.StartFromOff, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(fbx.StartFromOff.Content), Note.NoteEnum.None);

            GatewayModbus.AddModbusProvider(obj);
        }

        /// <summary>
        /// Reads back the live on and off times under keys "dn" and "df", next to state "s" and
        /// flags "f", as input registers.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(TimerRecycleStatus status)
        {
            var ret = new List<ModbusInfoObject>()
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", RegEnum.Fun.InputRegister, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerRecycleState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", RegEnum.Fun.InputRegister, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerRecycleFlag),
                Map.GetRegisterFromOpt(index++, status, status.TimerRecycleOn, "dn", RegEnum.Fun.InputRegister, new SizeDynamic(status.TimerRecycleOn), Note.NoteEnum.None),
                Map.GetRegisterFromOpt(index++, status, status.TimerRecycleOff, "df", RegEnum.Fun.InputRegister, new SizeDynamic(status.TimerRecycleOff), Note.NoteEnum.None),
            };

            return ret;
        }

        private static IGatewayModbus GatewayModbus { get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; } }
    }

}
