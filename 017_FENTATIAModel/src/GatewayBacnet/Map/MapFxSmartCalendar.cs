/*
 * Builds the BACnet mapping for a smart-calendar function. It follows the same path as the siren
 * map: one provider for the function, a status object with four register children, an analog-input
 * action and one analog output. It then registers the provider with the gateway singleton. A
 * static counter of its own numbers the provider and objects in the order they are created.
 */
using FENTATIA.Localization;
using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Events;
using FENTATIA.Assets;
using static FENTATIA.Model.GatewayBacnet.Note.Note;
using System;
using FENTATIA.Model.GatewayBacnet;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartCalendar;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxSmartCalendar
    {
        #region Var ...........................................................
        /// <summary>
        /// Counter separate from the siren map's; reset to 0 at each BuildMap so numbering restarts
        /// for each calendar.
        /// </summary>
        private static int _index;
        #endregion

        #region Build map .....................................................
        public static void BuildMap(FnBase fb)
        {
            var fx = fb as FnSmartCalendar;
            if (fx == null)
            {
                // Functions of any other type are skipped with no mapping or registration.
                return;
            }

            _index = 0;
            BacnetInfoProvider bacNetInfoProvider = new BacnetInfoProvider();
            bacNetInfoProvider.Index = _index++;
            bacNetInfoProvider.NodeType = BacEnum.NodeType.Function;
            bacNetInfoProvider.Element = fx.RawFunction;
            bacNetInfoProvider.Id = fx.RawFunction.UId;
            bacNetInfoProvider.ParId = fx.RawFunction.ParentMod.UId;
            bacNetInfoProvider.Name = fx.RawFunction.Name;
            bacNetInfoProvider.Path = fx.RawFunction.Path;
            // Runs after the identity fields are set and before any object is added.
            Map.RecoveryBacnetObjectUserData(bacNetInfoProvider);

            // The status object reads index 1 before its GetRegisterStatus argument is evaluated,
            // so the four registers take indexes 2 to 5.
            Map.AddBacnetObject(_index++, bacNetInfoProvider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status));

            // The action then gets index 6 and TimerDisable gets 7.
            Map.AddBacnetObject(_index++, BacEnum.Obj.Ai, bacNetInfoProvider, fx.RawFunction, fx.Action, new SizeBac(fx.Action.Content), NoteBac.FxSmartCalendarAction);

            Map.AddBacnetObject(_index++, BacEnum.Obj.Ao, bacNetInfoProvider, fx.RawFunction, fx.TimerDisable, new SizeBac(fx.TimerDisable.Content));

            GatewayBacnet.AddBacnetProvider(bacNetInfoProvider);
        }

        /// <summary>
        /// Each entry draws the next counter value in list order; the short tags are passed to Map
        /// unchanged.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterStatus(ObjectModel.OptionModels.Functions.FnSmartCalendar.SmartCalendarStatus s)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Mi, s, s.State, new SizeBac(s.State), "s", NoteBac.FxSmartCalendarState),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Msi, s, s.Flags, new SizeBac(s.Flags), "f", NoteBac.FxSmartCalendarFlag),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Bi, s, s.NextTime, new SizeBac(s.NextTime), "nt"),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Bi, s, s.TimerDisableLive, new SizeBac(s.TimerDisableLive), "td")
            };
        }
        #endregion

        /// <summary>
        /// The singleton is fetched on each use.
        /// </summary>
        static IGatewayBacnet GatewayBacnet { get { return Model.GatewayBacnet.GatewayBacnet.Instance; } }
    }
}
