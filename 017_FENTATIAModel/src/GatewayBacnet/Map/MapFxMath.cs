/*
 * Turns a math function into a BACnet provider with objects for its status, its action and its
 * configuration flags, then registers the provider with the gateway singleton. BuildMap needs the
 * function's dynamic settings as DynamicSettingsMath. From them it builds four SizeBac scalings,
 * one per channel, and passes them to GetRegisterStatus and GetRegisterAction. This way a
 * channel's value, force and action entries share one scaling. All objects and sub-objects take
 * indices from one static counter in the order they are created.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using ObjEnum = FENTATIA.Model.GatewayBacnet.BacEnum.Obj;

namespace FENTATIA.Model.GatewayBacnet.Map;

public static class MapFxMath
{
    /// <summary>
    /// Shared by BuildMap and both register builders. It is reset to 0 on each run, so numbering
    /// restarts for each function.
    /// </summary>
    private static int _index;

    /// <summary>
    /// A full run numbers things this way: provider 0, status 1, status entries 2 to 11, action 12,
    /// action entries 13 to 17, flags 18. The status and action objects take their own index before
    /// their lists are built, because C# evaluates arguments left to right.
    /// </summary>
    public static void BuildMap(FnBase? fb)
    {
        var fx = fb as FnMath;
        if (fx == null) return;

        // The reset comes before the settings check, so a function without DynamicSettingsMath
        // leaves the counter at 0 and produces no provider.
        _index = 0;

        var settings = fx.GetDynamicSettings() as DynamicSettingsMath;
        // Without math settings nothing is mapped, since every channel's scaling comes from them.
        if (settings == null) return;

        // Each channel's resolution, minimum, maximum and label feed one SizeBac. For example, sd2
        // scales Value2 and Force2 in the status and Val2 in the action.
        var sd1 = new SizeBac(settings.Val1Resolution, settings.Val1Min, settings.Val1Max, settings.Val1Label);
        var sd2 = new SizeBac(settings.Val2Resolution, settings.Val2Min, settings.Val2Max, settings.Val2Label);
        var sd3 = new SizeBac(settings.Val3Resolution, settings.Val3Min, settings.Val3Max, settings.Val3Label);
        var sd4 = new SizeBac(settings.Val4Resolution, settings.Val4Min, settings.Val4Max, settings.Val4Label);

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
        Map.RecoveryBacnetObjectUserData(bacnetProvider);

        // ----------------------------------------
        // STATUS
        Map.AddBacnetObject(
            _index++,
            bacnetProvider,
            fx.RawFunction,
            fx.Status,
            GetRegisterStatus(fx.Status, sd1, sd2, sd3, sd4),
            false);

        // ----------------------------------------
        // ACTION
        Map.AddBacnetObject(
            _index++,
            bacnetProvider,
            fx.RawFunction,
            fx.Action,
            GetRegisterAction(fx.Action, sd1, sd2, sd3, sd4),
            false);

        // ----------------------------------------
        // FLAGS
        Map.AddBacnetObject(
            _index++,
            ObjEnum.AnalogValue,
            bacnetProvider,
            fx.RawFunction,
            fx.Flags,
            new SizeBac(fx.Flags.Content),
            Note.Note.NoteBac.FxMathConfigFlag,
            false);

        // Registered only after status, action and flags are attached to the provider.
        GatewayBacnet.AddBacnetProvider(bacnetProvider);
    }

    /// <summary>
    /// Builds ten analog-input and state entries. First come state and flags, each with its own
    /// SizeBac and note. Then come value and force for channels 1 to 4, as analog inputs, with each
    /// pair sharing that channel's scaling.
    /// </summary>
    private static IList<BacnetInfoObject> GetRegisterStatus(
        FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathStatus s, 
        SizeBac sd1, SizeBac sd2, SizeBac sd3, SizeBac sd4)
    {
        var list = new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.MultiStateInput,
                s,
                s.State,
                new SizeBac(s.State), "s",
                Note.Note.NoteBac.FxMathState),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.BitMask,
                s,
                s.Flags,
                new SizeBac(s.Flags), "f",
                Note.Note.NoteBac.FxMathFlag),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Value1,
                sd1, "v1"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Force1,
                sd1, "f1"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Value2,
                sd2, "v2"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Force2,
                sd2, "f2"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Value3,
                sd3, "v3"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Force3,
                sd3, "f3"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Value4,
                sd4, "v4"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogInput,
                s,
                s.Force4,
                sd4, "f4"),
        };

        return list;
    }

    /// <summary>
    /// Builds five analog-output entries: the action code scaled by its own SizeBac and carrying a
    /// note, then Val1 to Val4 with the channel scalings. The keys v1 to v4 also appear in the
    /// status list, so they are distinct only within each list.
    /// </summary>
    private static IList<BacnetInfoObject> GetRegisterAction(
        FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathAction a, 
        SizeBac sd1, SizeBac sd2, SizeBac sd3, SizeBac sd4)
    {
        var list = new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogOutput,
                a,
                a.Action,
                new SizeBac(a.Action), "act",
                Note.Note.NoteBac.FxMathAction),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogOutput,
                a,
                a.Val1,
                sd1, "v1"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogOutput,
                a,
                a.Val2,
                sd2, "v2"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogOutput,
                a,
                a.Val3,
                sd3, "v3"),

            Map.GetBacnetObjetFromOpt(
                _index++,
                ObjEnum.AnalogOutput,
                a,
                a.Val4,
                sd4, "v4"),
        };

        return list;
    }

    /// <summary>
    /// Read from the gateway's static Instance on every access.
    /// </summary>
    private static IGatewayBacnet GatewayBacnet => Model.GatewayBacnet.GatewayBacnet.Instance;
}
