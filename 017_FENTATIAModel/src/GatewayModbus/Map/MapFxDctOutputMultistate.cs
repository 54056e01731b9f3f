/*
 * Maps a multistate output function onto Modbus registers. It builds one provider node with
 * objects for status, action, three timers and the RTC time, then hands the provider to the
 * gateway singleton. The values are plain signed 16-bit numbers with no range or unit. The status
 * holds seven registers, as there is no input value. A static index, reset by BuildMap and
 * advanced as arguments are evaluated, numbers the provider, the objects and the registers in one
 * sequence.
 */
using System.Collections.Generic;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;

namespace FENTATIA.Model.GatewayModbus.Map
{
    public static class MapFxDctOutputMultistate
    {
        /// <summary>
        /// Counter shared with the helpers. Their numbering only holds inside a BuildMap call after
        /// the reset.
        /// </summary>
        private static int index;

        public static void BuildMap(FnBase fb)
        {
            // Other function types return before anything is built.
            if (fb is not FnDctOutputMultistate fn) { return; }
            // The provider takes 0. The status object reads 1 without advancing, and its seven
            // registers take 1 to 7. The action object gets 8 and its registers 9 and 10. The
            // timers get 11 to 13 and the RTC 14.
            index = 0;
            // One signed 16-bit size is shared by the output, force and disable registers and by
            // the action value.
            var sizeDynamic = new SizeDynamic(DType.Int16);
            var modbusInfoProvider = new ModbusInfoProvider
            {
                Index = index++,
                NodeType = NodeType.Function,
                Element = fn.RawFunction,
                Id = fn.RawFunction.UId,
                ParId = fn.RawFunction.ParentMod.UId,
                Name = fn.RawFunction.Name,
                Path = fn.RawFunction.Path
            };
            // Runs on the provider before any object is attached.
            RecoveryModbusObjectUserData(modbusInfoProvider);
            //Status
            AddModbusObject(index, modbusInfoProvider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status, sizeDynamic));
            //Action
            AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.Action, GetRegisterActionWithArgument(fn.Action, sizeDynamic)
                , isCommand:true);
            //TimerDisable, here used as exception, the register address allocate related to the SubOption 
            AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.TimerDisable, Fun.ReadWrite, new SizeDynamic(DType.UInt16));
            //TimerRefresh, here used as exception, the register address allocate related to the SubOption        
            AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.TimerRefresh, Fun.ReadWrite, new SizeDynamic(DType.UInt16));
            //TimerWaitForWrite, here used as exception, the register address allocate related to the SubOption        
            AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.TimerWaitForWrite, Fun.ReadWrite, new SizeDynamic(DType.UInt16));
            //Rtc time
            AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.RtcLocal);
            // Add to Index
            GatewayModbus.AddModbusProvider(modbusInfoProvider);
        }
        
        /// <summary>
        /// Builds the read-only status registers in fixed order, so each position decides the index
        /// it receives.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterStatus(DctOutputMultistateStatus status, SizeDynamic sizeDynamic)
        {
            // The two live timer registers pass an extra false argument that none of the other
            // status registers pass.
            return new List<ModbusInfoObject>()
            {
                GetRegisterFromOpt(index++, status, status.State, "s", Fun.Read, note:Note.Note.NoteEnum.FxDctOutputMultistateState),
                GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.Read, note:Note.Note.NoteEnum.FxDctOutputMultistateFlags),
                GetRegisterFromOpt(index++, status, status.ValueOutput, "vo", Fun.Read, sizeDynamic),
                GetRegisterFromOpt(index++, status, status.ValueForce, "vf", Fun.Read, sizeDynamic),
                GetRegisterFromOpt(index++, status, status.ValueDisable, "vd", Fun.Read, sizeDynamic),

                GetRegisterFromOpt(index++, status, status.TimerDisableLive, "td", Fun.Read
                    , new SizeDynamic(DType.UInt16), Note.Note.NoteEnum.None, false),
                GetRegisterFromOpt(index++, status, status.TimerRefreshLive, "tr", Fun.Read
                    , new SizeDynamic(DType.UInt16), Note.Note.NoteEnum.None, false)

            };
        }
        
        /// <summary>
        /// The action's Value is registered under the key "arg", using the same signed 16-bit size
        /// as the status values.
        /// </summary>
        private static IList<ModbusInfoObject> GetRegisterActionWithArgument(ActionDctOutputMultistate action, SizeDynamic sizeDynamic)
        {
            return new List<ModbusInfoObject>()
            {
                GetRegisterFromOpt(index++, action, action.Action, "val", Fun.ReadWrite, note:Note.Note.NoteEnum.FxDctOutputMultistateAction),
                GetRegisterFromOpt(index++, action, action.Value, "arg", Fun.ReadWrite, sizeDynamic),
            };
        }
        
        /// <summary>
        /// Gateway singleton, resolved on each access and used only after the provider is complete.
        /// </summary>
        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
    }
}
