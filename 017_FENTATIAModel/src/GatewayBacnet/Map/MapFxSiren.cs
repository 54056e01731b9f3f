/*
 * Builds the BACnet mapping for a siren function. If the given function is a siren, it creates one
 * provider that describes the function. It then attaches a status object, whose child registers
 * come from GetRegisterStatus, followed by an analog-input action, four analog outputs and one
 * binary output. Finally it registers the provider with the gateway singleton. A static counter
 * numbers the provider and each object in the order they are created.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnSiren;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxSiren
    {
        #region Var ...........................................................
        /// <summary>
        /// Running counter shared by BuildMap and GetRegisterStatus; BuildMap resets it to 0, so
        /// numbering restarts for every siren mapped.
        /// </summary>
        private static int _index;
        #endregion

        #region Build map .....................................................
        public static void BuildMap(FnBase fb)
        {
            var fx = fb as FnSiren;
            if (fx == null)
            {
                // Any other function type gets no provider and nothing is registered with the
                // gateway.
                return;
            }

            _index = 0;
            BacnetInfoProvider bacNetInfoProvider = new BacnetInfoProvider();
            // The provider itself always takes index 0.
            bacNetInfoProvider.Index = _index++;
            bacNetInfoProvider.NodeType = BacEnum.NodeType.Function;
            bacNetInfoProvider.Element = fx.RawFunction;
            bacNetInfoProvider.Id = fx.RawFunction.UId;
            bacNetInfoProvider.ParId = fx.RawFunction.ParentMod.UId;
            bacNetInfoProvider.Name = fx.RawFunction.Name;
            bacNetInfoProvider.Path = fx.RawFunction.Path;
            // Called once all identity fields are filled in and before any object is attached to
            // the provider.
            Map.RecoveryBacnetObjectUserData(bacNetInfoProvider);

            // Arguments run left to right, so the status object takes index 1 before
            // GetRegisterStatus runs; its six registers then take indexes 2 to 7.
            Map.AddBacnetObject(_index++, bacNetInfoProvider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status));

            // Numbering continues after the status registers: action 8, the three siren timers 9
            // to 11, reset timer 12, force-off 13.
            Map.AddBacnetObject(_index++, BacEnum.Obj.Ai, bacNetInfoProvider, fx.RawFunction, fx.Action, new SizeBac(fx.Action.Content), NoteBac.FxSirenAction);

            Map.AddBacnetObject(_index++, BacEnum.Obj.Ao, bacNetInfoProvider, fx.RawFunction, fx.SirenTimerP1, new SizeBac(fx.SirenTimerP1.Content));

            Map.AddBacnetObject(_index++, BacEnum.Obj.Ao, bacNetInfoProvider, fx.RawFunction, fx.SirenTimerP2, new SizeBac(fx.SirenTimerP2.Content));

            Map.AddBacnetObject(_index++, BacEnum.Obj.Ao, bacNetInfoProvider, fx.RawFunction, fx.SirenTimerP3, new SizeBac(fx.SirenTimerP3.Content));

            Map.AddBacnetObject(_index++, BacEnum.Obj.Ao, bacNetInfoProvider, fx.RawFunction, fx.ResetTimer, new SizeBac(fx.ResetTimer.Content));

            Map.AddBacnetObject(_index++, BacEnum.Obj.Bo, bacNetInfoProvider, fx.RawFunction, fx.ForceOff, new SizeBac(fx.ForceOff.Content));

            // The provider is handed to the gateway only after all its objects are attached.
            GatewayBacnet.AddBacnetProvider(bacNetInfoProvider);
        }

        /// <summary>
        /// Gives meaningful indexes only when called partway through BuildMap, where the counter
        /// already stands past the status object; each list entry draws the next index in list
        /// order.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterStatus(ObjectModel.OptionModels.Functions.FnSiren.SirenStatus s)
        {
            return new List<BacnetInfoObject>
            {
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Mi, s, s.State, new SizeBac(s.State), "s", NoteBac.FxSirenState),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Msi, s, s.Flags, new SizeBac(s.Flags), "f", NoteBac.FxSirenFlag),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Bi, s, s.ResetTimerRunning, new SizeBac(s.ResetTimerRunning), "tr"),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Bi, s, s.SirenTimer1Running, new SizeBac(s.SirenTimer1Running), "ts1"),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Bi, s, s.SirenTimer2Running, new SizeBac(s.SirenTimer3Running), "ts2"),
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.Bi, s, s.SirenTimer3Running, new SizeBac(s.SirenTimer3Running), "ts3")
            };
        }
        #endregion

        /// <summary>
        /// Looks up the gateway singleton on every access instead of caching it.
        /// </summary>
        static IGatewayBacnet GatewayBacnet { get { return Model.GatewayBacnet.GatewayBacnet.Instance; } }
    }
}
