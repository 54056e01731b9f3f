/*
 * Registers a timer-interval function with the BACnet gateway. It adds a provider node, a status
 * object with three readable sub-objects, a multi-state action value and one analog value for the
 * interval. Indices come in order from the shared counter _index, which is reset at the start of
 * each BuildMap. Other function types are ignored.
 */
using System.Collections.Generic;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxTimerInterval
    {
        private static int _index;

        public static void BuildMap(Core.Functions.FnBase fb)
        {
            if (!(fb is Core.Functions.v2.FnTimerInterval f)) return;
            _index = 0;

            BacnetInfoProvider bip = new BacnetInfoProvider
            {
                NodeType = NodeType.FxFunction,
                Index = _index++,
                Element = f.RawFunction,
                Id = f.RawFunction.UId,
                ParId = f.RawFunction.ParentMod.UId,
                Name = f.RawFunction.Name,
                Path = f.RawFunction.Path
            };

            Map.RecoveryBacnetObjectUserData(bip);

            // Index 1 is taken before GetRegisterStatus runs, so the sub-objects get 2 to 4, the
            // action gets 5 and the interval gets 6.
            Map.AddBacnetObject(_index++, bip, f.RawFunction, f.Status, GetRegisterStatus(f.Status));
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, bip, f.RawFunction, f.Action, new SizeBac(f.Action.Content), Note.Note.NoteBac.FxTimerDelayAction);
            Map.AddBacnetObject(_index++, Obj.AnalogValue, bip, f.RawFunction, f.TimerInterval, new SizeBac(f.TimerInterval.Content));

            GatewayBacnet.AddBacnetProvider(bip);
        }

        /// <summary>
        /// Must run inside BuildMap after the status index is taken, since each entry consumes the
        /// next value of _index.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(TimerIntervalStatus s)
            => new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateInput, s, s.State, new SizeBac(s.State), "s",
                    Note.Note.NoteBac.FxTimerIntervalState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateFxFlag, s, s.Flags, new SizeBac(s.Flags), "f",
                    Note.Note.NoteBac.FxTimerIntervalFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerIntervalLive, new SizeBac(s.TimerIntervalLive), "d")
            };

        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
