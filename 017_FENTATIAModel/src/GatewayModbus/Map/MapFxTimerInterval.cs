/*
 * Builds the Modbus register map for a timer-interval function the same way as the other timer
 * maps. It creates a provider for the function and restores stored user data. It then adds a
 * status group of three input registers, an action holding register and an interval holding
 * register, and gives the provider to the gateway singleton. A static index, reset on each
 * BuildMap call and advanced by GetRegisterStatus, numbers everything in call order.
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
    using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval;

    public static class MapFxTimerInterval
    {
        private static int index;
        public static void BuildMap(FnBase fb)
        {
            FnTimerInterval fbx = fb as FnTimerInterval;
            // Returns with nothing registered if the function is not a timer interval.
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
            // Called once the identity fields are filled and before entries are added.
            Map.RecoveryModbusObjectUserData(obj);

            // Numbering: provider 0, status group 1, and its entries 2 to 4 through
            // GetRegisterStatus, which runs as an argument. Action follows at 5 and interval at 6.
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.Status, GetRegisterStatus(fbx.Status), false, false);
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.Action, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerIntervalAction, false, true);
            // The interval register's size and type come from the interval's content rather than a
            // fixed type.
            Map.AddModbusObject(index++, obj, fbx.RawFunction, fbx.TimerInterval, RegEnum.Fun.HoldingRegisterWriteSingle, new SizeDynamic(fbx.TimerInterval.Content), Note.NoteEnum.None);

            GatewayModbus.AddModbusProvider(obj);
        }

        /// <summary>
        /// Status entries are the state "s", flags "f" and live interval "d", all input registers
        /// numbered from the shared index.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(TimerIntervalStatus status)
        {
            var ret = new List<ModbusInfoObject>()
            {
                Map.GetRegisterFromOpt(index++, status, status.State, "s", RegEnum.Fun.InputRegister, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerIntervalState),
                Map.GetRegisterFromOpt(index++, status, status.Flags, "f", RegEnum.Fun.InputRegister, new SizeDynamic(RegEnum.DType.Uint16, 1), Note.NoteEnum.FxTimerIntervalFlag),
                Map.GetRegisterFromOpt(index++, status, status.TimerIntervalLive, "d", RegEnum.Fun.InputRegister, new SizeDynamic(status.TimerIntervalLive), Note.NoteEnum.None),
            };

            return ret;
        }

        private static IGatewayModbus GatewayModbus { get { return FENTATIA.Model.GatewayModbus.GatewayModbus.Instance; } }
    }

}
