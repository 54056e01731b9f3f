/*
 * Exposes a DCT multistate output function on the BACnet gateway as one provider with a status
 * group, an action group and three timer settings. BuildMap sets the provider's identity from the
 * raw function, restores saved user data, then adds the groups and timers and registers the
 * provider. The static _index counter is reset per call and advanced by each group builder.
 * Because of this, the order of the calls and of the list entries fixes every object's index.
 */
using System;
using System.Collections.Generic;

using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate;

using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayBacnet.Note.Note;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxDctOutputMultistate
    {
        /// <summary>
        /// Shared running index, reset on each BuildMap call.
        /// </summary>
        static int _index = 0;
        public static void BuildMap(Core.Functions.FnBase fb)
        {
            FnDctOutputMultistate fn = fb as FnDctOutputMultistate;
            // A function of any other type is ignored.
            if (fn == null)
                return;

            _index = 0;

            // The scale comes from the output value itself. It is reused for the output, force and
            // disable values so that all three report alike.
            SizeBac sd = new SizeBac(fn.Status.ValueOutput);

            BacnetInfoProvider provider = new BacnetInfoProvider();
            provider.Index = _index++;
            provider.NodeType = NodeType.Function;
            provider.Element = fn.RawFunction;
            provider.Id = fn.RawFunction.UId;
            provider.ParId = fn.RawFunction.ParentMod.UId;
            provider.Name = fn.RawFunction.Name;
            provider.Path = fn.RawFunction.Path;

            Map.RecoveryBacnetObjectUserData(provider);  // if exist load from file configuration

            // With seven status entries, the group gets 1 and its entries 2 to 8. The action group
            // then gets 9 with entries 10 and 11, and the timers get 12 to 14.
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status, sd));
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Action, GetRegisterActionWithArgument(fn.Action, sd));

            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerDisable, new SizeBac(fn.TimerDisable.Content), NoteBac.None);
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerRefresh, new SizeBac(fn.TimerRefresh.Content), NoteBac.None);
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerWaitForWrite, new SizeBac(fn.TimerWaitForWrite.Content), NoteBac.None);

            GatewayBacnet.AddBacnetProvider(provider);
        }

        static IList<BacnetInfoObject> GetRegisterStatus(DctOutputMultistateStatus s, SizeBac sd)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryInput      , s, s.State       , new SizeBac(s.State), "s"  , NoteBac.FxDctOutputMultistateState),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BitStringInput   , s, s.Flags       , new SizeBac(s.Flags), "f"  , NoteBac.FxDctOutputMultistateFlags),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueOutput , sd                 , "vo" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueForce  , sd                 , "vf" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueDisable, sd                 , "vd" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.TimerDisableLive, new SizeBac(s.TimerDisableLive), "td" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.TimerRefreshLive, new SizeBac(s.TimerRefreshLive), "tr" )
            };
        }

        /// <summary>
        /// The action value is sized from itself rather than from the shared output scale.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterActionWithArgument(ActionDctOutputMultistate a, SizeBac sd)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryOutput    , a, a.Action, new SizeBac(a.Action), "val", NoteBac.FxDctOutputMultistateAction ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue , a, a.Value, new SizeBac(a.Value)    , "arg" )
            };
        }

        static IGatewayBacnet GatewayBacnet
        {
            get { return FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance; }
        }
    }
}
