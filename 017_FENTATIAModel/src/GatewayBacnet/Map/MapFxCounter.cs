/*
 * Builds the BACnet object map for one counter function. The map holds one provider node, a status
 * group and an action group filled by the two helper methods, and one binary output for the
 * roll-over option. Indexes come from the static _index counter, which is reset to zero on each
 * call and advanced by each object in call order. The provider therefore gets 0, the status group
 * 1 with objects 2 through 7, the action group 8 with objects 9 and 10, and the roll-over output
 * 11.
 */
using System.Collections.Generic;
using FENTATIA.Model.GatewayBacnet.Note;
using FENTATIA.Model.GatewayBacnet;
using static FENTATIA.Model.GatewayBacnet.BacEnum;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;

namespace FENTATIA.Model.GatewayBacnet.Map
{
    using Model.Core.Functions;
    using Model.Core.Functions.v2;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;

    /// <summary>
    /// Bacnet mapping rules for Function Counter.
    /// </summary>
    public static class MapFxCounter
    {
        /// <summary>
        /// The index
        /// </summary>
        private static int _index;

        /// <summary>
        /// Builds the map.
        /// </summary>
        /// <param name="fb">The function base is FnCounter model.</param>
        public static void BuildMap(FnBase fb)
        {
            // A null argument or any other FnBase subtype yields null here, and the method returns
            // without registering anything.
            FnCounter fx = fb as FnCounter;

            if (fx == null)
            {
                return;
            }

            _index = 0;

            SizeBac meaAnalog = new SizeBac(
                    fx.Resolution.Content.Value,
                    fx.LimitMin.Content.Value,
                    fx.LimitMax.Content.Value,
                    fx.LabelUnit.Content.Value
                    );

            // Uses the same resolution and unit as meaAnalog, but a fixed range from -1e15 to
            // 9.99999999999999e14 in place of the counter's LimitMin and LimitMax; only the input
            // value in the status group uses it.
            SizeBac inputSd = new SizeBac(
                    fx.Resolution.Content.Value,
                    -1e15,
                    9.99999999999999e14,
                    fx.LabelUnit.Content.Value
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

            // The group index is taken before GetRegisterStatus runs, because arguments are
            // evaluated left to right, and the group's six objects then continue the count.
            Map.AddBacnetObject(_index++, p0, fx.RawFunction, fx.Status, GetRegisterStatus(fx.Status, meaAnalog, inputSd));
            Map.AddBacnetObject(_index++, p0, fx.RawFunction, fx.Action, GetRegisterActionWithArgument(fx.Action, meaAnalog));
            // Added last, so this object takes the highest index in the map.
            Map.AddBacnetObject(_index++, Obj.BinaryOutput, p0, fx.RawFunction, fx.RollOver, new SizeBac(fx.RollOver.Content));

            GatewayBacnet.AddBacnetProvider(p0);

            #endregion Provider0
        }

        /// <summary>
        /// Gets the register status.
        /// </summary>
        /// <param name="s">The s.</param>
        private static IList<BacnetInfoObject> GetRegisterStatus(CounterStatus s, SizeBac sd, SizeBac inputSd)
        {
            // The total and adjusted values use the limit-bounded scale sd, while the input value
            // uses the wider inputSd.
            List<BacnetInfoObject> reg = new List<BacnetInfoObject>() {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateValue,s, s.State, new SizeBac(s.State), "s", Note.Note.NoteBac.FxCounterState),
                Map.GetBacnetObjetFromOpt(_index++, Obj.LargeAnalogValue,s, s.Flags, new SizeBac(s.Flags), "f", Note.Note.NoteBac.FxCounterFlag),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.Value, sd, "vt"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.ValueAdj, sd, "va"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.ValueInput, inputSd, "vi"),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogValue,s, s.AdjRollover, new SizeBac(s.ValueAdj), "r")
            };

            return reg;
        }

        /// <summary>
        /// Gets the register action.
        /// </summary>
        /// <param name="a">a.</param>
        private static IList<BacnetInfoObject> GetRegisterActionWithArgument(ActionArgument a, SizeBac sd)
        {
            // The action selector carries a note for its enumerated values, and the argument uses
            // the counter's limit-bounded scale.
            List<BacnetInfoObject> reg = new List<BacnetInfoObject>() {
                Map.GetBacnetObjetFromOpt(_index++, Obj.MultiStateOutput,a, a.Action, new SizeBac(a.Action), "val", Note.Note.NoteBac.FxCounterAction),
                Map.GetBacnetObjetFromOpt(_index++, Obj.AnalogOutput,a, a.Argument, sd, "arg")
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
