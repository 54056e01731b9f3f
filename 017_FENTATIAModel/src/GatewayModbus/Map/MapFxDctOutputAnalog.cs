/*
 * Turns an analog output function into a Modbus register map. BuildMap builds one provider node
 * for the function, attaches objects for status, action, three timers and the RTC time, each with
 * its own registers, and then hands the provider to the gateway singleton. All numbering comes
 * from the static index counter. BuildMap resets it, and BuildMap and the two register helpers
 * advance it in the order their calls are evaluated. Value registers share one scaling built from
 * the function settings, while timer registers use a fixed unsigned 16-bit size.
 */
using System.Collections.Generic;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;
using FENTATIA.Model.GatewayModbus.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;

namespace FENTATIA.Model.GatewayModbus.Map;

public static class MapFxDctOutputAnalog
{
    /// <summary>
    /// Running position counter shared by BuildMap and both helpers. The helpers only number
    /// correctly when called inside BuildMap after its reset.
    /// </summary>
    private static int index;

    public static void BuildMap(FnBase fb)
    {
        // Any other function type returns before anything is built or registered.
        if (fb is not FnDctOutputAnalog fn) { return; }
        // C# evaluates arguments left to right, so the numbering goes as follows. The provider
        // takes 0. The status object reads index as 1 before GetRegisterStatus advances it, so its
        // registers take 1 to 8. The action object gets 9 and its registers 10 and 11. The timers
        // get 12 to 14 and the RTC 15.
        index = 0;
        // One scaling is shared by the output, input, force and disable values and by the action
        // argument. All of them therefore use the same resolution, the InputMin to InputMax range
        // and the same unit.
        var sizeDynamic = new SizeDynamic(fn.Settings.Resolution.Value, fn.Settings.InputMin.Value, fn.Settings.InputMax.Value, fn.Settings.LabelUnit.Value);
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

        // Runs on the freshly built provider before any object is attached to it.
        RecoveryModbusObjectUserData(modbusInfoProvider);
        //Status
        AddModbusObject(index, modbusInfoProvider, fn.RawFunction, fn.Status, 
            GetRegisterStatus(fn.Status, sizeDynamic));
        //Action
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.Action, 
            GetRegisterActionWithArgument(fn.Action, sizeDynamic), isCommand: true);
        
        //TimerDisable, here used as exception, the register address allocate related to the SubOption 
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.TimerDisable, Fun.ReadWrite, new SizeDynamic(DType.UInt16));
   
        //TimerRefresh, here used as exception, the register address allocate related to the SubOption        
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.TimerRefresh, Fun.ReadWrite, new SizeDynamic(DType.UInt16));
        
        //TimerWaitForWrite, here used as exception, the register address allocate related to the SubOption        
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.TimerWaitForWrite, Fun.ReadWrite, new SizeDynamic(DType.UInt16));
        
        //Rtc time
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.RtcLocal, Fun.ReadWrite);
        
        // Add to Index
        GatewayModbus.AddModbusProvider(modbusInfoProvider);
    }
    /// <summary>
    /// Builds the eight read-only status registers in fixed order, each taking the next index. The
    /// four value registers use the function's scaling. The live timer counters are unsigned
    /// 16-bit, matching the timer settings that BuildMap registers.
    /// </summary>
    private static IList<ModbusInfoObject> GetRegisterStatus(DctOutputAnalogStatus status
        , SizeDynamic sizeDynamic)
    {
        // Reordering these entries renumbers every register after the moved one. The same holds
        // for the action object and all the settings that follow.
        return new List<ModbusInfoObject>()
        {
            GetRegisterFromOpt(index++, status, status.State, "s", Fun.Read, note:Note.Note.NoteEnum.FxDctOutputAnalogState),
            GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.Read, note:Note.Note.NoteEnum.FxDctOutputAnalogFlags),
            GetRegisterFromOpt(index++, status, status.ValueOutput, "vo", Fun.Read, sizeDynamic, Note.Note.NoteEnum.None),
            GetRegisterFromOpt(index++, status, status.ValueInput, "vi", Fun.Read, sizeDynamic, Note.Note.NoteEnum.None),
            GetRegisterFromOpt(index++, status, status.ValueForce, "vf", Fun.Read, sizeDynamic, Note.Note.NoteEnum.None),
            GetRegisterFromOpt(index++, status, status.ValueDisable, "vd", Fun.Read, sizeDynamic, Note.Note.NoteEnum.None),

            GetRegisterFromOpt(index++, status, status.TimerDisableLive, "td", Fun.Read
                , new SizeDynamic(DType.UInt16), Note.Note.NoteEnum.None),
            GetRegisterFromOpt(index++, status, status.TimerRefreshLive, "tr", Fun.Read
                , new SizeDynamic(DType.UInt16), Note.Note.NoteEnum.None)

        };
    }
    
    /// <summary>
    /// Builds two read-write registers for the command: the action code with its note, and an
    /// argument scaled like the output values. They take the two indices after the action object's
    /// own.
    /// </summary>
    private static IList<ModbusInfoObject> GetRegisterActionWithArgument(ActionArgument action, SizeDynamic sizeDynamic)
    {
        return new List<ModbusInfoObject>()
        {
            GetRegisterFromOpt(index++, action, action.Action, "val", Fun.ReadWrite, note:Note.Note.NoteEnum.FxDctOutputAnalogAction),
            GetRegisterFromOpt(index++, action, action.Argument, "arg", Fun.ReadWrite, sizeDynamic),
        };
    }
    
    /// <summary>
    /// Resolves the gateway singleton on each access. BuildMap uses it only at the end, once the
    /// provider holds all its objects.
    /// </summary>
    private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
}
