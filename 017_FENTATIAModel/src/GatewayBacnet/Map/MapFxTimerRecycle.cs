/*
 * Registers a timer-recycle function with the BACnet gateway. It adds a provider node, a status
 * object with four readable sub-objects, a multi-state action value, analog values for the on and
 * off times, and a binary value for StartFromOff. Every object takes the next value of the shared
 * counter _index, which BuildMap resets to 0, so reordering the calls changes the indices. Other
 * function types return without any change.
 */
using System.Collections.Generic;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxTimerRecycle
    {
        /// <summary>
        /// Also advanced inside GetRegisterStatus, so it must stay shared between the two methods.
        /// </summary>
        private static int _index;

        public static void BuildMap(Core.Functions.FnBase fb)
        {
            if (!(fb is Core.Functions.v2.FnTimerRecycle f)) return;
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

            // The status object gets index 1 and its sub-objects get 2 to 5. The following objects
            // get 6 to 9, ending with StartFromOff at 9.
            Map.AddBacnetObject(_index++, bip, f.RawFunction, f.Status, GetRegisterStatus(f.Status));
            Map.AddBacnetObject(_index++, Obj.MultiStateValue, bip, f.RawFunction, f.Action, new SizeBac(f.Action.Content), Note.Note.NoteBac.FxTimerRecycleAction);
            Map.AddBacnetObject(_index++, Obj.AnalogValue, bip, f.RawFunction, f.TimerRecycleOn, new SizeBac(f.TimerRecycleOn.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogValue, bip, f.RawFunction, f.TimerRecycleOff, new SizeBac(f.TimerRecycleOff.Content));
            Map.AddBacnetObject(_index++, Obj.BinaryValue, bip, f.RawFunction, f.StartFromOff, new SizeBac(f.StartFromOff.Content));

            GatewayBacnet.AddBacnetProvider(bip);
        }

        /// <summary>
        /// Four entries, each taking the next index in list order.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(TimerRecycleStatus s)
            => new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateInput, s, s.State, new SizeBac(s.State), "s",
                    Note.Note.NoteBac.FxTimerRecycleState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateFxFlag, s, s.Flags, new SizeBac(s.Flags), "f",
                    Note.Note.NoteBac.FxTimerRecycleFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerRecycleOn, new SizeBac(s.TimerRecycleOn), "dn"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput, s, s.TimerRecycleOff, new SizeBac(s.TimerRecycleOff), "df")
            };

        
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
