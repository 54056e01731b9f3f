/*
 * Builds the BACnet object map for an FnCalendar function: a provider with restored user data, a
 * status group, one action object and a disable timer, then registration with the gateway. The
 * static _index counter, reset to 0 each call, numbers everything in call order.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;
using Fx = FENTATIA.Model.Core.Functions.v2.FnCalendar;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxCalendar
    {
        private static int _index;

        public static void BuildMap(FnBase fb)
        {
            // Other function types return early, leaving earlier state in place and registering
            // nothing.
            if(fb is not Fx fx) return; _index = 0;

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

            // Numbering runs as follows: provider 0, status group 1 and its four items 2 to 5,
            // action 6, and disable timer 7.
            Map.AddBacnetObject(_index++, provider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status));
            Map.AddBacnetObject(_index++, Obj.multiStateInput, provider, fx.RawFunction, fx.Action, new SizeBac(fx.Action.Content), Note.Note.NoteBac.FxCalendarAction);
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerDisable, new SizeBac(fx.TimerDisable.Content));

            // Registration comes after every object has been added with the provider.
            GatewayBacnet.AddBacnetProvider(provider);
        }

        private static IList<BacnetInfoObject> GetRegisterStatus(CalendarStatus s) => new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(_index++, Obj.multiStateValue, s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxCalendarState),
            Map.GetBacnetObjetFromOpt(_index++, Obj.binaryOutput, s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxCalendarFlag),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.NextTime, new SizeBac(s.NextTime), "nt"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.TimerDisable, new SizeBac(s.TimerDisable), "td")
        };

        /// <summary>
        /// Qualified because the name GatewayBacnet is taken by this property.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
