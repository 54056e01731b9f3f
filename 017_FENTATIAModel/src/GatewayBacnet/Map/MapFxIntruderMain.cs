/*
 * Exposes an intruder main function on the BACnet gateway as one provider with a status group, a
 * single action object and a reset timer. BuildMap sets the provider's identity from the raw
 * function, restores saved user data, adds the objects, and registers the provider. The static
 * _index counter is reset per call and also advanced inside GetRegisterStatus, so each object gets
 * its own consecutive index.
 */
using System;
using System.Collections.Generic;

using static FENTATIA.Model.GatewayBacnet.BacEnum;

using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayBacnet.Note.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderMain;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxIntruderMain
    {
        /// <summary>
        /// Shared running index, reset by BuildMap.
        /// </summary>
        static int _index = 0;
        public static void BuildMap(Core.Functions.FnBase fb)
        {
            FnIntruderMain fn = fb as FnIntruderMain;
            // A function of any other type is ignored.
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

            Map.RecoveryBacnetObjectUserData(provider);  // if exist load from file configuration

            // The status group gets 1 and its three entries 2 to 4. The action then takes 5 and
            // the reset timer 6.
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));
            // The action is added as one binary output with its own note, not as an action group.
            Map.AddBacnetObject(_index++, Obj.BinaryOutput, provider, fn.RawFunction,  fn.Action, new SizeBac(fn.Action.Content), NoteBac.FxIntruderMainAction);

            Map.AddBacnetObject(_index++, Obj.MultiStateValue, provider, fn.RawFunction, fn.TimerReset, new SizeBac(fn.TimerReset.Content), NoteBac.None);

            GatewayBacnet.AddBacnetProvider(provider);
        }

        static IList<BacnetInfoObject> GetRegisterStatus(IntruderMainStatus s)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryInput      , s, s.State       , new SizeBac(s.State), "s"  , NoteBac.FxIntruderMainState),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BitStringInput   , s, s.Flags       , new SizeBac(s.Flags), "f"  , NoteBac.FxIntruderMainFlag),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.TimerResetLive, new SizeBac(s.TimerResetLive), "tr" )
            };
        }

        static IGatewayBacnet GatewayBacnet
        {
            get { return FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance; }
        }
    }
}
