/*
 * Builds the BACnet object map for one alarm counter function, exposing count and time values
 * together with their warning and alarm thresholds. BuildMap prepares two scales, sdv for count
 * values and sdt for time values. It passes them to the status and action helpers and to the
 * threshold inputs. All indexes come from the static _index counter, which is reset to zero on
 * each call and advanced in call order across the three methods.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    /// <summary>
    /// Bacnet mapping rules for Function Alarm Counter.
    /// </summary>
    public static class MapFxCounterAlarm
    {
        /// <summary>
        /// The index
        /// </summary>
        private static int _index;

        /// <summary>
        /// Builds the map.
        /// </summary>
        /// <param name="fb">The function base is FnCounterAlarm model.</param>
        public static void BuildMap(FnBase fb)
        {
            // A null argument or any other FnBase subtype makes the cast yield null, so nothing is
            // mapped.
            FnCounterAlarm fx = fb as FnCounterAlarm;

            if (fx == null)
            {
                return;
            }


            _index = 0;

            SizeBac sdv = new SizeBac(
                    fx.CountResolution.Content.Value,
                    fx.CountMin.Content.Value,
                    fx.CountMax.Content.Value,
                    fx.CountLabel.Content.Value
                    );
            // The count scale takes its label directly from CountLabel, but the time scale's label
            // is computed from the TimeUnit option through CounterAlarmEnum.GetLabelUnit.
            SizeBac sdt = new SizeBac(
                    fx.TimeResolution.Content.Value,
                    fx.TimeMin.Content.Value,
                    fx.TimeMax.Content.Value,
                    CounterAlarmEnum.GetLabelUnit(fx.TimeUnit.Content.Value)
                    );

            #region Provider0

            BacnetInfoProvider p0 = new BacnetInfoProvider();
            p0.Index = _index++;
            p0.NodeType = NodeType.Giu;
            p0.Element = fx.RawFunction;
            p0.Id = fx.RawFunction.UId;
            p0.ParId = fx.RawFunction.ParentMod.UId;
            p0.Name = fx.RawFunction.Name;
            p0.Path = fx.RawFunction.Path;

            Map.RecoveryBacnetObjectUserData(p0);

            // Argument order fixes the indexes: the status group gets 1 and its eleven objects 2
            // through 12, then the action group gets 13 and its five objects 14 through 18.
            Map.AddBacnetObject(_index++, p0, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status, sdv, sdt));
            Map.AddBacnetObject(_index++, p0, fx.RawFunction, fx.Action, GetRegisterAction(fx.Action, sdv, sdt));

            // The threshold inputs take 19 through 23, with the count thresholds on sdv and the
            // time thresholds, including the inactivity threshold, on sdt. The two binary outputs
            // below get 24 and 25.
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.CountWarning, sdv);
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.CountAlarm, sdv);
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.TimeWarning, sdt);
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.TimeAlarm, sdt);
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.InactivityThres, sdt);
            Map.AddBacnetObject(_index++, Obj.BinaryOutput, p0, fx.RawFunction, fx.StopWhenAlarm, new SizeBac(fx.StopWhenAlarm.Content));
            Map.AddBacnetObject(_index++, Obj.BinaryOutput, p0, fx.RawFunction, fx.StartWhenAck, new SizeBac(fx.StartWhenAck.Content));

            // Registered with the gateway only once every object has been attached.
            GatewayBacnet.AddBacnetProvider(p0);

            #endregion Provider0
        }

        /// <summary>
        /// Gets the register status.
        /// </summary>
        /// <param name="s">The s.</param>
        private static IList<BacnetInfoObject> GetRegisterStatus(CounterAlarmStatus s, SizeBac sdv, SizeBac sdt)
        {
            // The enumerated state, flags and lamp carry notes. The count value and delta use sdv,
            // the time delta uses sdt, and each UTC field is sized from its own option.
            List<BacnetInfoObject> reg = new List<BacnetInfoObject>() {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue,s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxCounterAlarmState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.LargeAnalogValue,s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxCounterAlarmFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue,s, s.Lamp, new SizeBac(s.Lamp), "l", Note.Note.NoteBac.FxCounterAlarmStateLamp),

                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.CountValue, sdv, "cv"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.CountDelta, sdv, "cd"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.TimeDelta, sdt, "td"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.UtcStart, new SizeBac(s.UtcStart), "uc"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.UtcStop, new SizeBac(s.UtcStop), "us"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.UtcAlarmOn, new SizeBac(s.UtcAlarmOn), "uao"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.UtcAlarmAck, new SizeBac(s.UtcAlarmAck), "uaa"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.UtcAlarmOff, new SizeBac(s.UtcAlarmOff), "uac"),
            };

            return reg;
        }

        /// <summary>
        /// Fills the action group with five analog outputs in list order. The action selector is
        /// sized from its own option, the count thresholds use sdv and the time thresholds use sdt.
        /// </summary>
        private static IList<BacnetInfoObject> GetRegisterAction(CounterAlarmAction a, SizeBac sdv, SizeBac sdt)
        {
            List<BacnetInfoObject> reg = new List<BacnetInfoObject>() {
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.Action, new SizeBac(a.Action), "act", Note.Note.NoteBac.FxCounterAlarmAction),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.CountWarning, sdv, "cw", Note.Note.NoteBac.FxSwitchFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.CountAlarm, sdv, "ca"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.TimeWarning, sdt, "tw"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.TimeAlarm, sdt, "ta"),
            };

            return reg;
        }

        /// <summary>
        /// Gets the gateway bacnet instance.
        /// </summary>
        /// <value>
        /// The gateway bacnet instance.
        /// </value>
        private static IGatewayBacnet GatewayBacnet => Model.GatewayBacnet.GatewayBacnet.Instance;
    }
}
