/*
 * Builds a map from function id to a "Function state" display rule, covering each published item
 * in a published aggregator that resolves in the installation to a state-direction signal provided
 * by a function. The rule's measure unit and decimal padding come from
 * GetMeasureUnitForSignalState. That method first tries the function's first state signal. If that
 * unit is Unknown, it falls back on the function's part number. Two part numbers map to fixed
 * state units, and three analogue functions take the unit shared by all their input signals.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.DctWebApiService;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Database;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Remote.ReportManager.MessageBodies;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    public static class TaskConfigurationDownlodHelper
    {
        /// <summary>
        /// An expression-bodied property, so GetInstance is called again on every access.
        /// </summary>
        static Installation.Installation CurrInstallation => Installation.Installation.GetInstance();

        public static IDictionary<int, Rule> GetItemRulesFromFunctionState()
        {
            var returnedValue = new Dictionary<int, Rule>();
            foreach (var userAggregatorItemDb in DatabaseManager.Instance.ProcessGetAggregatorItemDb().LstAggregatorItemDb.Where(a => a.IsPublished))
            {
                foreach (var userItemDb in userAggregatorItemDb.GetLstItemDb().Where(i => i.IsPublished))
                {                           
                    // Items that do not resolve to an ISignal, or whose provider is not an
                    // IFunction, or whose direction is not State, are skipped.
                    if (CurrInstallation[userItemDb.UId] is ISignal sgn && sgn.Provider is IFunction && sgn.Direction == SignalDirections.State)
                    {
                        var mu = GetMeasureUnitForSignalState(sgn.Provider);
                        var rule = new Rule
                        {
                            Label = "Function state",
                            MeasureUnit = mu.ToString(),
                            Decimals = mu.GetPadRightValueForCurrenMeasureUnit()
                        };

                        // Several state signals from one function share the same provider key, so
                        // only the first rule found is kept and later duplicates are dropped
                        // without error.
                        if (!returnedValue.ContainsKey(sgn.Provider.UId))
                        {
                            returnedValue.Add(sgn.Provider.UId, rule);
                        }
                    }
                }
            }

            return returnedValue;
        }

        /// <summary>
        /// The unit is chosen in this order: the first state signal's own unit, then a fixed unit
        /// by part number, then a unit that all input signals share. Every other case returns
        /// Unknown.
        /// </summary>
        private static MeasureUnits GetMeasureUnitForSignalState(ISignalProvider sgnProvider)
        {
            // This assumes the provider exposes at least one State signal, because only the
            // element at index zero is read.
            if (sgnProvider.ProvidedSignals[SignalDirections.State][0].MeasureUnit != MeasureUnits.Unknown)
            {
                return sgnProvider.ProvidedSignals[SignalDirections.State][0].MeasureUnit;
            }

            if (!(sgnProvider is IFunction function))
            {
                return MeasureUnits.Unknown;
            }

            var lstSgnIn = new List<Management.ConsumedSignalsLinker.ConsumedSignal.ConsumedSignalObject>();
            // A part number that matches no case leaves lstSgnIn empty, so the method returns
            // Unknown just below.
            switch (function.PartNumber)
            {
                case "FN__MathAnalogue001":
                    lstSgnIn = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnMathAnalogue001>(function).InputsSignals.ConsumedSignals();
                    break;
                case "FN__AnalogueOutput001":
                    lstSgnIn = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnAnalogueOutput001>(function).InputSignals.ConsumedSignals();
                    break;
                case "FN__AnalogComparator001":
                    lstSgnIn = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnAnalogComparator001>(function).InputsSignals.ConsumedSignals();
                    break;
                case "FN__LGT005":
                    return MeasureUnits.LGT005State;
                case "FN__HourCounting001":
                    return MeasureUnits.HourState;
            }

            if (!lstSgnIn.Any())
            {
                return MeasureUnits.Unknown;
            }

            var lstInputSignals = new List<ISignal>();
            foreach (var consumedSgn in lstSgnIn)
            {
                // Consumed signal ids that do not resolve to an ISignal in the installation are
                // left out of the comparison.
                if (CurrInstallation[consumedSgn.SignalId] is ISignal inputSignal)
                {
                    lstInputSignals.Add(inputSignal);
                }
            }

            var signalTest = lstInputSignals.FirstOrDefault();
            if (signalTest == null)
            {
                return MeasureUnits.Unknown;
            }

            var measureUnitTest = signalTest.MeasureUnit;
            // If inputs are all in the same unit, that unit is returned; one input in a different
            // unit makes the result Unknown.
            if (!lstInputSignals.Any(inputSignal => inputSignal.MeasureUnit != measureUnitTest))
            {
                return measureUnitTest;
            }

            return MeasureUnits.Unknown;
        }
    }
}
