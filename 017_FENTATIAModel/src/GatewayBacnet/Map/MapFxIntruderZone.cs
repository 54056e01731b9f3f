/*
 * Turns an intruder-zone function into a BACnet provider, then registers that provider with the
 * gateway singleton. The provider gets objects for the function's status, its action, four timer
 * settings and an auto-reset flag. BuildMap casts the input, resets the shared counter, builds the
 * provider and adds each object in a fixed order. It calls GetRegisterStatus to expand the status
 * into seven sub-objects. Every object and sub-object takes its index from the one static counter,
 * so the numbering depends only on the order of these calls.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;
using ObjEnum = FENTATIA.Model.GatewayBacnet.BacEnum.Obj;

namespace FENTATIA.Model.GatewayBacnet.Map;

public static class MapFxIntruderZone
{
    /// <summary>
    /// Running object index shared by BuildMap and GetRegisterStatus. It is reset to 0 at the start
    /// of each mapping run, so one function's numbers start at 0 for the provider and rise by one
    /// for each object or sub-object.
    /// </summary>
    private static int _index;

    /// <summary>
    /// Does nothing when fb is null or not an FnIntruderZone. A full run numbers things this way:
    /// provider 0, status 1, status sub-objects 2 to 8, action 9, the four timers 10 to 13,
    /// auto-reset 14.
    /// </summary>
    public static void BuildMap(FnBase? fb)
    {
        var fx = fb as FnIntruderZone;
        if (fx == null) return;

        // The reset comes after the type check, so a rejected input leaves the counter as it was.
        _index = 0;

        // ----------------------------------------
        // INFO
        var bacnetProvider = new BacnetInfoProvider
        {
            Index = _index++,
            NodeType = BacEnum.NodeType.Function,
            Element = fx.RawFunction,
            Id = fx.RawFunction.UId,
            ParId = fx.RawFunction.ParentMod.UId,
            Name = fx.RawFunction.Name,
            Path = fx.RawFunction.Path,
        };
        // Called on the provider before any object is attached to it.
        Map.RecoveryBacnetObjectUserData(bacnetProvider);

        // ----------------------------------------
        // STATUS
        Map.AddBacnetObject(
            _index++,
            bacnetProvider,
            fx.RawFunction,
            fx.Status,
            GetRegisterStatus(fx.Status),
            false);

        // ----------------------------------------
        // ACTION
        Map.AddBacnetObject(
            _index++,
            ObjEnum.MultiStateOutput,
            bacnetProvider,
            fx.RawFunction,
            fx.Action,
            new SizeBac(fx.Action.Content),
            Note.Note.NoteBac.FxIntruderZoneAction,
            false);

        // ----------------------------------------
        // TIMER ARMING
        Map.AddBacnetObject(
            _index++,
            ObjEnum.AnalogValue,
            bacnetProvider,
            fx.RawFunction,
            fx.TimerArming,
            new SizeBac(fx.TimerArming.Content),
            Note.Note.NoteBac.None,
            false);

        // ----------------------------------------
        // TIMER DISARMING
        Map.AddBacnetObject(
            _index++,
            ObjEnum.AnalogValue,
            bacnetProvider,
            fx.RawFunction,
            fx.TimerDisarming,
            new SizeBac(fx.TimerDisarming.Content),
            Note.Note.NoteBac.None,
            false);

        // ----------------------------------------
        // TIMER SIREN
        Map.AddBacnetObject(
            _index++,
            ObjEnum.AnalogValue,
            bacnetProvider,
            fx.RawFunction,
            fx.TimerSiren,
            new SizeBac(fx.TimerSiren.Content),
            Note.Note.NoteBac.None,
            false);

        // ----------------------------------------
        // TIMER RESET
        Map.AddBacnetObject(
            _index++,
            ObjEnum.AnalogValue,
            bacnetProvider,
            fx.RawFunction,
            fx.TimerReset,
            new SizeBac(fx.TimerReset.Content),
            Note.Note.NoteBac.None,
            false);

        // ----------------------------------------
        // AUTORESET
        Map.AddBacnetObject(
            _index++,
            ObjEnum.BinaryValue,
            bacnetProvider,
            fx.RawFunction,
            fx.AutoReset,
            new SizeBac(fx.AutoReset.Content),
            Note.Note.NoteBac.None,
            false);

        // The provider reaches the gateway only after all seven top-level objects are attached to
        // it.
        GatewayBacnet.AddBacnetProvider(bacnetProvider);
    }

    /// <summary>
    /// Runs while the status object's own argument list is being evaluated. C# evaluates arguments
    /// left to right, so the status object has already taken index 1, and these seven entries take
    /// 2 to 8 in listing order. Each entry carries a short key and a SizeBac built from its own
    /// status field. Three entries also carry a note.
    /// </summary>
    private static IList<BacnetInfoObject> GetRegisterStatus(FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneStatus s)
    {
        var list = new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.MultiStateInput,
                s,
                s.State,
                new SizeBac(s.State), "s",
                Note.Note.NoteBac.FxIntruderZoneState),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.BitMask,
                s,
                s.Flags,
                new SizeBac(s.Flags), "f",
                Note.Note.NoteBac.FxIntruderZoneFlag),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.MultiStateInput,
                s,
                s.Lamp,
                new SizeBac(s.Lamp), "l",
                Note.Note.NoteBac.FxIntruderZoneStateLamp),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.TimerArmingLive,
                new SizeBac(s.TimerArmingLive), "ta"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.TimerDisarmingLive,
                new SizeBac(s.TimerDisarmingLive), "td"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.TimerSirenLive,
                new SizeBac(s.TimerSirenLive), "ts"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.TimerResetLive,
                new SizeBac(s.TimerResetLive), "tr"),
        };

        return list;
    }

    /// <summary>
    /// Looked up from the gateway's static Instance on every access instead of being stored.
    /// </summary>
    private static IGatewayBacnet GatewayBacnet => Model.GatewayBacnet.GatewayBacnet.Instance;
}
