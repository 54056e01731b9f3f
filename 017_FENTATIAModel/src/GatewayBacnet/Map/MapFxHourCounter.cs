/*
 * Exposes an hour counter function on the BACnet gateway as one provider with a status group, an
 * action group and two limit values. BuildMap builds one scale from the counter's settings, sets
 * the provider's identity, restores saved user data, adds the groups and limits, and registers the
 * provider last. The static _index counter is reset per call and advanced by both group builders,
 * so the objects are numbered consecutively in the order they are added.
 */
using System;
using System.Collections.Generic;

using static FENTATIA.Model.GatewayBacnet.BacEnum;

using FENTATIA.Model.Core.Functions.v2;
using static FENTATIA.Model.GatewayBacnet.Note.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    public static class MapFxHourCounter
    {
        /// <summary>
        /// Shared running index that the helpers advance.
        /// </summary>
        static int _index = 0;
        public static void BuildMap(Core.Functions.FnBase fb)
        { 
            FnHourCounter fn = fb as FnHourCounter;
            // Non hour counter functions are ignored.
            if (fn == null)
                return;

            _index = 0;
            // The range runs from 0 up to LimitMax, and the unit label comes from the time unit.
            // The counted value, the action argument and both limits share this scale, so a limit
            // is read in the same unit as the value it is compared with.
            SizeBac sd = new SizeBac(fn.Resolution.Content.Value, 0, fn.LimitMax.Content.Value, HourCounterEnum.GetLabelUnit(fn.TimeUnit.Content.Value));

            BacnetInfoProvider provider = new BacnetInfoProvider();
            provider.Index = _index++;
            provider.NodeType = NodeType.Function;
            provider.Element = fn.RawFunction;
            provider.Id = fn.RawFunction.UId;
            provider.ParId = fn.RawFunction.ParentMod.UId;
            provider.Name = fn.RawFunction.Name;
            provider.Path = fn.RawFunction.Path;

            Map.RecoveryBacnetObjectUserData(provider);  // if exist load from file configuration

            // The status group gets 1 and its five entries 2 to 6. The action group then gets 7
            // with entries 8 and 9, and the warning and alarm limits get 10 and 11.
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Status, GetRegisterStatus(fn.Status, sd));
            Map.AddBacnetObject(_index++, provider, fn.RawFunction, fn.Action, GetRegisterAction(fn.Action, sd));

            Map.AddBacnetObject(_index++, Obj.AnalogValue, provider, fn.RawFunction, fn.WarningLimit, sd, NoteBac.None);
            Map.AddBacnetObject(_index++, Obj.AnalogValue, provider, fn.RawFunction, fn.AlarmLimit, sd, NoteBac.None);

            GatewayBacnet.AddBacnetProvider(provider);
        }

        /// <summary>
        /// The seconds value is sized from itself, not from the counter's scale.
        /// </summary>
        static IList<BacnetInfoObject> GetRegisterStatus(HourCounterStatus s, SizeBac sd)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryInput      , s, s.State, new SizeBac(s.State)       , "s"  , NoteBac.FxHourCounterState),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BitStringInput   , s, s.Flags, new SizeBac(s.Flags)       , "f"  , NoteBac.FxHourCounterFlag),
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryInput      , s, s.Lamp, new SizeBac(s.Lamp)           , "l"  ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.Value, sd                       , "v" ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogInput      , s, s.ValueSec, new SizeBac(s.ValueSec)   , "sec" )
            };
        }

        static IList<BacnetInfoObject> GetRegisterAction(ObjectModel.OptionModels.Functions.Genericproperty.ActionArgument a, SizeBac sd)
        {
            return new List<BacnetInfoObject>
            {
               Map.GetBacnetObjetFromOpt(_index++, Obj.BinaryOutput   , a, a.Action, new SizeBac(a.Action), "val", NoteBac.FxHourCounterAction ),
               Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue    , a, a.Argument, sd                 , "arg" )
            };
        }

        static IGatewayBacnet GatewayBacnet
        {
            get { return FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance; }
        }
    }
}
