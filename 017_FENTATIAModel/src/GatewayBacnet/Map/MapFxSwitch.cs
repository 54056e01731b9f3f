/*
 * Publishes a v2 switch function to the BACnet gateway as one provider holding a four-member
 * status group plus action, off-timer and disable-timer objects. BuildMap builds the provider, has
 * Map restore saved user data onto it, attaches each object with a number from a shared counter,
 * and registers the provider with the gateway singleton last.
 */
namespace FENTATIA.Model.GatewayBacnet.Map
{
    using System.Collections.Generic;
    using Core.Functions;
    using ObjectModel.OptionModels.Functions;
    using FENTATIA.Model.GatewayBacnet.Note;
    using FENTATIA.Model.GatewayBacnet;
    using FENTATIA.Model.Core.Functions.v2;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;

    public static class MapFxSwitch
    {
        /// <summary>
        /// Running object number for the current BuildMap call. BuildMap resets it, and both
        /// BuildMap and GetRegisterStatus advance it, so the order of the calls fixes every number.
        /// </summary>
        static int _index;
        public static void BuildMap(FnBase fb)
        {
            // Any other function type is ignored and the counter is left untouched.
            if (fb is not Core.Functions.v2.FnSwitch fn)
                return;

            _index = 0;

            // The provider itself takes number 0.
            var bip = new BacnetInfoProvider
            {
                Index = _index++,
                NodeType = BacEnum.NodeType.Function,
                Element = fn.RawFunction,
                Id = fn.RawFunction.UId,
                ParId = fn.RawFunction.ParentMod.UId,
                Name = fn.RawFunction.Name,
                Path = fn.RawFunction.Path
            };

            Map.RecoveryBacnetObjectUserData(bip);

            //fn.Status
            Map.AddBacnetObject(_index++, bip, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status));

            //fn.Action
            Map.AddBacnetObject(_index++, BacEnum.Obj.MultiStateValue, bip, fn.RawFunction, fn.Action, new SizeBac(fn.Action.Content), Note.NoteBac.FxSwitchAction);

            //fn.TimerOff
            Map.AddBacnetObject(_index++, BacEnum.Obj.AnalogValueSeconds, bip, fn.RawFunction, fn.TimerOff, new SizeBac(fn.TimerOff.Content));

            //fn.TimerDisable
            Map.AddBacnetObject(_index++, BacEnum.Obj.AnalogValueSeconds, bip, fn.RawFunction, fn.TimerDisable, new SizeBac(fn.TimerDisable.Content));

            // Registered only after all objects are attached.
            GatewayBacnet.AddBacnetProvider(bip);

        }

        /// <summary>
        /// Runs as an argument after BuildMap has already taken 1 for the status group. The four
        /// members therefore get 2 to 5 and leave the counter at 6, so the action, off-timer and
        /// disable-timer get 6, 7 and 8.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterStatus(FnSwitchStatus s)
        {
            return new List<BacnetInfoObject>
            {
                //s.State
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.AnalogValueInt, s, s.State, new SizeBac(s.State), "s", Note.NoteBac.FxSwitchState),
                //s.Flags
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.BinaryValue32, s, s.Flags, new SizeBac(s.Flags), "f", Note.NoteBac.FxSwitchFlag),
                //.TimerOff
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.AnalogInputSeconds, s, s.TimerOff, new SizeBac(s.TimerOff), "to"),
                //.TimerDisable
                Map.GetBacnetObjetFromOpt(_index++, BacEnum.Obj.AnalogInputSeconds, s, s.TimerDisable, new SizeBac(s.TimerDisable), "td"),
            };
        }

        static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
