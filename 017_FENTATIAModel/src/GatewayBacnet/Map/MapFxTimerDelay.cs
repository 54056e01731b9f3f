/*
 * Registers a timer-delay function with the BACnet gateway. It adds a provider node for the
 * function, a status object with four readable sub-objects, a multi-state action value, and analog
 * values for the on and off delays. All objects take consecutive indices from the shared counter
 * _index, so the order of the calls decides each index. Any other function type is ignored.
 */
using System.Collections.Generic;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxTimerDelay
    {
        /// <summary>
        /// Shared by BuildMap and GetRegisterStatus, and reset to 0 on each BuildMap call.
        /// </summary>
        private static int _index;

        public static void BuildMap(Core.Functions.FnBase fb)
        {
            if (!(fb is Core.Functions.v2.FnTimerDelay f)) return;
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

            // Arguments are evaluated left to right, so this status object gets index 1 before
            // GetRegisterStatus numbers its sub-objects 2 to 5. The action then gets 6, and the
            // two delays get 7 and 8.
            Map.AddBacnetObject(_index++, bip, f.RawFunction, f.Status, GetRegisterStatus(f.Status));
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, bip, f.RawFunction, f.Action, new SizeBac(f.Action.Content), Note.Note.NoteBac.FxTimerDelayAction);
            Map.AddBacnetObject(_index++, Obj.AnalogValue, bip, f.RawFunction, f.TimerDelayOn, new SizeBac(f.TimerDelayOn.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogValue, bip, f.RawFunction, f.TimerDelayOff, new SizeBac(f.TimerDelayOff.Content));

            GatewayBacnet.AddBacnetProvider(bip);
        }

        private static IList<BacnetInfoObject> GetRegisterStatus(TimerDelayStatus s)
            => new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateInput, s, s.State, new SizeBac(s.State), "s",
                    Note.Note.NoteBac.FxTimerDelayState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateFxFlag, s, s.Flags, new SizeBac(s.Flags), "f",
                    Note.Note.NoteBac.FxTimerDelayFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerDelayOnLive, new SizeBac(s.TimerDelayOnLive), "dn"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerDelayOffLive, new SizeBac(s.TimerDelayOffLive), "df")
            };

        
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
