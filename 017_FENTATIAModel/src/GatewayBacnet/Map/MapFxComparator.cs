/*
 * Builds the BACnet object map for one comparator function. BuildMap creates one provider node for
 * the function and attaches a status group and an action group, whose member objects come from
 * GetRegisterStatus and GetRegisterAction. It then adds five analog-input objects for the
 * signal-mode and output-value options. The provider and every object take their index from the
 * static _index counter, which BuildMap resets to zero and the helpers keep advancing, so the
 * indexes depend on the exact order of the calls. Values in the comparator's own scale share one
 * SizeBac, while other options get a SizeBac built from their own content.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    /// <summary>
    /// Bacnet mapping rules for Function Comparator.
    /// </summary>
    public static class MapFxComparator
    {
        /// <summary>
        /// The index
        /// </summary>
        private static int _index;

        /// <summary>
        /// Builds the map.
        /// </summary>
        /// <param name="fb">The function base is FnComparator model.</param>
        public static void BuildMap(FnBase fb)
        {
            // A null argument or any other FnBase subtype makes the cast yield null, so the method
            // returns before touching _index or the gateway.
            FnComparator fx = fb as FnComparator;

            if (fx == null)
            {
                return;
            }

            // Reset on each call, so every function's map numbers its objects from zero whatever
            // earlier maps used.
            _index = 0;

            // Built from the function's resolution, reference limits and unit label, and shared by
            // the input value and reference thresholds in both groups; percentage hysteresis and
            // delay options are sized from their own content instead.
            SizeBac meaAnalog = new SizeBac(
                    fx.Resolution.Content.Value,
                    fx.RefMin.Content.Value,
                    fx.RefMax.Content.Value,
                    fx.LabelUnit.Content.Value
                    );
            #region Provider0

            BacnetInfoProvider p0 = new BacnetInfoProvider();
            // The provider takes index 0 and leaves _index at 1.
            p0.Index = _index++;
            p0.NodeType = NodeType.Giu;
            p0.Element = fx.RawFunction;
            p0.Id = fx.RawFunction.UId;
            p0.ParId = fx.RawFunction.ParentMod.UId;
            p0.Name = fx.RawFunction.Name;
            p0.Path = fx.RawFunction.Path;

            Map.RecoveryBacnetObjectUserData(p0);

            // C# evaluates arguments left to right, so the status group takes its index before
            // GetRegisterStatus runs: the group gets 1 and its fourteen objects get 2 through 15.
            // On the next line the action group then gets 16 and its seven objects 17 through 23.
            Map.AddBacnetObject(_index++, p0, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status, meaAnalog));
            Map.AddBacnetObject(_index++, p0, fx.RawFunction, fx.Action, GetRegisterAction(fx.Action, meaAnalog));
            // These five analog inputs take indexes 24 through 28 in this order, so inserting or
            // reordering any call above shifts all later indexes.
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.SignalModeInput, new SizeBac(fx.SignalModeInput.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.SignalModeReferenceHigh, new SizeBac(fx.SignalModeReferenceHigh.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.SignalModeReferenceLow, new SizeBac(fx.SignalModeReferenceLow.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.OutputValueHigh, new SizeBac(fx.OutputValueHigh.Content));
            Map.AddBacnetObject(_index++, Obj.AnalogInput, p0, fx.RawFunction, fx.OutputValueLow, new SizeBac(fx.OutputValueLow.Content));

            // The provider is handed to the gateway only after all its objects have been attached.
            GatewayBacnet.AddBacnetProvider(p0);

            #endregion Provider0
        }

        /// <summary>
        /// Gets the register status.
        /// </summary>
        /// <param name="s">The s.</param>
        private static IList<BacnetInfoObject> GetRegisterStatus(ComparatorStatus s, SizeBac sd)
        {
            // Each entry consumes one index in list order. The enumerated state, flags and mode
            // options also pass a note, and the other entries leave it out.
            List<BacnetInfoObject> reg = new List<BacnetInfoObject>() {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue,s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxComparatorState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.LargeAnalogValue,s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxComparatorFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue,s, s.Mode, new SizeBac(s.Mode), "m", Note.Note.NoteBac.FxComparatorAction),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.DelayOnLive, new SizeBac(s.DelayOnLive), "dn"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.DelayOffLive, new SizeBac(s.DelayOffLive), "df"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.InputValue, sd, "vi"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefHigh, sd, "rh"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefHighHys, sd, "rhh"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefHighHysPer, new SizeBac(s.RefHighHysPer), "rhp"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefLow, sd, "rl"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefLowHys, sd, "rlh"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefLowHysPer, new SizeBac(s.RefLowHysPer), "rlp"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefDelayOn, new SizeBac(s.RefDelayOn), "rdn"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.RefDelayOff, new SizeBac(s.RefDelayOff), "rdf")
            };

            return reg;
        }

        /// <summary>
        /// Gets the register action.
        /// </summary>
        /// <param name="a">a.</param>
        private static IList<BacnetInfoObject> GetRegisterAction(ComparatorAction a, SizeBac sd)
        {
            // Seven entries, so _index advances by seven; the high and low thresholds use the
            // shared scale sd, while the hysteresis percentages and delays are sized from their
            // own options.
            List<BacnetInfoObject> reg = new List<BacnetInfoObject>() {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateOutput,a, a.Mode, new SizeBac(a.Mode), "mo", Note.Note.NoteBac.FxComparatorAction),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.RefHigh, sd, "hi"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.RefHighHysPer, new SizeBac(a.RefHighHysPer), "hiy"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.RefLow, sd, "lo"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.RefLowHysPer, new SizeBac(a.RefLowHysPer), "loy"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.DelayOn, new SizeBac(a.DelayOn), "on"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.DelayOff, new SizeBac(a.DelayOff), "off"),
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
