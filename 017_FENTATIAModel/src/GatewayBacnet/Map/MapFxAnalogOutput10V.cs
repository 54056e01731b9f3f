/*
 * Builds the BACnet object map for an FnAnalogOutput10V function. It creates one provider
 * describing the function, restores user data onto it, adds objects for the status, the action
 * with its argument and three timer settings, then hands the provider to the gateway singleton.
 * Every provider, group and object takes its number from the static _index counter, which BuildMap
 * resets to 0, so the numbering depends strictly on call order.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;
using Fx = FENTATIA.Model.Core.Functions.v2.FnAnalogOutput10V;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxAnalogOutput10V
    {
        /// <summary>
        /// Running number shared by BuildMap and both register builders. Because it is static, one
        /// BuildMap call on this class must finish before another starts.
        /// </summary>
        private static int _index;

        public static void BuildMap(FnBase fb)
        {
            // Any other function type returns before _index is reset, and nothing is registered.
            if(fb is not Fx fx) return; _index = 0;

            // One scale built from the function's resolution, input range and unit label. It is
            // shared by the four status values and the action argument, while timers get their own
            // scale.
            var size = new SizeBac(fx.Settings.Resolution.Value, fx.Settings.InputMin.Value, fx.Settings.InputMax.Value, fx.Settings.LabelUnit.Value);

            var provider = new BacnetInfoProvider
            {
                Index = _index++,
                NodeType = NodeType.Function,
                Element = fx.RawFunction,
                Id = fx.RawFunction.UId,
                ParId = fx.RawFunction.ParentMod.UId,
                Name = fx.RawFunction.Name,
                Path = fx.RawFunction.Path,
            }; Map.RecoveryBacnetObjectUserData(provider);

            // _index++ is evaluated before GetRegisterStatus runs, so the status group gets 1 and
            // its eight items 2 to 9. The action group then gets 10 and its items 11 and 12, and
            // the three timers get 13, 14 and 15.
            Map.AddBacnetObject(_index++, provider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status, size));
            Map.AddBacnetObject(_index++, provider, fx.RawFunction, fx.Action, GetRegisterActionWithArgument(fx.Action, size));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerDisable, new SizeBac(fx.TimerDisable.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerRefresh, new SizeBac(fx.TimerRefresh.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerWaitForWrite, new SizeBac(fx.TimerWaitForWrite.Content));

            // The provider is registered only after every object has been added with it.
            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// The list order fixes each item's index, so reordering entries renumbers them and every
        /// object added after them.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(AnalogOutput10VStatus s, SizeBac sd) => new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(_index++, Obj.multiStateValue, s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxAnalogOutput10VState),
            Map.GetBacnetObjetFromOpt(_index++, Obj.binaryOutput, s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxAnalogOutput10VFlags),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.ValueOutput, sd, "vo"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.ValueInput, sd, "vi"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.ValueForce, sd, "vf"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.ValueDisable, sd, "vd"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.TimerDisable, new SizeBac(s.TimerDisable), "td"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.TimerRefresh, new SizeBac(s.TimerRefresh), "tr")
        };

        private static IList<BacnetInfoObject> GetRegisterActionWithArgument(ActionArgument a, SizeBac sd) => new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(_index++, Obj.multiStateInput, a, a.Action, new SizeBac(a.Action), "val", Note.Note.NoteBac.FxAnalogOutput10VAction),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogInput, a, a.Argument, sd, "arg")
        };

        /// <summary>
        /// The name is fully qualified because, inside this class, GatewayBacnet resolves to this
        /// property. Each access reads Instance again.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
