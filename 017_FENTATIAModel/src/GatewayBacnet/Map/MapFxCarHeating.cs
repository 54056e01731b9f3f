/*
 * Builds the BACnet object map for an FnCarHeating function. It creates a provider with restored
 * user data, adds a status group, an action object and eight setting objects, then registers the
 * provider with the gateway singleton. A static _index counter, reset to 0 per call, gives each
 * provider, group and object the next number, so the order of the calls fixes every index. Because
 * the counter is shared, one build must finish before another starts.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating;
using Fx = FENTATIA.Model.Core.Functions.v2.FnCarHeating;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxCarHeating
    {
        /// <summary>
        /// Counter shared by BuildMap and GetRegisterStatus.
        /// </summary>
        private static int _index;

        public static void BuildMap(FnBase fb)
        {
            // Any other function type returns before the counter is reset.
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

            // Argument evaluation is left to right, so the group takes 1 before GetRegisterStatus
            // numbers its eight items 2 to 9. The action then takes 10, and the settings below
            // take 11 to 18 in order.
            Map.AddBacnetObject(_index++, provider, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status));
            Map.AddBacnetObject(_index++, Obj.multiStateInput, provider, fx.RawFunction, fx.Action, new SizeBac(fx.Action.Content), Note.Note.NoteBac.FxCarHeatingAction);
            // Each setting becomes one analog input scaled from its own Content. Inserting a line
            // here renumbers every setting after it.
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.Temperature1, new SizeBac(fx.Temperature1.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.Temperature2, new SizeBac(fx.Temperature2.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.AdvanceTime1, new SizeBac(fx.AdvanceTime1.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.AdvanceTime2, new SizeBac(fx.AdvanceTime2.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TemperatureFailState, new SizeBac(fx.TemperatureFailState.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerComparator, new SizeBac(fx.TimerComparator.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerManual, new SizeBac(fx.TimerManual.Content));
            Map.AddBacnetObject(_index++, Obj.analogInput, provider, fx.RawFunction, fx.TimerDisable, new SizeBac(fx.TimerDisable.Content));


            // The provider is handed over only once all objects have been added with it.
            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// Items are numbered in list order, right after the status group's own index.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterStatus(CarHeatingStatus s) => new List<BacnetInfoObject>
        {
            Map.GetBacnetObjetFromOpt(_index++, Obj.multiStateValue, s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxCarHeatingState),
            Map.GetBacnetObjetFromOpt(_index++, Obj.binaryOutput, s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxCarHeatingFlag),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.Temperature, new SizeBac(s.Temperature), "t"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.NextReadyTime, new SizeBac(s.NextReadyTime), "nt"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.AdvanceTimeAlgorithm, new SizeBac(s.AdvanceTimeAlgorithm), "at"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.TimerComparator, new SizeBac(s.TimerComparator), "tc"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.TimerManual, new SizeBac(s.TimerManual), "tm"),
            Map.GetBacnetObjetFromOpt(_index++, Obj.analogValue, s, s.TimerDisable, new SizeBac(s.TimerDisable), "td")
        };

        /// <summary>
        /// The name is fully qualified because, inside this class, GatewayBacnet refers to this
        /// property.
        /// </summary>
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
