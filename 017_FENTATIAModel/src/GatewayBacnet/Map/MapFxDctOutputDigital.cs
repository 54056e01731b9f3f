/*
 * Exposes a DCT digital output function on the BACnet gateway as one provider with a status group,
 * an action group and three timer settings. BuildMap copies the raw function's identity into the
 * provider, restores saved user data, adds the groups and timers in a fixed order, and registers
 * the provider last. The static _index counter is reset by BuildMap and advanced by both group
 * builders, which gives every object in the map its own consecutive index. No shared scale is
 * used: each value is sized from its own property.
 */
using System;
using System.Collections.Generic;

using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;

using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayBacnet.Note.Note;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxDctOutputDigital
    {
        /// <summary>
        /// Shared running index. The helpers depend on BuildMap having reset it first.
        /// </summary>
        static int _index = 0;
        public static void BuildMap(Core.Functions.FnBase fb)
        {
            FnDctOutputDigital fn = fb as FnDctOutputDigital;
            // A function of any other type is ignored and produces no provider.
            if (fn == null)
                return;

            _index = 0;

            BacnetInfoProvider provider = new BacnetInfoProvider();
            provider.Index = _index++;
            provider.NodeType = NodeType.Function;
            provider.Element = fn.RawFunction;
            provider.Id = fn.RawFunction.UId;
            provider.ParId = fn.RawFunction.ParentMod.UId;
            provider.Name = fn.RawFunction.Name;
            provider.Path = fn.RawFunction.Path;

            // Runs once the provider's Id, ParId, Name and Path are set, and before objects are
            // added.
            Map.RecoveryBacnetObjectUserData(provider);  // if exist load from file configuration

            // The status group takes index 1 before its eight entries are numbered 2 to 9. The
            // action group then gets 10 with entries 11 and 12, and the timers get 13 to 15.
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Action, GetRegisterActionWithArgument(fn.Action));

            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerDisable, new SizeBac(fn.TimerDisable.Content), NoteBac.None);
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerRefresh, new SizeBac(fn.TimerRefresh.Content), NoteBac.None);
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerWaitForWrite, new SizeBac(fn.TimerWaitForWrite.Content), NoteBac.None);

            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// The four values are binary objects here, each sized from itself. The two live timers
        /// stay analog inputs.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterStatus(DctOutputDigitalStatus s)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryInput      , s, s.State       , new SizeBac(s.State), "s"  , NoteBac.FxDctOutputDigitalState),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BitStringInput   , s, s.Flags       , new SizeBac(s.Flags), "f"  , NoteBac.FxDctOutputDigitalFlags),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryValue      , s, s.ValueOutput , new SizeBac(s.ValueOutput), "vo"  ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryValue      , s, s.ValueInput  , new SizeBac(s.ValueInput), "vi"  ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryValue      , s, s.ValueForce  , new SizeBac(s.ValueForce), "vf"  ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryValue      , s, s.ValueDisable, new SizeBac(s.ValueDisable), "vd"  ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.TimerDisableLive, new SizeBac(s.TimerDisableLive), "td" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.TimerRefreshLive, new SizeBac(s.TimerRefreshLive), "tr" ),

            };
        }

        /// <summary>
        /// The argument is a multistate value with its own note, unlike the analog variant's analog
        /// argument.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterActionWithArgument(ObjectModel.OptionModels.Functions.Genericproperty.ActionArgument a)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryOutput, a, a.Action, new SizeBac(a.Action), "val", NoteBac.FxDctOutputDigitalAction ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue, a, a.Argument, new SizeBac(a.Argument), "arg", NoteBac.FxDctOutputDigitalArgument)
            };
        }

        static IGatewayBacnet GatewayBacnet
        {
            get { return FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance; }
        }
    }
}
