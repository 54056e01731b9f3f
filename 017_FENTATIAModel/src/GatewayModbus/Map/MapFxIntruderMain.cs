/*
 * Maps an intruder main function onto Modbus registers. It builds a provider node with objects for
 * status, action, reset timer and RTC time, and hands the provider to the gateway singleton at the
 * end. The action is a single signed 16-bit read-write command object with a note and no argument
 * registers.
 */
using System.Collections.Generic;
using static FENTATIA.Model.GatewayModbus.RegEnum;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayModbus.Note.Note;
using static FENTATIA.Model.GatewayModbus.Map.Map;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;
using Fun = FENTATIA.Model.GatewayModbus.RegEnum.Fun;

namespace FENTATIA.Model.GatewayModbus.Map;

public static class MapFxIntruderMain
{
    /// <summary>
    /// Counter shared with GetRegisterStatus, which relies on BuildMap having reset it.
    /// </summary>
    private static int index;

    public static void BuildMap(FnBase fb)
    {
        if ( fb is not FnIntruderMain fn ) { return; }
        // Numbering runs as follows: the provider 0, the status object 1, its registers 2 to 4,
        // the action 5, the reset timer 6 and the RTC 7.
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

        // Runs on the provider before any object is attached.
        RecoveryModbusObjectUserData(modbusInfoProvider);
        //Status
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
        //Action
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.Action, Fun.ReadWrite
            , new SizeDynamic(DType.Int16), NoteEnum.FxIntruderMainAction, isCommand: true);
        
        //Timer Reset
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.TimerReset, Fun.ReadWrite,
            new SizeDynamic(fn.TimerReset.Content));
        //Rtc time
        AddModbusObject(index++, modbusInfoProvider, fn.RawFunction, fn.RtcLocal);
        
        // Add to Index
        GatewayModbus.AddModbusProvider(modbusInfoProvider);
    }

    /// <summary>
    /// State and flags are unsigned 16-bit. The live reset timer takes its size from its own
    /// option, as the TimerReset setting does in BuildMap.
    /// </summary>
    private static IList<ModbusInfoObject> GetRegisterStatus(IntruderMainStatus status)
    {
        return new List<ModbusInfoObject>()
        {
            GetRegisterFromOpt(index++, status, status.State, "s", Fun.Read, new SizeDynamic(DType.UInt16), NoteEnum.FxIntruderMainState),
            GetRegisterFromOpt(index++, status, status.Flags, "f", Fun.Read, new SizeDynamic(DType.UInt16), NoteEnum.FxIntruderMainFlag),
            GetRegisterFromOpt(index++, status, status.TimerResetLive, "tr", Fun.Read, new SizeDynamic(status.TimerResetLive))
        };
    }

    /// <summary>
    /// Gateway singleton, used once the provider holds all its objects.
    /// </summary>
    private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;
}
