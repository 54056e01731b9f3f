/*
 * Builds the BACnet object map for an FnAstronomicalClock function. It creates a provider for the
 * function, restores its user data, adds a status group, a single action object, a compass group
 * and a disable timer, then registers the provider with the gateway. Numbering comes from the
 * static _index counter, reset to 0 per call and advanced by every provider, group and item in the
 * order the calls are made.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using Fx = FENTATIA.Model.Core.Functions.v2.FnAstronomicalClock;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxAstronomicalClock
    {
        /// <summary>
        /// Counter shared with both register builders; one BuildMap call must complete before the
        /// next reuses it.
        /// </summary>
        private static int _index;

        public static void BuildMap(FnBase fb)
        {
            // Non-matching functions return early with no objects and no provider added.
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

            // With the provider at 0, the status group takes 1 and its seven items 2 to 8, the
            // action 9, the compass group 10 and its items 11 to 14, and the disable timer 15.
            Map.AddBacnetObject(_index++, provider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status));
            // Unlike a group, the action here is one multi-state input with no argument, so it
            // uses a single index.
            Map.AddBacnetObject(_index++, Obj.multiStateInput, provider, fx.RawFunction, fx.Action, new SizeBac(fx.Action.Content), Note.Note.NoteBac.FxAstronomicalClockAction);
            Map.AddBacnetObject(_index++, provider, fx.RawFunction, fx.Compass, GetRegisterCompass(fx.Compass));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerDisable, new SizeBac(fx.TimerDisable.Content));

            // The provider is registered last, after all its objects exist.
            GatewayBacnet.AddBacnetProvider(provider);
        }

        private static IList<BacnetInfoObject> GetRegisterStatus(AstronomicalClockStatus s) => new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(_index++, Obj.multiStateValue, s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxAstronomicalClockState),
            Map.GetBacnetObjetFromOpt(_index++, Obj.binaryOutput, s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxAstronomicalClockFlag),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.SunRiseTime, new SizeBac(s.SunRiseTime), "tr"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.SunSetTime, new SizeBac(s.SunSetTime), "ts"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.SunRiseEvent, new SizeBac(s.SunRiseEvent), "er"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.SunSetEvent, new SizeBac(s.SunSetEvent), "es"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.TimerDisable, new SizeBac(s.TimerDisable), "td")
        };

        /// <summary>
        /// Offsets and angles are mapped as analog inputs, each scaled from its own option. They
        /// take four consecutive indexes after the compass group's own.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterCompass(AstronomicalClockCompass c) => new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogInput, c, c.OffsetSunrise, new SizeBac(c.OffsetSunrise), "or"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogInput, c, c.OffsetSunset, new SizeBac(c.OffsetSunset), "os"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogInput, c, c.AngleSunrise, new SizeBac(c.AngleSunrise), "ar"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogInput, c, c.AngleSunset, new SizeBac(c.AngleSunset), "as")
        };

        /// <summary>
        /// Fully qualified because the unqualified name means this property here.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
