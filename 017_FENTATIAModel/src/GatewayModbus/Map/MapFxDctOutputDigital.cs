/*
 * Maps a digital output function onto Modbus registers in the same layout as the analog map, but
 * without scaling the values. One provider node gets objects for status, action, three timers and
 * the RTC time, and the provider is handed to the gateway singleton last. Numbering comes from a
 * static index that BuildMap resets and that it and both helpers advance as their calls are
 * evaluated.
 */
using System.Collections.Generic;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;
using FENTATIA.Model.GatewayModbus.Note;

namespace FENTATIA.Model.GatewayModbus.Map;

public static class MapFxDctOutputDigital
{
    /// <summary>
    /// Counter shared by BuildMap and the helpers, which depend on BuildMap having reset it first.
    /// </summary>
    private static int index;
    public static void BuildMap(FnBase fb)
    {
        // Other function types return without building or registering anything.
        if ( fb is not FnDctOutputDigital fn ) { return; }
        // With left-to-right argument evaluation, the provider gets 0. The status object reads 1
        // without advancing, so it shares that value with its first register, and the status
        // registers run 1 to 8. The action object gets 9 and its registers 10 and 11. The timers
        // get 12 to 14 and the RTC 15.
        index = 0;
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
        // Called on the new provider before any object is attached to it.
        RecoveryModbusObjectUserData(modbusInfoProvider);
        //Status
        AddModbusObject(index, modbusInfoProvider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
        //Action
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.Action, GetRegisterActionWithArgument(fn.Action), isCommand:true);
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
    /// The four value registers are passed no size, unlike the live timer counters, which are fixed
    /// unsigned 16-bit. Every status register here is read-only.
    /// </summary>
    private static IList<ModbusInfoObject> GetRegisterStatus(DctOutputDigitalStatus status)
    {
        return new List<ModbusInfoObject>()
        {
            GetRegisterFromOpt(index++, status, status.State, "s", Fun.Read, note:Note.Note.NoteEnum.FxDctOutputDigitalState),
            GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.Read, note:Note.Note.NoteEnum.FxDctOutputDigitalFlags),
            GetRegisterFromOpt(index++, status, status.ValueOutput, "vo", Fun.Read),
            GetRegisterFromOpt(index++, status, status.ValueInput, "vi", Fun.Read),
            GetRegisterFromOpt(index++, status, status.ValueForce, "vf", Fun.Read),
            GetRegisterFromOpt(index++, status, status.ValueDisable, "vd", Fun.Read),

            GetRegisterFromOpt(index++, status, status.TimerDisableLive, "td", Fun.Read
                , new SizeDynamic(DType.UInt16), Note.Note.NoteEnum.None),
            GetRegisterFromOpt(index++, status, status.TimerRefreshLive, "tr", Fun.Read
                , new SizeDynamic(DType.UInt16), Note.Note.NoteEnum.None)

        };
    }
        
    private static IList<ModbusInfoObject> GetRegisterActionWithArgument(ActionArgument action)
    {
        // Unlike the analog map, both the action code and its argument carry notes here, and
        // neither is given a size.
        return new List<ModbusInfoObject>()
        {
            GetRegisterFromOpt(index++, action, action.Action, "val", Fun.ReadWrite, note:Note.Note.NoteEnum.FxDctOutputDigitalAction),
            GetRegisterFromOpt(index++, action, action.Argument, "arg", Fun.ReadWrite, note:Note.Note.NoteEnum.FxDctOutputDigitalArgument),
        };
    }
    
    /// <summary>
    /// Singleton looked up on each access, used once the provider is complete.
    /// </summary>
    private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
}
