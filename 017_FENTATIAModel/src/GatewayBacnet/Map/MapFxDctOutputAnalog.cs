/*
 * Exposes a DCT analog output function on the BACnet gateway as one provider that holds a status
 * group, an action group and three timer settings. BuildMap fills in the provider's identity from
 * the raw function, restores saved user data, adds the groups and settings, and then registers the
 * provider with the gateway singleton. The static _index counter is shared with both group
 * builders. They draw their entries' indexes from it while BuildMap's call is being evaluated, so
 * all objects in one map get consecutive indexes starting at 0.
 */
using System.Collections.Generic;

using static FENTATIA.Model.GatewayBacnet.BacEnum;

using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayBacnet.Note.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxDctOutputAnalog
    {
        /// <summary>
        /// Running index shared with the helpers below. It is reset at the start of each BuildMap,
        /// so the helpers number correctly only when called from inside it.
        /// </summary>
        static int _index = 0;
        public static void BuildMap(Core.Functions.FnBase fb)
        {
            FnDctOutputAnalog fn = fb as FnDctOutputAnalog;
            // A function of any other type is skipped and nothing is added to the gateway.
            if (fn == null)
                return;

            _index = 0;

            // One scale is built from the settings' resolution, input range and unit label. It is
            // shared by every analog value and by the action argument, so they all report with the
            // same limits and unit.
            SizeBac sdv = new SizeBac(fn.Settings.Resolution.Value, fn.Settings.InputMin.Value, fn.Settings.InputMax.Value, fn.Settings.LabelUnit.Value);

            BacnetInfoProvider provider = new BacnetInfoProvider();
            provider.Index = _index++;
            provider.NodeType = NodeType.Function;
            provider.Element = fn.RawFunction;
            provider.Id = fn.RawFunction.UId;
            provider.ParId = fn.RawFunction.ParentMod.UId;
            provider.Name = fn.RawFunction.Name;
            provider.Path = fn.RawFunction.Path;

            // Called after the identity fields are set and before any object is added.
            Map.RecoveryBacnetObjectUserData(provider);  // if exist load from file configuration

            // The group index is taken before GetRegisterStatus runs. The status group gets 1 and
            // its eight entries get 2 to 9, leaving _index at 10 for the action group (entries 11
            // and 12) and for the timers (13 to 15).
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status, sdv));
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Action, GetRegisterActionWithArgument(fn.Action, sdv));

            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerDisable, new SizeBac(fn.TimerDisable.Content), NoteBac.None);
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerRefresh, new SizeBac(fn.TimerRefresh.Content), NoteBac.None);
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerWaitForWrite, new SizeBac(fn.TimerWaitForWrite.Content), NoteBac.None);

            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// List order sets index order, and the short tags tell entries apart within the group. The
        /// live timer values get their own scale rather than the shared one.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterStatus(DctOutputAnalogStatus s, SizeBac sd)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryInput      , s, s.State       , new SizeBac(s.State), "s"  , NoteBac.FxDctOutputAnalogState),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BitStringInput   , s, s.Flags       , new SizeBac(s.Flags), "f"  , NoteBac.FxDctOutputAnalogFlags),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueOutput    , sd                 , "vo" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueInput     , sd                 , "vi" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueForce     , sd                 , "vf" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueDisable   , sd                 , "vd" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.TimerDisableLive, new SizeBac(s.TimerDisableLive), "td" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.TimerRefreshLive, new SizeBac(s.TimerRefreshLive), "tr" )
            };
        }

        static IList<BacnetInfoObject> GetRegisterActionWithArgument(ObjectModel.OptionModels.Functions.Genericproperty.ActionArgument a, SizeBac sd)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryOutput    , a, a.Action, new SizeBac(a.Action), "val", NoteBac.FxDctOutputAnalogAction ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue     , a, a.Argument, sd               , "arg"                              )
            };
        }

        static IGatewayBacnet GatewayBacnet
        {
            get { return FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance; }
        }
    }
}
