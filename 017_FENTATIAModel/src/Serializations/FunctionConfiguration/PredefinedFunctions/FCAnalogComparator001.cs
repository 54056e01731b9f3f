/*
 * Builds the serialized configuration entry for an analog comparator function and adds it to the
 * shared configuration. The constructor registers the input signal, the Reference signal and, only
 * in the two-threshold modes, Reference2, all at low scheduler priority. It then registers the
 * output signal and calls Manage_Me. Manage_Me fills one FCFunction with its identity, its active
 * and inactive values, the analog intervals from ManageComparatorThresold and its input links,
 * then adds it to Configuration. Manage_InputLink writes one link per consumed signal, plus a
 * paired simulation link when the push mode applies.
 */
using System.Collections.Generic;

using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions;

using FN = FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Common;
using System.Globalization;
using FENTATIA.IO;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
    internal class FCAnalogComparator001 : FCPredefinedBaseFunction<FN.FnAnalogComparator001>
    {
        /// <summary>
        /// Holds the sequence buffer passed to the constructor; Manage_Me hands it to
        /// ManageInLinkForSequence to write sequence links.
        /// </summary>
        private FCSequenceUsed SequenceUsedBuffer
        {
            get;
            set;
        }

        /// <summary>
        /// Manage function analog comparator #001.
        /// </summary>
        /// <param name="fnLight"> fn analog comparator #001 instance </param>
        /// <param name="config"> configuration file </param>
        public FCAnalogComparator001(FN.FnAnalogComparator001 fnLight, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer)
            : base(fnLight, config, autoBuffer)
        {
            // Assigned before Manage_Me is called at the end of the constructor, since that method
            // reads this property.
            SequenceUsedBuffer = _sequenceUsedBuffer;

            Manage_InputSignals(CurrentFunction.InputsSignals, false, SchedulerPriority.LOW_PRIORITY);
            Manage_InputSignals(CurrentFunction.Reference, false, SchedulerPriority.LOW_PRIORITY);
            // Reference2 is registered only when neither LowerThan nor HigherThan is set.
            // Manage_Me repeats the same test before linking it as reference_high_signal, so the
            // two checks must stay in step.
            if (!CurrentFunction.ComparatorMode.LowerThan && !CurrentFunction.ComparatorMode.HigherThan)
            {
                Manage_InputSignals(CurrentFunction.Reference2, false, SchedulerPriority.LOW_PRIORITY);
            }


            // Outputs are registered with the comparator_state tag; the two null arguments are
            // passed unchanged to the base helper.
            Manage_OutputsSignals(CurrentFunction.Outputs, null, null, FunctionConfigurationTagsContent.comparator_state, SchedulerPriority.LOW_PRIORITY);
            // Runs last, so every input and output signal is already registered when the function
            // entry is built.
            Manage_Me();
        }

        /// <summary>
        /// Left empty: no calendar activity is written for this function.
        /// </summary>
        protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
        {
        }

        protected override void Manage_Me()
        {
            // The entry is keyed by the raw function UId; the location id is formatted with the
            // invariant culture so its text does not depend on the machine locale.
            FCFunction newFunctionLight = new FCFunction(CurrentFunction.RawFunction.UId);
            newFunctionLight.LocationId = CurrentFunction.RawFunction.CurrentLocation.UId.ToString(CultureInfo.InvariantCulture);

            FCPropertyFunction functionProperty = new FCPropertyFunction();

            newFunctionLight.DisplayName = CurrentFunction.RawFunction.Name;
            // Relies on the raw function providing at least one input-direction signal, because
            // the first one is read by index.
            newFunctionLight.Relationship = FileSerializationHelper.GetRelationship(CurrentFunction.RawFunction.ProvidedSignals[SignalDirections.Input][0]);
            newFunctionLight.SystemName = string.Empty;
            newFunctionLight.DebugName = ((AbstractElement)(object)CurrentFunction.RawFunction).GetDebugName();
            newFunctionLight.ObjectFamily = FunctionConfigurationTagsContent.comparator_function;
            // The part number and its display form share the same literal.
            newFunctionLight.PartNumber = newFunctionLight.PartNumberDisplay = "FN__AnalogComparator001";
            // Outputs.RangeTwo gives the active value and Outputs.RangeOne the inactive value.
            functionProperty.ActiveValue = CurrentFunction.Outputs.RangeTwo.CurrentValue;
            functionProperty.InactiveValue = CurrentFunction.Outputs.RangeOne.CurrentValue;

            // Intervals are added before the input links; their indices come from the interval
            // count the new function holds at this point.
            ManageComparatorThresold(newFunctionLight);

            // Ramp times and the dimmer module are cleared explicitly, since this comparator uses
            // none of them.
            functionProperty.RampStartTime = null;
            functionProperty.RampStopTime = null;

            //link to function condition
            newFunctionLight.FCProperties = functionProperty;
            
            functionProperty.DimmerConnectedModule = null;

            // Links are written in a fixed order: sequence links first, then the input signal, the
            // low reference and, for interval modes, the high reference.
            ManageInLinkForSequence(newFunctionLight, SequenceUsedBuffer);
            Manage_InputLink(newFunctionLight, CurrentFunction.InputsSignals, FunctionConfigurationTagsContent.input_signal);
            // Reference is linked as the low reference in every mode, including the
            // single-threshold LowerThan and HigherThan modes.
            Manage_InputLink(newFunctionLight, CurrentFunction.Reference, FunctionConfigurationTagsContent.reference_low_signal);
            if (!CurrentFunction.ComparatorMode.LowerThan && !CurrentFunction.ComparatorMode.HigherThan)
            {
                Manage_InputLink(newFunctionLight, CurrentFunction.Reference2, FunctionConfigurationTagsContent.reference_high_signal);
            }

            // The function is added only after all of its properties, intervals and links are set.
            Configuration.Add(newFunctionLight);
        }

        /// <summary>
        /// Mode flags are tested in the order LowerThan, HigherThan, InsideInterval,
        /// OutsideInterval, and the first true flag wins. If none is set, no interval is added.
        /// Every branch adds a default Timeless interval followed by one comparator interval.
        /// </summary>
        private void ManageComparatorThresold(FCFunction fun)
        {
            if (CurrentFunction.ComparatorMode.LowerThan)
            {
                FCAnalogInterval activityZero = new FCAnalogInterval();
                activityZero.IsDefaultActivity = true;
                // Both index fields take the count before the add. With an empty list the default
                // interval gets 0 and the comparator gets 1.
                activityZero.ArrayIndex = fun.FCAnalogIntervals.Count;
                activityZero.IntervalId = fun.FCAnalogIntervals.Count;
                activityZero.SystemName = IntervalSystemNames.Timeless.ToString();
                fun.Add(activityZero);

                FCAnalogInterval comparator = new FCAnalogInterval();
                comparator.ComparatorType = FunctionConfigurationTagsContent.lower_than;
                // The single threshold comes from Reference.RangeOne.
                comparator.Threshold = CurrentFunction.Reference.RangeOne.CurrentValue;

                // A delay is written only when it is positive; zero or a negative value leaves
                // OnDelay at its default.
                if (CurrentFunction.ComparatorMode.DelayOn.CurrentValue > 0)
                {
                    comparator.OnDelay = CurrentFunction.ComparatorMode.DelayOn.CurrentValue;
                }

                // Same rule for the off delay: only positive values are written.
                if (CurrentFunction.ComparatorMode.DelayOff.CurrentValue > 0)
                {
                    comparator.OffDelay = CurrentFunction.ComparatorMode.DelayOff.CurrentValue;
                }

                // Only one hysteresis form is written. In percentage mode, Reference.RangeTwo is
                // cast to int. In value mode, HysteresisAsValue is written.
                if (!CurrentFunction.ComparatorMode.IsHisteresisValueMode.CurrentValue)
                {
                    comparator.HysteresisPercentage = (int)CurrentFunction.Reference.RangeTwo.CurrentValue;
                }
                else
                {
                    comparator.HysteresisValue = CurrentFunction.ComparatorMode.HysteresisAsValue.CurrentValue;
                }

                comparator.ForceEvents = true;
                // The comparator interval uses the OverActivity2011 system name in every branch;
                // only the default interval uses Timeless.
                comparator.SystemName = IntervalSystemNames.OverActivity2011.ToString();
                // The count is read after the default interval was added, so the comparator index
                // is one higher. For example, a count of 1 gives IntervalId 1 and ArrayIndex 1.
                comparator.IntervalId = comparator.ArrayIndex = fun.FCAnalogIntervals.Count;
                fun.Add(comparator);
            }
            else if (CurrentFunction.ComparatorMode.HigherThan)
            {
                FCAnalogInterval activityZero = new FCAnalogInterval();
                activityZero.IsDefaultActivity = true;
                activityZero.ArrayIndex = fun.FCAnalogIntervals.Count;
                activityZero.IntervalId = fun.FCAnalogIntervals.Count;
                activityZero.SystemName = IntervalSystemNames.Timeless.ToString();
                fun.Add(activityZero);


                FCAnalogInterval comparator = new FCAnalogInterval();
                // Same layout as the lower-than branch, with the same single threshold from
                // Reference.RangeOne but the higher_than comparator type.
                comparator.Threshold = CurrentFunction.Reference.RangeOne.CurrentValue;
                comparator.ComparatorType = FunctionConfigurationTagsContent.higher_than;

                if (CurrentFunction.ComparatorMode.DelayOn.CurrentValue > 0)
                {
                    comparator.OnDelay = CurrentFunction.ComparatorMode.DelayOn.CurrentValue;
                }

                if (CurrentFunction.ComparatorMode.DelayOff.CurrentValue > 0)
                {
                    comparator.OffDelay = CurrentFunction.ComparatorMode.DelayOff.CurrentValue;
                }

                if (!CurrentFunction.ComparatorMode.IsHisteresisValueMode.CurrentValue)
                {
                    comparator.HysteresisPercentage = (int)CurrentFunction.Reference.RangeTwo.CurrentValue;
                }
                else
                {
                    comparator.HysteresisValue = CurrentFunction.ComparatorMode.HysteresisAsValue.CurrentValue;
                }

                // This branch sets ForceEvents, like the lower than, inside and outside
                // interval branches.
                comparator.ForceEvents = true;
                // The chained assignment order differs from the other branches, but both fields
                // still get the same count.
                comparator.ArrayIndex = comparator.IntervalId = fun.FCAnalogIntervals.Count;
                comparator.SystemName = IntervalSystemNames.OverActivity2011.ToString();
                fun.Add(comparator);
            }
            else if (CurrentFunction.ComparatorMode.InsideInterval)
            {
                FCAnalogInterval activityZero = new FCAnalogInterval();
                activityZero.IsDefaultActivity = true;
                activityZero.ArrayIndex = fun.FCAnalogIntervals.Count;
                activityZero.IntervalId = fun.FCAnalogIntervals.Count;
                activityZero.SystemName = IntervalSystemNames.Timeless.ToString();
                fun.Add(activityZero);


                FCAnalogInterval comparator = new FCAnalogInterval();
                comparator.ComparatorType = FunctionConfigurationTagsContent.inside_interval;
                // Interval modes use two bounds, RangeOne as the low bound and RangeTree as the
                // high bound. Hysteresis in percentage mode still reads RangeTwo.
                comparator.ThresholdLow = CurrentFunction.Reference.RangeOne.CurrentValue;
                comparator.ThresholdHigh = CurrentFunction.Reference.RangeTree.CurrentValue;

                if (CurrentFunction.ComparatorMode.DelayOn.CurrentValue > 0)
                {
                    comparator.OnDelay = CurrentFunction.ComparatorMode.DelayOn.CurrentValue;
                }

                if (CurrentFunction.ComparatorMode.DelayOff.CurrentValue > 0)
                {
                    comparator.OffDelay = CurrentFunction.ComparatorMode.DelayOff.CurrentValue;
                }

                if (!CurrentFunction.ComparatorMode.IsHisteresisValueMode.CurrentValue)
                {
                    comparator.HysteresisPercentage = (int)CurrentFunction.Reference.RangeTwo.CurrentValue;
                }
                else
                {
                    comparator.HysteresisValue = CurrentFunction.ComparatorMode.HysteresisAsValue.CurrentValue;
                }

                comparator.ForceEvents = true;
                comparator.SystemName = IntervalSystemNames.OverActivity2011.ToString();
                comparator.IntervalId = comparator.ArrayIndex = fun.FCAnalogIntervals.Count;
                fun.Add(comparator);
            }
            else if (CurrentFunction.ComparatorMode.OutsideInterval)
            {
                FCAnalogInterval activityZero = new FCAnalogInterval();
                activityZero.IsDefaultActivity = true;
                activityZero.ArrayIndex = fun.FCAnalogIntervals.Count;
                activityZero.IntervalId = fun.FCAnalogIntervals.Count;
                activityZero.SystemName = IntervalSystemNames.Timeless.ToString();
                fun.Add(activityZero);

                FCAnalogInterval comparator = new FCAnalogInterval();
                // Identical to the inside-interval branch except for the outside_interval
                // comparator type.
                comparator.ComparatorType = FunctionConfigurationTagsContent.outside_interval;
                comparator.ThresholdLow = CurrentFunction.Reference.RangeOne.CurrentValue;
                comparator.ThresholdHigh = CurrentFunction.Reference.RangeTree.CurrentValue;

                if (CurrentFunction.ComparatorMode.DelayOn.CurrentValue > 0)
                {
                    comparator.OnDelay = CurrentFunction.ComparatorMode.DelayOn.CurrentValue;
                }

                if (CurrentFunction.ComparatorMode.DelayOff.CurrentValue > 0)
                {
                    comparator.OffDelay = CurrentFunction.ComparatorMode.DelayOff.CurrentValue;
                }

                if (!CurrentFunction.ComparatorMode.IsHisteresisValueMode.CurrentValue)
                {
                    comparator.HysteresisPercentage = (int)CurrentFunction.Reference.RangeTwo.CurrentValue;
                }
                else
                {
                    comparator.HysteresisValue = CurrentFunction.ComparatorMode.HysteresisAsValue.CurrentValue;
                }

                comparator.ForceEvents = true;
                comparator.SystemName = IntervalSystemNames.OverActivity2011.ToString();
                comparator.IntervalId = comparator.ArrayIndex = fun.FCAnalogIntervals.Count;
                fun.Add(comparator);
            }
        }

        /// <summary>
        /// Emits links for every signal consumed through functionItemSignal, tagging each with the
        /// given input type (input, low reference or high reference).
        /// </summary>
        private void Manage_InputLink(FCFunction fun, FunctionItemSignal functionItemSignal, FunctionConfigurationTagsContent functionConfigurationTagsContent)
        {
            foreach (var consumedSignal in functionItemSignal.ConsumedSignals())
            {
                ISignal iSig = consumedSignal.GetConsumedSignal();
                FCInputLink inputSignal = new FCInputLink(iSig.UId);
                // A second link with the same UId is prepared for simulation; it is added only
                // when the push-mode check below returns true.
                FCInputLink inputSignalSimulation = new FCInputLink(iSig.UId);
                
                inputSignal.DebugName     = ((AbstractElement)(object)iSig).GetDebugName();
                inputSignal.UId           = iSig.UId;
                // Diagnostic settings are applied to the main link here; the simulation link gets
                // them inside the push-mode branch.
                ManageInlinkFxStateDiagnostic(inputSignal, consumedSignal);
                inputSignal.PartNumber    = iSig.Provider.PartNumber;
                inputSignal.PartNumberDisplay = iSig.Provider.PartNumberDisplay;
                inputSignal.OutputNumber  = GetOutputNumberForFunctionStateIfMultigate(consumedSignal);
                // The inverted option is evaluated per consumed signal for the current step.
                inputSignal.Inverted      = ManageOptionInvertedForCurrentStep(consumedSignal);
                inputSignal.InputType     = functionConfigurationTagsContent;
                
                // Signals from a provider with this part number get the command output type; the
                // same test is repeated for the simulation link.
                if (iSig.Provider.PartNumber == "FN__SCHEDULER002")
                {
                    inputSignal.OutputType = FunctionConfigurationTagsContent.command;
                }

                // When this returns true, the main link gets the turn_on command and the
                // simulation link gets turn_off. The simulation link is therefore added before the
                // main link.
                if (SetOptionSignalPushConsumedModeModalityStandard(inputSignal, consumedSignal, inputSignalSimulation))
                {
                    ManageInlinkFxStateDiagnostic(inputSignalSimulation, consumedSignal);
                    inputSignal.InputCommand = FunctionConfigurationTagsContent.turn_on.ToString();
                    inputSignalSimulation.InputCommand = FunctionConfigurationTagsContent.turn_off.ToString();
                    inputSignalSimulation.InputType = functionConfigurationTagsContent;
                    inputSignalSimulation.Inverted = ManageOptionInvertedForCurrentStep(consumedSignal);
                    
                    if (iSig.Provider.PartNumber == "FN__SCHEDULER002")
                    {
                        inputSignalSimulation.OutputType = FunctionConfigurationTagsContent.command;
                    }

                    inputSignalSimulation.OutputNumber = GetOutputNumberForFunctionStateIfMultigate(consumedSignal);
                    // Inhibition is applied to each link separately; iSig is passed as Signal,
                    // which yields null if it is not a Signal instance.
                    GetInhibitionProperty(iSig as Signal, inputSignalSimulation, iSig.Provider.PartNumber);

                    // Both Add calls pass the provider's IsActive flag and whether the signal is a
                    // simple Dupline signal.
                    fun.Add(inputSignalSimulation, iSig.Provider.IsActive, IsSimpleDuplineSignal(iSig));
                }

                GetInhibitionProperty(iSig as Signal, inputSignal, iSig.Provider.PartNumber);

                // The main link is added for every consumed signal, whether or not a simulation
                // link was added.
                fun.Add(inputSignal, iSig.Provider.IsActive, IsSimpleDuplineSignal(iSig));
            }
        }

    }
}
