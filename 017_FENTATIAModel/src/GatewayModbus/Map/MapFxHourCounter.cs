/*
 * Maps an hour counter function onto Modbus registers. It builds a provider node with objects for
 * status, action, warning limit and alarm limit, then hands the provider to the gateway singleton.
 * Every object takes its own index through index++, so no object shares a number with its first
 * register. One scaling applies to the counter value, the action argument and both limits.
 */
using System.Collections.Generic;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayModbus.Note.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;

namespace FENTATIA.Model.GatewayModbus.Map;

public static class MapFxHourCounter
{
    /// <summary>
    /// Counter shared with the helpers, which only number correctly after BuildMap resets it.
    /// </summary>
    private static int index;

    public static void BuildMap(FnBase fb)
    {
        // Other function types return before anything is built.
        if (fb is not FnHourCounter fn) { return; }
        // Numbering runs as follows: the provider 0, the status object 1, the status registers 2
        // to 6, the action 7 with registers 8 and 9, the warning limit 10 and the alarm limit 11.
        index = 0;
        // The range starts at 0 and ends at LimitMax, with the unit taken from the time unit. The
        // two limits share this scaling with the counter value.
        var sizedynamic = new SizeDynamic(fn.Resolution.Content.Value, 0, fn.LimitMax.Content.Value
            , HourCounterEnum.GetLabelUnit(fn.TimeUnit.Content.Value));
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
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.Status
            , GetRegisterStatus(fn.Status, sizedynamic));
        //Action
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.Action,
            GetRegisterActionWithArgument(fn.Action, sizedynamic), isCommand: true);
        
        //WarningLimit
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.WarningLimit, Fun.ReadWrite, sizedynamic);
        
        //AlarmLimit
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.AlarmLimit, Fun.ReadWrite, sizedynamic);
        
        // Add to Index
        GatewayModbus.AddModbusProvider(modbusInfoProvider);
    }

    /// <summary>
    /// State and Flags pass only a note, so access and size fall to GetRegisterFromOpt's optional
    /// defaults. The lamp and seconds registers take a size built from their own option.
    /// </summary>
    private static IList<ModbusInfoObject> GetRegisterStatus(HourCounterStatus status, SizeDynamic sizeDynamic)
    {
        return new List<ModbusInfoObject>()
        {
            GetRegisterFromOpt(index++, status, status.State, "s", note: NoteEnum.FxHourCounterState),
            GetRegisterFromOpt(index++, status, status.Flags, "f", note:NoteEnum.FxHourCounterFlag),
            GetRegisterFromOpt(index++, status, status.Lamp, "l", Fun.Read, new SizeDynamic(status.Lamp), note:NoteEnum.FxHourCounterStateLamp),
            GetRegisterFromOpt(index++, status, status.Value, "v", Fun.Read, sizeDynamic),
            GetRegisterFromOpt(index++, status, status.ValueSec, "sec", Fun.Read, new SizeDynamic(status.ValueSec))
        };
    }
    
    /// <summary>
    /// Builds two read-write command registers: the action code with its note, and an argument in
    /// the counter's scaling.
    /// </summary>
    private static IList<ModbusInfoObject> GetRegisterActionWithArgument(ActionArgument action, SizeDynamic sizeDynamic)
    {
        return new List<ModbusInfoObject>()
        {
            GetRegisterFromOpt(index++, action, action.Action, "val", Fun.ReadWrite, note:NoteEnum.FxHourCounterAction),
            GetRegisterFromOpt(index++, action, action.Argument, "arg", Fun.ReadWrite, sizeDynamic),
        };
    }

    /// <summary>
    /// Gateway singleton, resolved on each access.
    /// </summary>
    private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;

}
