/*
 * Collects the parameters and additional states that apply to a function into two lists the caller
 * supplies. The choice depends on the function's part number and on how the function is wired.
 * SetAvailableParametersAndAdditionalStates is the only entry point: it switches on the part
 * number and hands both lists to one private builder. Each builder wraps the function in a typed
 * Fn class and reads its option groups, consumed-signal counts, flags and scheduler activities to
 * decide what to add. Every addition goes through InsertIfNeeded, so a member already present is
 * not added again and first-insertion order is kept. Exceptions in the dispatch are logged, then
 * parameters with a negative UId are reset and the parameters list is returned.
 */
namespace FENTATIA.Model.Parameters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NLog;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.PredefinedFunctions;

    /// <summary>
    /// Internal static class for obtain the Function Additional groups when a FIOT is
    /// selected.
    /// </summary>
    internal static class AvailableParametersSelector
    {
        /// <summary>
        /// Evaluated through Installation.GetInstance() on every access rather than stored. The
        /// temperature regulation and temperature zone builders index it by SignalId and cast the
        /// result to Signal, so a lookup that yields anything else becomes null there.
        /// </summary>
        private static Installation CurrentInstallation => Installation.GetInstance();

        /// <summary>
        /// NLog logger for this class. It only records exceptions caught around the part-number
        /// dispatch, so a builder that throws shows up in the log instead of reaching the caller.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// internal static method to Get the Function Additional Group for this FIOT.
        /// </summary>
        /// <param name="function">function.</param>
        /// <param name="availableParameters">availableParameters.</param>
        /// <param name="availableAdditionalStates">availableAdditionalStates.</param>
        /// <returns>
        /// List of function Additional group.
        /// </returns>
        internal static IList<IParameter> SetAvailableParametersAndAdditionalStates(
            IFunction function,
            IList<IParameter> availableParameters,
            IList<IAdditionalState> availableAdditionalStates)
        {
            // Both lists are filled in place and may already hold entries on arrival; the builders
            // only add what is missing. Anything thrown inside the dispatch is caught below, so
            // whatever a builder added before failing stays in the lists.
            try
            {
                // Exact, case-sensitive match on the part number string. A part number not listed
                // matches no case, and with no default branch both lists pass unchanged to the UId
                // loop. Every case forwards the same two list instances, so the caller sees the
                // added additional states through its own reference even though only the
                // parameters list is returned.
                switch (function.PartNumber)
                {
                    // NONE is matched explicitly and adds nothing, which gives the same result as
                    // a part number that has no case.
                    case "NONE":
                        break;
                    // The light part numbers FN__LGT002, FN__LGT004, FN__LGT005 and FN__LGT014
                    // each have their own builder. They differ mainly in which luxmeter, motion
                    // detection and energy-save members they offer and in which conditions gate
                    // them.
                    case "FN__LGT002":
                        GetAvailableParameters_LGT002(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__LGT004":
                        GetAvailableParameters_LGT004(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__LGT005":
                        GetAvailableParameters_LGT005(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;

                    case "FN__LGT014":
                        GetAvailableParameters_LGT014(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // FN__SmartLight is routed to the builder named LGTDali006, so when tracing a
                    // part number search by the case label rather than by the method name.
                    case "FN__SmartLight":
                        GetAvailableParameters_LGTDali006(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // This label has a single underscore after FN, unlike the other labels, so
                    // only that exact spelling reaches the group light command builder.
                    case "FN_LightGroupCommand001":
                        GetAvailableParameters_FN_LightGroupCommand001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;

                    // The two roller blind versions share their wind, stop automation and
                    // scheduler rules. They differ in the tilt value state and in where the
                    // default lux command lands in the parameters list.
                    case "FN__Rollerblind001":
                        GetAvailableParameters_Rollerblind001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Rollerblind002":
                        GetAvailableParameters_Rollerblind002(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // FN__WindowControl001 and FN__WindowControl010 go to different builders. The
                    // first reads high and low wind speed thresholds and temperature actions; the
                    // second reads wind up and down thresholds, each pair gated by its own enable
                    // flag.
                    case "FN__WindowControl001":
                        GetAvailableParameters_Window(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__SmokeAlarm001":
                        GetAvailableParameters_Smoke(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__WaterAlarm001":
                        GetAvailableParameters_Water(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__SIREN001":
                        GetAvailableParameters_Siren(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // Three timer versions. 001 and 002 offer both on/off ranges and both delay
                    // timers, while 003 offers only RangeOne and the delay-off timer.
                    case "FN__Timer001":
                        GetAvailableParameters_Timer001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Timer002":
                        GetAvailableParameters_Timer002(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Timer003":
                        GetAvailableParameters_Timer003(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // Main and zone intruder alarms use separate builders: the main alarm offers
                    // stop automation without checking wiring, and the zone alarm ties its arming
                    // ranges to consumed alarm signals.
                    case "FN__IntruderMain001":
                        GetAvailableParameters_MainAlarm(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__IntruderSec002":
                        GetAvailableParameters_ZoneAlarm(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Sequence001":
                        GetAvailableParameters_Sequence(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__DimmerSequence001":
                        GetAvailableParameters_DimmerSequence(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Playback001":
                        GetAvailableParameters_Playback(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // The cooling and heating system builders apply the same rules to their own Fn
                    // types: diagnostics always, stop automation and scheduler only when wired or
                    // populated.
                    case "FN__TempSysCool001":
                        GetAvailableParameters_TempSysCool001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;

                    case "FN__TempSysHeat002":
                        GetAvailableParameters_TempSysHeat002(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // The temperature zone builder is the most involved: it returns early outside
                    // cooling and heating modes and searches the zone's signals for a Temdis
                    // module before choosing thresholds and offsets.
                    case "FN__TempZone001":
                        GetAvailableParameters_TempZone001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__AnalogComparator001":
                        GetAvailableParameters_AnalogComparator(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // FN__SCHEDULER002 is handled by a builder that wraps the function in
                    // FnScheduler001.
                    case "FN__SCHEDULER002":
                        GetAvailableParameters_Scheduler(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__CarHeating001":
                        GetAvailableParameters_CarHeating(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__MathAnalogue001":
                        GetAvailableParameters_MathAnalogue(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__AnaloguePid001":
                        GetAvailableParameters_AnaloguePid(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Counter001":
                        GetAvailableParameters_Counter(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__DigitalThermostat010":
                        GetAvailableParameters_DigitalThermostat(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__AnalogueOutput001":
                        GetAvailableParameters_AnalogueOutput(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // The twin output part numbers: single twin analogue and twin digital outputs
                    // add pump-related states and work hour parameters; the group versions have
                    // their own builders.
                    case "FN__TwinAnalogueOutput001":
                        GetAvailableParameters_TwinAnalogueOutput(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__TwinDigitalOutput001":
                        GetAvailableParameters_TwinDigitalOutput(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__TwinAnalogueOutputGroup001":
                        GetAvailableParameters_TwinAnalogueOutputGroup(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__TwinDigitalOutputGroup001":
                        GetAvailableParameters_TwinDigitalOutputGroup(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__HourCounting001":
                        GetAvailableParameters_HourCounting(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // FN__TemperatureRegulation010 reads the first consumed temperature signal's
                    // work mode to choose room and floor temperature states.
                    case "FN__TemperatureRegulation010":
                        GetAvailableParameters_TemperatureRegulation(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Rollerblind010":
                        GetAvailableParameters_Rollerblind010(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // FN__WindowControl010 shares its wind rules with FN__Rollerblind010 but uses
                    // temperature open/close settings where the roller blind uses lux levels.
                    case "FN__WindowControl010":
                        GetAvailableParameters_WindowControl010(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    // FN__Dpo001 and FN__Mzc001 offer fixed sets of counter options and counter
                    // states without wiring checks.
                    case "FN__Dpo001":
                        GetAvailableParameters_Dpo001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__Mzc001":
                        GetAvailableParameters_Mzc001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;

                    case "FN__FastDisplay001":
                        GetAvailableParameters_FastDisplay001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__SystemFunction001":
                        GetAvailableParameters_SystemFunction001(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                    case "FN__SimulatedHabitation001":

                        break;
                    case "FN__AstronomicalClock":
                        GetAvailableParameters_AstronomicalClock(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;

                    case "FN__Program":
                        GetAvailableParameters_Program(
                            function,
                            availableParameters,
                            availableAdditionalStates);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows the exception. The method still returns normally with the
                // lists as far as they were filled, so a caller cannot tell from the result alone
                // that a builder stopped part way.
                logger.Error(ex);
            }

            // Runs after the dispatch whether or not it threw. It covers every entry in the list,
            // including entries that were present before this call. Only UIds below zero are
            // reset; an entry with UId 0 or above is left alone. For example, entries with UIds 7,
            // -1 and 0 lead to exactly one ResetUId call, on the -1 entry.
            foreach (IParameter param in availableParameters)
            {
                if (param.UId < 0)
                {
                    param.ResetUId();
                }
            }

            // Returns the same list instance the caller passed in, not a copy; the additional
            // states are only reachable through the caller's own list.
            return availableParameters;
        }

        private static void GetAvailableParameters_Program(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> availableAdditionalStates)
        {
            var fn = new FnProgram(function);
        }

        private static void GetAvailableParameters_CarHeating(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Car heating always offers the temperature low and high limits and the long-time
            // state; the remaining members depend on the wiring checked below.
            var carHeating = new FnCarHeating001(function);
            InsertIfNeeded(parameters, carHeating.Temperature.TemperatureLow);
            InsertIfNeeded(parameters, carHeating.Temperature.TemperatureHigh);
            InsertIfNeeded(additionalStates, carHeating.AddStateLongTime);

            // The temperature state needs at least one signal consumed by the Temperature group,
            // while the low and high parameters above are offered regardless.
            if (carHeating.Temperature.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, carHeating.AddStateTemperature);
            }

            // The feedback state is offered whatever the wiring.
            InsertIfNeeded(additionalStates, carHeating.AddStateFeedback);

            // Recurring rule across these builders: when StopAutomation consumes at least one
            // signal, its RangeOne parameter and the AddStateAutogalroTianableTimer state are
            // offered together; with none consumed, neither is.
            if (carHeating.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, carHeating.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, carHeating.AddStateAutogalroTianableTimer);
            }

            // Diagnostic flags are always offered for car heating.
            InsertIfNeeded(additionalStates, carHeating.AddStateDiagnosticFalgs);
            // The scheduler object itself goes into the parameters list, and only when it holds at
            // least one activity; an empty scheduler is not offered. The same check recurs in most
            // builders below.
            if (carHeating.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, carHeating.Scheduler);
            }
        }

        private static void GetAvailableParameters_MathAnalogue(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Six additional states and two offset parameters, all added without any condition, so
            // every math analogue function gets the same set whatever its wiring.
            FnMathAnalogue001 fnMathAnalogue = new FnMathAnalogue001(function);
            InsertIfNeeded(additionalStates, fnMathAnalogue.MaxInput);
            InsertIfNeeded(additionalStates, fnMathAnalogue.MinInput);
            InsertIfNeeded(additionalStates, fnMathAnalogue.AvgOffsetConverted);
            InsertIfNeeded(additionalStates, fnMathAnalogue.DiffabInput);
            InsertIfNeeded(additionalStates, fnMathAnalogue.LinearizedMinOutputValue);
            InsertIfNeeded(additionalStates, fnMathAnalogue.LinearizedMaxOutputValue);

            InsertIfNeeded(parameters, fnMathAnalogue.MathOptions.Offset);
            InsertIfNeeded(parameters, fnMathAnalogue.MathOptions.OutputOffset);
        }

        private static void GetAvailableParameters_AnaloguePid(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // One setpoint parameter from the PID options and two value states, offered without
            // any wiring check.
            FnAnaloguePid001 fnAnaloguePid001 = new FnAnaloguePid001(function);
            InsertIfNeeded(parameters, fnAnaloguePid001.PidOptions.SetpointValue);

            InsertIfNeeded(additionalStates, fnAnaloguePid001.AnaloguePidValue);
            InsertIfNeeded(additionalStates, fnAnaloguePid001.AnaloguePidInputValue);
        }

        private static void GetAvailableParameters_Counter(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Three counter states and the feedback threshold parameter, all unconditional.
            FnCounter001 fnCounter001 = new FnCounter001(function);
            InsertIfNeeded(additionalStates, fnCounter001.FeedbackStatus);
            InsertIfNeeded(additionalStates, fnCounter001.AddResetEvent);
            InsertIfNeeded(additionalStates, fnCounter001.AddRolloverEvent);
            InsertIfNeeded(parameters, fnCounter001.OptionsCounter.FeedbackThreshold);
        }

        private static void GetAvailableParameters_DigitalThermostat(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnDigitalThermostat010 fnDigitalThermostat010 = new FnDigitalThermostat010(function);
        }
        private static void GetAvailableParameters_AnalogueOutput(
         IFunction function,
         IList<IParameter> parameters,
         IList<IAdditionalState> additionalStates)
        {
            // The analogue output gets a single reset state and no parameters.
            FnAnalogueOutput001 fnAnalogueOutput001 = new FnAnalogueOutput001(function);
            InsertIfNeeded(additionalStates, fnAnalogueOutput001.ResetOutput);
        }

        private static void GetAvailableParameters_TwinAnalogueOutput(
         IFunction function,
         IList<IParameter> parameters,
         IList<IAdditionalState> additionalStates)
        {
            // Three states and the work hour limit parameter from the pump options, all
            // unconditional.
            FnTwinAnalogueOutput001 fnTwinAnalogueOutput001 = new FnTwinAnalogueOutput001(function);
            InsertIfNeeded(additionalStates, fnTwinAnalogueOutput001.AddStateErrorState);
            InsertIfNeeded(additionalStates, fnTwinAnalogueOutput001.AddStateWorkHourCounter);
            InsertIfNeeded(additionalStates, fnTwinAnalogueOutput001.AddStateWarningLimit);
            InsertIfNeeded(parameters, fnTwinAnalogueOutput001.PumpOptions.WorkHourLimit);
        }

        private static void GetAvailableParameters_TwinDigitalOutput(
         IFunction function,
         IList<IParameter> parameters,
         IList<IAdditionalState> additionalStates)
        {
            // Like the twin analogue output, but the work hour counter is offered as a parameter
            // next to the limit, whereas the twin analogue output exposes its work hour counter
            // only as a state.
            FnTwinDigitalOutput001 fnTwinDigitalOutput001 = new FnTwinDigitalOutput001(function);
            InsertIfNeeded(additionalStates, fnTwinDigitalOutput001.AddStateErrorOutput);
            InsertIfNeeded(additionalStates, fnTwinDigitalOutput001.AddStateWarningLimitReached);
            InsertIfNeeded(additionalStates, fnTwinDigitalOutput001.AddStateWorkingTimeLimit);
            InsertIfNeeded(parameters, fnTwinDigitalOutput001.PumpOptions.WorkHourLimit);
            InsertIfNeeded(parameters, fnTwinDigitalOutput001.PumpOptions.WorkHourCounter);
        }

        private static void GetAvailableParameters_TwinAnalogueOutputGroup(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            FnTwinAnalogueOutputGroup001 fnTwinAnalogueOutputGroup001 = new FnTwinAnalogueOutputGroup001(function);
        }

        private static void GetAvailableParameters_TwinDigitalOutputGroup(
       IFunction function,
       IList<IParameter> parameters,
       IList<IAdditionalState> additionalStates)
        {
            var fnTwinDigitalOutputGroup001 = new FnTwinDigitalOutputGroup001(function);
        }

        private static void GetAvailableParameters_HourCounting(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            // Warning limit and working-hour set states plus the work hour limit from Property,
            // followed by the diagnostic flags state.
            FnHourCounting001 fnHourCounting001 = new FnHourCounting001(function);
            InsertIfNeeded(additionalStates, fnHourCounting001.WarningLimit);
            InsertIfNeeded(additionalStates, fnHourCounting001.WorkingHourSet);
            InsertIfNeeded(parameters, fnHourCounting001.Property.WorkHourLimit);
            if (!additionalStates.Contains(fnHourCounting001.AddStateDiagnosticFalgs))
            {
                InsertIfNeeded(additionalStates, fnHourCounting001.AddStateDiagnosticFalgs);
            }
        }

        private static void GetAvailableParameters_WindowControl010(
          IFunction function,
          IList<IParameter> parameters,
          IList<IAdditionalState> additionalStates)
        {
            // Nothing is added unless the wind speed or temperature groups consume signals; there
            // are no unconditional members in this builder.
            FnWindowControl010 fnWindowControl010 = new FnWindowControl010(function);
            // Wind settings need at least one consumed WindSpeed signal. Inside, the down and up
            // pairs are gated separately by their enable flags, while the windmeter state is added
            // whenever a wind signal is consumed, even with both flags off. Example: down enabled
            // and up disabled gives WindSpeedDownThreshold, WindSpeedDownCloudTime and
            // AddStateWindmeter.
            if (fnWindowControl010.WindSpeed.ConsumedSignalsCount() > 0)
            {
                if (fnWindowControl010.WindSpeed.WindSpeedDownEnabled.CurrentValue)
                {
                    InsertIfNeeded(parameters, fnWindowControl010.WindSpeed.WindSpeedDownThreshold);
                    InsertIfNeeded(parameters, fnWindowControl010.WindSpeed.WindSpeedDownCloudTime);
                }

                if (fnWindowControl010.WindSpeed.WindSpeedUpEnabled.CurrentValue)
                {
                    InsertIfNeeded(parameters, fnWindowControl010.WindSpeed.WindSpeedUpThreshold);
                    InsertIfNeeded(parameters, fnWindowControl010.WindSpeed.WindSpeedUpCloudTime);
                }

                InsertIfNeeded(additionalStates, fnWindowControl010.AddStateWindmeter);
            }

            // Temperature close and open thresholds, the cloud filter and the temperature state
            // come as one group, keyed on the TemperatureSignal group and not on any flag.
            if (fnWindowControl010.TemperatureSignal.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fnWindowControl010.TemperatureOptions.TemperatureClose);
                InsertIfNeeded(parameters, fnWindowControl010.TemperatureOptions.TemperatureOpen);
                InsertIfNeeded(parameters, fnWindowControl010.TemperatureOptions.CloudFilter);
                InsertIfNeeded(additionalStates, fnWindowControl010.AddStateTemperature);
            }
        }

        private static void GetAvailableParameters_Dpo001(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            // Seven option parameters followed by three counter states, all unconditional. When
            // none were present before, they appear in the parameters list in this order.
            FnDpo001 fnDpo001 = new FnDpo001(function);
            InsertIfNeeded(parameters, fnDpo001.Options.DpoTimeout);
            InsertIfNeeded(parameters, fnDpo001.Options.MaxEntryExitCounter);
            InsertIfNeeded(parameters, fnDpo001.Options.MaxEntryCounter);
            InsertIfNeeded(parameters, fnDpo001.Options.MaxExitCounter);
            InsertIfNeeded(parameters, fnDpo001.Options.OverwriteEntryExitCounter);
            InsertIfNeeded(parameters, fnDpo001.Options.OverwriteEntryCounter);
            InsertIfNeeded(parameters, fnDpo001.Options.OverwriteExitCounter);
            InsertIfNeeded(additionalStates, fnDpo001.EntryExitCounter);
            InsertIfNeeded(additionalStates, fnDpo001.EntryCounter);
            InsertIfNeeded(additionalStates, fnDpo001.ExitCounter);
        }

        private static void GetAvailableParameters_Mzc001(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            // Six option parameters and two count states, all unconditional and inserted in the
            // order written.
            FnMzc001 fnMzc001 = new FnMzc001(function);
            InsertIfNeeded(parameters, fnMzc001.Options.TotalZoneBays);
            InsertIfNeeded(parameters, fnMzc001.Options.MaxCarsInTransit);
            InsertIfNeeded(parameters, fnMzc001.Options.MaxOverTotalAvailable);
            InsertIfNeeded(parameters, fnMzc001.Options.OverWriteAvailableBays);
            InsertIfNeeded(parameters, fnMzc001.Options.OverWriteCarInTransit);
            InsertIfNeeded(parameters, fnMzc001.Options.OverWriteOverTotalAvailable);
            InsertIfNeeded(additionalStates, fnMzc001.CarsInTransit);
            InsertIfNeeded(additionalStates, fnMzc001.OverParkingCount);
        }

        private static void GetAvailableParameters_FastDisplay001(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            FnFastDisplay001 fnFastDisplay001 = new FnFastDisplay001(function);
        }

        private static void GetAvailableParameters_SystemFunction001(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            // System time and date parameters plus the Modbus master and slave status states, all
            // unconditional.
            FnSystemFunction001 fnSystemFunction001 = new FnSystemFunction001(function);
            InsertIfNeeded(parameters, fnSystemFunction001.FunctionItemSystemFunctionOptions.SystemTime);
            InsertIfNeeded(parameters, fnSystemFunction001.FunctionItemSystemFunctionOptions.SystemDate);
            InsertIfNeeded(additionalStates, fnSystemFunction001.ModbusMasterStatus);
            InsertIfNeeded(additionalStates, fnSystemFunction001.ModbusSlaveStatus);
        }

        private static void GetAvailableParameters_Rollerblind010(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            // Same wind rules as WindowControl010: each enabled direction adds its threshold and
            // cloud time, and the windmeter state follows any consumed wind signal.
            FnRollerblind010 fnRollerblind010 = new FnRollerblind010(function);
            if (fnRollerblind010.WindSpeed.ConsumedSignalsCount() > 0)
            {
                if (fnRollerblind010.WindSpeed.WindSpeedDownEnabled.CurrentValue)
                {
                    InsertIfNeeded(parameters, fnRollerblind010.WindSpeed.WindSpeedDownThreshold);
                    InsertIfNeeded(parameters, fnRollerblind010.WindSpeed.WindSpeedDownCloudTime);
                }

                if (fnRollerblind010.WindSpeed.WindSpeedUpEnabled.CurrentValue)
                {
                    InsertIfNeeded(parameters, fnRollerblind010.WindSpeed.WindSpeedUpThreshold);
                    InsertIfNeeded(parameters, fnRollerblind010.WindSpeed.WindSpeedUpCloudTime);
                }

                InsertIfNeeded(additionalStates, fnRollerblind010.AddStateWindmeter);
            }

            // Lux down and up levels, the cloud filter and the luxmeter state are offered as a
            // group once LuxSignal consumes a signal.
            if (fnRollerblind010.LuxSignal.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fnRollerblind010.LuxOptions.LuxLevelDown);
                InsertIfNeeded(parameters, fnRollerblind010.LuxOptions.LuxLevelUp);
                InsertIfNeeded(parameters, fnRollerblind010.LuxOptions.CloudFilter);
                InsertIfNeeded(additionalStates, fnRollerblind010.AddStateLuxmeter);
            }
        }

        private static void GetAvailableParameters_TemperatureRegulation(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Setpoints, temperature states and status states each have their own gate here; only
            // the active temperature set state is unconditional.
            FnTemperatureRegulation010 fn = new FnTemperatureRegulation010(function);
            // Held once because its first entry is needed below to find the signal's work mode;
            // the Count check that follows guards that index.
            var temperatureSignals = fn.TemperatureSignals.ConsumedSignals();
            if (temperatureSignals.Count > 0)
            {
                // Cooling and heating setpoints need both a consumed temperature signal and a
                // consumed output signal of their own kind. The status states further down check
                // the outputs alone, without the temperature condition.
                if (fn.CoolingOutputs.ConsumedSignalsCount() > 0)
                {
                    InsertIfNeeded(parameters, fn.CoolingOptions.TemperatureSetpoint);
                    InsertIfNeeded(parameters, fn.CoolingOptions.EnergySaveTemperatureSetpoint);
                }

                if (fn.HeatingOutputs.ConsumedSignalsCount() > 0)
                {
                    InsertIfNeeded(parameters, fn.HeatingOptions.TemperatureSetpoint);
                    InsertIfNeeded(parameters, fn.HeatingOptions.EnergySaveTemperatureSetpoint);
                }

                // Only the first consumed temperature signal decides which temperature states
                // appear; the others are not examined. If the installation entry for that id is
                // not a Signal, the cast yields null and no room or floor state is added here.
                Signal signal = CurrentInstallation[temperatureSignals[0].SignalId] as Signal;
                if (signal != null)
                {
                    // For a TempDat analogue input the three flags choose the states. They are
                    // independent, and InsertIfNeeded stops duplicates. Example: IsRoomTemperature
                    // and IsRoomAndFloorTemperature both true adds room, then floor, giving room,
                    // floor. With none of the three set, no temperature state is added. Any other
                    // work mode always gets the room state.
                    if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_TempDat)
                    {
                        if (fn.TemperatureOptions.IsFloorTemperature.CurrentValue)
                        {
                            InsertIfNeeded(additionalStates, fn.AddStateFloorTemperature);
                        }

                        if (fn.TemperatureOptions.IsRoomTemperature.CurrentValue)
                        {
                            InsertIfNeeded(additionalStates, fn.AddStateRoomTemperature);
                        }

                        if (fn.TemperatureOptions.IsRoomAndFloorTemperature.CurrentValue)
                        {
                            InsertIfNeeded(additionalStates, fn.AddStateFloorTemperature);
                            InsertIfNeeded(additionalStates, fn.AddStateRoomTemperature);
                        }
                    }
                    else
                    {
                        InsertIfNeeded(additionalStates, fn.AddStateRoomTemperature);
                    }
                }
            }

            // The active temperature set state is offered even when no temperature signal is
            // consumed.
            InsertIfNeeded(additionalStates, fn.AddStateActiveTemperatureSet);

            // Heating and cooling status states follow their output groups only; a regulation with
            // outputs but no temperature signal still gets them.
            if (fn.HeatingOutputs.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, fn.AddStateHeatingStatus);
            }

            if (fn.CoolingOutputs.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, fn.AddStateCoolingStatus);
            }

            // The external temperature state needs a consumed outdoor sensor signal.
            if (fn.OutdoorTemperatureSensor.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, fn.AddStateExternalTemperature);
            }
        }

        private static void GetAvailableParameters_TempSysHeat002(
            IFunction function,
            IList<IParameter> availableParameters,
            IList<IAdditionalState> additionalStates)
        {
            // Diagnostics are always offered; stop automation needs a consumed signal and the
            // scheduler needs an activity.
            FnTemperatureSystemHeat002 fn = new FnTemperatureSystemHeat002(function);
            InsertIfNeeded(additionalStates, fn.AddStateDiagnosticFalgs);

            if (fn.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(availableParameters, fn.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn.AddStateAutogalroTianableTimer);
            }

            if (fn.Scheduler.Activities.Any())
            {
                InsertIfNeeded(availableParameters, fn.Scheduler);
            }
        }

        private static void GetAvailableParameters_TempSysCool001(
            IFunction function,
            IList<IParameter> availableParameters,
            IList<IAdditionalState> additionalStates)
        {
            // Same rules as the heating system builder, applied to the cooling system type.
            FnTemperatureSystemCool001 fn = new FnTemperatureSystemCool001(function);
            InsertIfNeeded(additionalStates, fn.AddStateDiagnosticFalgs);

            if (fn.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(availableParameters, fn.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn.AddStateAutogalroTianableTimer);
            }

            if (fn.Scheduler.Activities.Any())
            {
                InsertIfNeeded(availableParameters, fn.Scheduler);
            }
        }

        private static void GetAvailableParameters_LGT002(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Every member here is conditional except the diagnostic flags state at the end.
            var fn001 = new FnLight002(function);

            // Energy save is offered only with a positive RangeOne value; at zero or below,
            // neither the timeout parameter nor the energy-save timer state is added.
            if (fn001.EnergySaveTimeout.RangeOne.CurrentValue > 0)
            {
                InsertIfNeeded(
                    parameters,
                    fn001.EnergySaveTimeout.RangeOne);

                InsertIfNeeded(
                    additionalStates,
                    fn001.AddStateEnergySaveTimer);
            }

            // The delay, night threshold and night begin/end events are offered with the luxmeter
            // state once a luxmeter signal is consumed. IsPirEnabledDuringDay additionally needs a
            // consumed motion detection signal.
            if (fn001.Luxmeter.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn001.Luxmeter.DelayOn);
                InsertIfNeeded(parameters, fn001.Luxmeter.NightLevelThreshold);
                InsertIfNeeded(parameters, fn001.Luxmeter.EventOnNightBegin);
                InsertIfNeeded(parameters, fn001.Luxmeter.EventOnNightEnd);

                if (fn001.MotionDetection.ConsumedSignalsCount() > 0)
                {
                    InsertIfNeeded(parameters, fn001.Luxmeter.IsPirEnabledDuringDay);
                }

                InsertIfNeeded(additionalStates, fn001.AddStateLuxmeter);
                InsertIfNeeded(additionalStates, fn001.AddStateLuxIntervalSystemName);
            }

            // Stop automation adds its RangeOne parameter together with the timer state, as in the
            // other builders.
            if (fn001.StopAutomation.ConsumedSignalsCount() > 0 && fn001.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn001.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn001.AddStateAutogalroTianableTimer);
            }

            // AllowPirToSwitchOn follows motion detection alone, independent of the luxmeter block
            // above.
            if (fn001.MotionDetection.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn001.MotionDetection.AllowPirToSwitchOn);
            }

            if (fn001.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, fn001.Scheduler);
            }

            if (!additionalStates.Contains(fn001.AddStateDiagnosticFalgs))
            {
                InsertIfNeeded(additionalStates, fn001.AddStateDiagnosticFalgs);
            }
        }

        private static void GetAvailableParameters_LGT014(IFunction function, IList<IParameter> parameters, IList<IAdditionalState> additionalStates)
        {
            // Apart from the scenery and action states at the end, every member depends on a value
            // or on wiring.
            var fn001 = new FnLight014(function);

            // Unlike LGT002, a positive energy-save value adds only the parameter; this builder
            // offers no energy-save timer state.
            if (fn001.EnergySave.RangeOne.CurrentValue > 0)
            {
                InsertIfNeeded(parameters, fn001.EnergySave.RangeOne);
            }

            if (fn001.MotionDetection.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn001.MotionDetection.AllowPirToSwitchOn);
            }

            // With a luxmeter, both of its ranges and the luxmeter state are offered; there are no
            // night events here.
            if (fn001.Luxmeter.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(
                    parameters,
                    fn001.Luxmeter.RangeOne);

                InsertIfNeeded(
                    parameters,
                    fn001.Luxmeter.RangeTwo);

                InsertIfNeeded(
                    additionalStates,
                    fn001.AddStateLuxmeter);
            }

            // The scenery-used and action-done states are offered whatever the wiring.
            InsertIfNeeded(
                additionalStates,
                fn001.AddStateSceneryUsed);

            InsertIfNeeded(
                additionalStates,
                fn001.AddStateActionIsDone);
        }

        private static void GetAvailableParameters_LGTDali006(
          IFunction function,
          IList<IParameter> parameters,
          IList<IAdditionalState> additionalStates)
        {
            FnSmartLight fn = new FnSmartLight(function);
        }

        private static void GetAvailableParameters_AstronomicalClock(
        IFunction function,
        IList<IParameter> parameters,
        IList<IAdditionalState> additionalStates)
        {
            FnAstronomicalClock fnAstronomicalClock = new FnAstronomicalClock(function);
        }

        private static void GetAvailableParameters_FN_LightGroupCommand001(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnGroupLightCommand001 fn = new FnGroupLightCommand001(function);
        }

        private static void GetAvailableParameters_LGT004(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            var funcionProxy = new FnLight004(function);

            // Computed once and reused for the energy-save actions, the luxmeter group and the
            // motion detection events, so all three see the same answer.
            bool isLuxmetterConsumed = funcionProxy.Luxmeter.ConsumedSignalsCount() > 0;
            // The energy-save delay gates its whole group: with DelayTimeSpan at zero or below,
            // neither the delay, the timer state nor any of the day, night or all-day actions
            // appear. With a luxmeter the day and night actions are offered separately; without
            // one, the single all-day action takes their place.
            if (funcionProxy.EnergySaveTimeoutWithEvents.DelayTimeSpan.CurrentValue > 0)
            {
                InsertIfNeeded(
                    parameters,
                    funcionProxy.EnergySaveTimeoutWithEvents.DelayTimeSpan);
                InsertIfNeeded(
                    additionalStates,
                    funcionProxy.AddStateEnergySaveTimer);

                if (isLuxmetterConsumed)
                {
                    InsertIfNeeded(
                        parameters,
                        funcionProxy.EnergySaveTimeoutWithEvents.ActionOnDayTime);

                    InsertIfNeeded(
                        parameters,
                        funcionProxy.EnergySaveTimeoutWithEvents.ActionOnNightTime);
                }
                else
                {
                    InsertIfNeeded(
                        parameters,
                        funcionProxy.EnergySaveTimeoutWithEvents.ActionOnAllDayTime);
                }
            }

            // The luxmeter parameters and states mirror LGT002: delay, night threshold, night
            // begin/end events, and the PIR daytime flag when motion detection is also wired.
            if (isLuxmetterConsumed)
            {
                InsertIfNeeded(
                    parameters,
                    funcionProxy.Luxmeter.DelayOn);

                InsertIfNeeded(
                    parameters,
                    funcionProxy.Luxmeter.NightLevelThreshold);

                InsertIfNeeded(
                    parameters,
                    funcionProxy.Luxmeter.EventOnNightBegin);

                InsertIfNeeded(
                    parameters,
                    funcionProxy.Luxmeter.EventOnNightEnd);

                if (funcionProxy.MotionDetection.ConsumedSignalsCount() > 0)
                {
                    InsertIfNeeded(
                        parameters,
                        funcionProxy.Luxmeter.IsPirEnabledDuringDay);
                }

                InsertIfNeeded(
                    additionalStates,
                    funcionProxy.AddStateLuxmeter);

                InsertIfNeeded(
                    additionalStates,
                    funcionProxy.AddStateLuxIntervalSystemName);
            }

            // Motion detection events follow the same split as energy save: night begin and end
            // with a luxmeter, a single all-day event without one. Example: motion wired and no
            // luxmeter gives EventOnAllDay and, from the next block, AllowPirToSwitchOn.
            if (funcionProxy.MotionDetection.ConsumedSignalsCount() > 0)
            {
                if (isLuxmetterConsumed)
                {
                    InsertIfNeeded(
                        parameters,
                        funcionProxy.MotionDetection.EventOnNightBegin);

                    InsertIfNeeded(
                        parameters,
                        funcionProxy.MotionDetection.EventOnNightEnd);
                }
                else
                {
                    InsertIfNeeded(
                        parameters,
                        funcionProxy.MotionDetection.EventOnAllDay);
                }
            }

            if (funcionProxy.MotionDetection.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(
                    parameters,
                    funcionProxy.MotionDetection.AllowPirToSwitchOn);
            }

            if (funcionProxy.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(
                    parameters,
                    funcionProxy.StopAutomation.RangeOne);

                InsertIfNeeded(
                    additionalStates,
                    funcionProxy.AddStateAutogalroTianableTimer);
            }

            // The four scenery percentages S2 to S5 are offered whatever the wiring, in that
            // order.
            InsertIfNeeded(
               parameters,
               funcionProxy.InputsS2InfoScenery.Percentage);

            InsertIfNeeded(
                parameters,
                funcionProxy.InputsS3InfoScenery.Percentage);

            InsertIfNeeded(
                parameters,
                funcionProxy.InputsS4InfoScenery.Percentage);

            InsertIfNeeded(
                parameters,
                funcionProxy.InputsS5InfoScenery.Percentage);

            if (funcionProxy.Scheduler.Activities.Any())
            {
                InsertIfNeeded(
                    parameters,
                    funcionProxy.Scheduler);
            }

            // With a luxmeter, corridor light offers RangeOne and RangeTwo; without one, RangeTree
            // alone. Nothing is offered when CorridorLight consumes no signal.
            if (funcionProxy.CorridorLight.ConsumedSignalsCount() > 0)
            {
                if (funcionProxy.Luxmeter.ConsumedSignalsCount() > 0)
                {
                    InsertIfNeeded(
                        parameters,
                        funcionProxy.CorridorLight.RangeOne);

                    InsertIfNeeded(
                        parameters,
                        funcionProxy.CorridorLight.RangeTwo);
                }
                else
                {
                    InsertIfNeeded(
                        parameters,
                        funcionProxy.CorridorLight.RangeTree);
                }
            }

            // The recovery signal's RangeOne is offered whatever the wiring.
            InsertIfNeeded(
                parameters,
                funcionProxy.RecoverySignal.RangeOne);

            if (!additionalStates.Contains(funcionProxy.AddStateDiagnosticFalgs))
            {
                InsertIfNeeded(
                    additionalStates,
                    funcionProxy.AddStateDiagnosticFalgs);
            }
        }

        private static void GetAvailableParameters_LGT005(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Most members of this light type are unconditional; only the zone, energy-save,
            // motion detection, scheduler and corridor light members depend on wiring or values.
            var fn001 = new FnLight005(function);

            // Zone consumption is read once and used both for the zone dimmer states and for the
            // zone reference percentages further down.
            bool isOutputOneConsumed = fn001.OutputZone1.ConsumedSignalsCount() > 0;
            bool isOutputTwoConsumed = fn001.OutputZone2.ConsumedSignalsCount() > 0;

            // The luxmeter, lux set, lux offset, dimmer percentage and target states are offered
            // unconditionally for this light type, whereas LGT002 and LGT004 tie the luxmeter
            // state to a consumed luxmeter signal.
            InsertIfNeeded(additionalStates, fn001.AddStateLuxmeter);

            InsertIfNeeded(additionalStates, fn001.AddStateLuxSet);

            InsertIfNeeded(additionalStates, fn001.AddCurrentLuxOffset);

            InsertIfNeeded(additionalStates, fn001.DimmerPercentage);

            InsertIfNeeded(
                additionalStates,
                fn001.AddStateAutoTarget);

            InsertIfNeeded(
                additionalStates,
                fn001.AddStateManualTarget);

            // Each zone's dimmer percentage state appears only when that zone's output group
            // consumes a signal.
            if (isOutputOneConsumed)
            {
                InsertIfNeeded(
                    additionalStates,
                    fn001.DimmerPercentageZone1);
            }

            if (isOutputTwoConsumed)
            {
                InsertIfNeeded(
                    additionalStates,
                    fn001.DimmerPercentageZone2);
            }

            InsertIfNeeded(
             additionalStates,
             fn001.SetupFlags);

            // Only the energy-save timer state depends on a positive delay here; the DelayTimeSpan
            // parameter and the all-day action are added further down regardless of its value.
            if (fn001.EnergySaveTimeoutWithEvents.DelayTimeSpan.CurrentValue > 0)
            {
                InsertIfNeeded(
                    additionalStates,
                    fn001.AddStateEnergySaveTimer);
            }

            // PIR movement and presence states both need a consumed motion detection signal.
            if (fn001.MotionDetection.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(
                    additionalStates,
                    fn001.PirMovement);

                InsertIfNeeded(
                    additionalStates,
                    fn001.PirPresence);
            }

            if (fn001.Scheduler.Activities.Any())
            {
                InsertIfNeeded(
                    parameters,
                    fn001.Scheduler);
            }

            if (!additionalStates.Contains(fn001.AddStateDiagnosticFalgs))
            {
                InsertIfNeeded(
                    additionalStates,
                    fn001.AddStateDiagnosticFalgs);
            }

            // The AddStateAutogalroTianableTimer state, and StopAutomation.RangeOne further down,
            // are offered whether or not StopAutomation consumes a signal, unlike most of the
            // other builders, which check it first.
            InsertIfNeeded(
                additionalStates,
                fn001.AddStateAutogalroTianableTimer);

            // The S2 to S5 scenery values are offered unconditionally; this light type uses Value
            // where LGT004 uses Percentage.
            InsertIfNeeded(
                parameters,
                fn001.InputsS2InfoScenery.Value);

            InsertIfNeeded(
                parameters,
                fn001.InputsS3InfoScenery.Value);

            InsertIfNeeded(
                parameters,
                fn001.InputsS4InfoScenery.Value);

            InsertIfNeeded(
                parameters,
                fn001.InputsS5InfoScenery.Value);

            // The constant-light manual settings (timeout, disable-when-off, adjustment step and
            // time) are always offered.
            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.ManualModeTimeout);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.DisableManualWhenOff);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.ManualAdjustmentStep);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.ManualAdjustmentTime);

            InsertIfNeeded(
                parameters,
                fn001.StopAutomation.RangeOne);

            InsertIfNeeded(
                parameters,
                fn001.EnergySaveTimeoutWithEvents.DelayTimeSpan);

            InsertIfNeeded(
                parameters,
                fn001.EnergySaveTimeoutWithEvents.ActionOnAllDayTime);

            // With motion detection, the all-day event and the retrigger-only-if-off flag are
            // offered; there is no day/night split for this light type.
            if (fn001.MotionDetection.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(
                    parameters,
                    fn001.MotionDetection.EventOnAllDay);

                InsertIfNeeded(
                    parameters,
                    fn001.MotionDetection.PirRetriggersOnlyIfDimmerIsOff);
            }

            // Corridor light offers only RangeOne here, with no luxmeter-based choice between
            // ranges.
            if (fn001.CorridorLight.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(
                   parameters,
                   fn001.CorridorLight.RangeOne);
            }

            // The regulation settings from the virtual-off threshold through DayLightK are always
            // offered, in the order written.
            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.VirtualOffLevelThreshold);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.Hysteresys);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.DelayOn);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.FailState);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.UpRegulationTime);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.DownRegulationTime);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.StartFromPercentage);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxDiffForceUpdate);

            // Reference lux, reference percentage and calibrated lux come as a triple for each of
            // S2 to S5, added in S order.
            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxRefS2);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.RefPercentageS2);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxCalibratedS2);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxRefS3);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.RefPercentageS3);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxCalibratedS3);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxRefS4);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.RefPercentageS4);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxCalibratedS4);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxRefS5);

            InsertIfNeeded(
               parameters,
               fn001.ConstantLightSettings.RefPercentageS5);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.LuxCalibratedS5);

            InsertIfNeeded(
                parameters,
                fn001.ConstantLightSettings.DayLightK);

            // MaxRef and RefPercMaster need at least one consumed zone, and each zone's own
            // reference percentage needs that zone. Example: only zone 2 consumed gives MaxRef,
            // RefPercMaster and RefPercZone2; with neither zone consumed none of the four appear.
            if (isOutputOneConsumed || isOutputTwoConsumed)
            {
                InsertIfNeeded(
                    parameters,
                    fn001.ConstantLightSettings.MaxRef);

                InsertIfNeeded(
                 parameters,
                 fn001.ConstantLightSettings.RefPercMaster);
            }

            if (isOutputOneConsumed)
            {
                InsertIfNeeded(
                   parameters,
                   fn001.ConstantLightSettings.RefPercZone1);
            }

            if (isOutputTwoConsumed)
            {
                InsertIfNeeded(
                   parameters,
                   fn001.ConstantLightSettings.RefPercZone2);
            }

            // The recovery signal range closes the list whatever the wiring.
            InsertIfNeeded(
                parameters,
                fn001.RecoverySignal.RangeOne);
        }

        private static void GetAvailableParameters_Rollerblind001(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Wind, lux, stop automation and scheduler members depend on wiring; the movement and
            // up/down states at the end are always offered.
            FnRollerblind001 fn1 = new FnRollerblind001(function);

            // A consumed wind signal brings six threshold, event and delay parameters plus the
            // windmeter and wind interval states.
            if (fn1.WindSpeed.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.WindSpeed.HighSpeedLevelThreshold);
                InsertIfNeeded(parameters, fn1.WindSpeed.LowSpeedLevelThreshold);
                InsertIfNeeded(parameters, fn1.WindSpeed.EventLowSpeedOff);
                InsertIfNeeded(parameters, fn1.WindSpeed.EventLowSpeedOn);
                InsertIfNeeded(parameters, fn1.WindSpeed.HighSpeedDelay);
                InsertIfNeeded(parameters, fn1.WindSpeed.LowSpeedDelay);
                InsertIfNeeded(additionalStates, fn1.AddStateWindmeter);
                InsertIfNeeded(additionalStates, fn1.AddStateWindIntervalSystemName);
            }

            if (fn1.LuxSignal.ConsumedSignalsCount() > 0)
            {
                // Walks the thresholds by index and pairs each editable threshold with the command
                // at the same index in ThresholdsCommands, so that list needs at least as many
                // entries as Thresholds. Non-editable thresholds and their commands are skipped.
                // The default command at index 5 is added after the loop, so the list needs at
                // least six entries.
                for (int i = 0; i < fn1.LuxOptions.Thresholds.Count; i++)
                {
                    if (fn1.LuxOptions.Thresholds[i].IsEditable)
                    {
                        InsertIfNeeded(
                            parameters,
                            fn1.LuxOptions.Thresholds[i]);

                        InsertIfNeeded(
                            parameters,
                            fn1.LuxOptions.ThresholdsCommands[i]);
                    }
                }

                // Default
                InsertIfNeeded(
                    parameters,
                    fn1.LuxOptions.ThresholdsCommands[5]);

                // The lux delay and both lux states follow the threshold commands, inside the same
                // consumed-lux condition.
                InsertIfNeeded(parameters, fn1.LuxOptions.Delay);
                InsertIfNeeded(additionalStates, fn1.AddStateLuxmeter);
                InsertIfNeeded(additionalStates, fn1.AddStateLuxIntervalSystemName);
            }

            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }

            if (fn1.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, fn1.Scheduler);
            }

            // The diagnostic, movement, tilt, movement value and up/down states are always
            // offered; the tilt value state is what this version has and Rollerblind002 lacks.
            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn1.AddStateMovement);
            InsertIfNeeded(additionalStates, fn1.AddStateTiltValue);
            InsertIfNeeded(additionalStates, fn1.AddStateMovementValue);
            InsertIfNeeded(additionalStates, fn1.AddOnUp);
            InsertIfNeeded(additionalStates, fn1.AddOnDown);
        }

        private static void GetAvailableParameters_Rollerblind002(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Same structure as Rollerblind001, except for where the default lux command is
            // inserted and the absence of a tilt state.
            FnRollerblind002 fn1 = new FnRollerblind002(function);

            if (fn1.WindSpeed.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.WindSpeed.HighSpeedLevelThreshold);
                InsertIfNeeded(parameters, fn1.WindSpeed.LowSpeedLevelThreshold);
                InsertIfNeeded(parameters, fn1.WindSpeed.EventLowSpeedOff);
                InsertIfNeeded(parameters, fn1.WindSpeed.EventLowSpeedOn);
                InsertIfNeeded(parameters, fn1.WindSpeed.HighSpeedDelay);
                InsertIfNeeded(parameters, fn1.WindSpeed.LowSpeedDelay);
                InsertIfNeeded(additionalStates, fn1.AddStateWindmeter);
                InsertIfNeeded(additionalStates, fn1.AddStateWindIntervalSystemName);
            }

            if (fn1.LuxSignal.ConsumedSignalsCount() > 0)
            {
                // Here the default command insert sits inside the loop. It is added on the first
                // pass, right after the first threshold's pair if that threshold is editable, and
                // later passes find it already present. With an empty Thresholds list the default
                // command is not added at all.
                for (int i = 0; i < fn1.LuxOptions.Thresholds.Count; i++)
                {
                    if (fn1.LuxOptions.Thresholds[i].IsEditable)
                    {
                        InsertIfNeeded(
                            parameters,
                            fn1.LuxOptions.Thresholds[i]);

                        InsertIfNeeded(
                            parameters,
                            fn1.LuxOptions.ThresholdsCommands[i]);
                    }

                    // Default
                    InsertIfNeeded(
                        parameters,
                        fn1.LuxOptions.ThresholdsCommands[5]);
                }

                InsertIfNeeded(parameters, fn1.LuxOptions.Delay);
                InsertIfNeeded(additionalStates, fn1.AddStateLuxmeter);
                InsertIfNeeded(additionalStates, fn1.AddStateLuxIntervalSystemName);
            }

            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }

            if (fn1.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, fn1.Scheduler);
            }

            // The same always-offered states as Rollerblind001 minus the tilt value.
            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn1.AddStateMovement);
            InsertIfNeeded(additionalStates, fn1.AddStateMovementValue);
            InsertIfNeeded(additionalStates, fn1.AddOnUp);
            InsertIfNeeded(additionalStates, fn1.AddOnDown);
        }

        private static void GetAvailableParameters_Window(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Window control 001 follows the roller blind pattern but has a temperature group
            // instead of a lux group.
            FnWindowControl001 fn1 = new FnWindowControl001(function);

            // Besides the roller blind's wind members, a consumed wind signal here also brings the
            // AddStateWindSensor state.
            if (fn1.WindSpeed.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.WindSpeed.HighSpeedLevelThreshold);
                InsertIfNeeded(parameters, fn1.WindSpeed.LowSpeedLevelThreshold);
                InsertIfNeeded(parameters, fn1.WindSpeed.EventLowSpeedOff);
                InsertIfNeeded(parameters, fn1.WindSpeed.EventLowSpeedOn);
                InsertIfNeeded(parameters, fn1.WindSpeed.HighSpeedDelay);
                InsertIfNeeded(parameters, fn1.WindSpeed.LowSpeedDelay);
                InsertIfNeeded(additionalStates, fn1.AddStateWindmeter);
                InsertIfNeeded(additionalStates, fn1.AddStateWindSensor);
                InsertIfNeeded(additionalStates, fn1.AddStateWindIntervalSystemName);
            }

            // A consumed temperature signal brings the high and low thresholds, their actions, the
            // delay and both temperature states.
            if (fn1.Temperature.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.Temperature.HighTemperatureThreshold);
                InsertIfNeeded(parameters, fn1.Temperature.LowTemperatureThreshold);
                InsertIfNeeded(parameters, fn1.Temperature.HighTemperatureAction);
                InsertIfNeeded(parameters, fn1.Temperature.LowTemperatureAction);
                InsertIfNeeded(parameters, fn1.Temperature.Delay);
                InsertIfNeeded(additionalStates, fn1.AddStateTemperature);
                InsertIfNeeded(additionalStates, fn1.AddStateTemperatureIntervalSystemName);
            }

            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }

            if (fn1.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, fn1.Scheduler);
            }

            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn1.AddStateMovement);
            InsertIfNeeded(additionalStates, fn1.AddStateMovementValue);
            InsertIfNeeded(additionalStates, fn1.AddOnUp);
            InsertIfNeeded(additionalStates, fn1.AddOnDown);
        }

        private static void GetAvailableParameters_Water(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Only stop automation depends on wiring; the diagnostic and water alarm states are
            // always offered.
            FnWaterAlarm001 fn1 = new FnWaterAlarm001(function);

            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }

            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn1.AddStateWaterAlarmState);
        }

        private static void GetAvailableParameters_Smoke(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Same shape as the water alarm builder, with the smoke alarm state.
            FnSmokeAlarm001 fn1 = new FnSmokeAlarm001(function);
            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }

            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn1.AddStateSmokeAlarmState);
        }

        private static void GetAvailableParameters_Siren(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnIntruderSiren001 fn1 = new FnIntruderSiren001(function);
            // SirenTime needs consumed outputs, and the on and off times additionally need
            // SirenFlashing set. The reset timer state is offered whatever the wiring.
            if (fn1.Outputs.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.Outputs.SirenTime);
                if (fn1.Outputs.SirenFlashing.CurrentValue)
                {
                    InsertIfNeeded(parameters, fn1.Outputs.SirenTOn);
                    InsertIfNeeded(parameters, fn1.Outputs.SirenTOff);
                }
            }

            InsertIfNeeded(additionalStates, fn1.AddStateResetTimer);
        }

        private static void GetAvailableParameters_Timer001(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Both on/off ranges, both delay timers and the timer type state, all unconditional;
            // the 002 builder below has the same set.
            FnTimer001 fn1 = new FnTimer001(function);

            InsertIfNeeded(parameters, fn1.OnOffTimeouts.RangeOne);
            InsertIfNeeded(parameters, fn1.OnOffTimeouts.RangeTwo);

            InsertIfNeeded(additionalStates, fn1.AddStateDelayOffTimer);
            InsertIfNeeded(additionalStates, fn1.AddStateDelayOnTimer);
            InsertIfNeeded(additionalStates, fn1.AddStateTimerType);
        }

        private static void GetAvailableParameters_Timer002(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnTimer002 fn1 = new FnTimer002(function);

            InsertIfNeeded(parameters, fn1.OnOffTimeouts.RangeOne);
            InsertIfNeeded(parameters, fn1.OnOffTimeouts.RangeTwo);

            InsertIfNeeded(additionalStates, fn1.AddStateDelayOffTimer);
            InsertIfNeeded(additionalStates, fn1.AddStateDelayOnTimer);
            InsertIfNeeded(additionalStates, fn1.AddStateTimerType);
        }

        private static void GetAvailableParameters_Timer003(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Only RangeOne and the delay-off timer, with no delay-on range or state.
            FnTimer003 fn1 = new FnTimer003(function);

            InsertIfNeeded(parameters, fn1.OnOffTimeouts.RangeOne);

            InsertIfNeeded(additionalStates, fn1.AddStateDelayOffTimer);
            InsertIfNeeded(additionalStates, fn1.AddStateTimerType);
        }

        private static void GetAvailableParameters_ZoneAlarm(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnIntruderSec002 fn1 = new FnIntruderSec002(function);

            // The arming and disarming ranges and timer states all need a consumed alarm signal;
            // diagnostics are offered regardless.
            if (fn1.AlarmSignals.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.AlarmSignals.RangeOne);
                InsertIfNeeded(parameters, fn1.AlarmSignals.RangeTwo);
                InsertIfNeeded(additionalStates, fn1.AddStateArmingTimer);
                InsertIfNeeded(additionalStates, fn1.AddStateDisarmingTimer);
            }

            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
        }

        private static void GetAvailableParameters_MainAlarm(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnIntruderMain001 fn1 = new FnIntruderMain001(function);

            // StopAutomation.RangeOne and the group timer state are offered without checking
            // consumed signals; the state used is AddStateGroupAutogalroTianableTimer, not the
            // per-function timer.
            InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);

            InsertIfNeeded(additionalStates, fn1.AddStateGroupAutogalroTianableTimer);
            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            if (fn1.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, fn1.Scheduler);
            }
        }

        private static void GetAvailableParameters_Sequence(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            // Diagnostics, active output and countdown states are always offered; stop automation
            // and the scheduler are conditional.
            FnSequence001 fn1 = new FnSequence001(function);

            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }

            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn1.AddStateActiveOutput);
            InsertIfNeeded(additionalStates, fn1.AddStateCountDownTimer);
            if (fn1.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, fn1.Scheduler);
            }
        }

        private static void GetAvailableParameters_DimmerSequence(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnDimmerSequence001 fn1 = new FnDimmerSequence001(function);

            // The scheduler is offered unconditionally here, even with no activities, unlike in
            // Sequence and Playback.
            InsertIfNeeded(parameters, fn1.Scheduler);
            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn1.AddStateActiveOutput);
            InsertIfNeeded(additionalStates, fn1.AddStateCountDownTimer);

            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }
        }

        private static void GetAvailableParameters_Playback(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            FnPlayback001 fn1 = new FnPlayback001(function);

            // Stop automation when wired, diagnostics always, the scheduler when it has
            // activities.
            if (fn1.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(parameters, fn1.StopAutomation.RangeOne);
                InsertIfNeeded(additionalStates, fn1.AddStateAutogalroTianableTimer);
            }

            InsertIfNeeded(additionalStates, fn1.AddStateDiagnosticFalgs);
            if (fn1.Scheduler.Activities.Any())
            {
                InsertIfNeeded(parameters, fn1.Scheduler);
            }
        }

        private static void GetAvailableParameters_Scheduler(
            IFunction function,
            IList<IParameter> availableParameters,
            IList<IAdditionalState> availableAdditionalStates)
        {
            var fn = new FnScheduler001(function);
            // The scheduler is the only member offered, without an activity check, and no
            // additional state is added.
            InsertIfNeeded(availableParameters, fn.Scheduler);
        }

        private static void GetAvailableParameters_TempZone001(
            IFunction function,
            IList<IParameter> parameters,
            IList<IAdditionalState> additionalStates)
        {
            var fn = new FnTemperatureZone001(function);
            // A zone in neither cooling nor heating mode gets nothing from this builder; the early
            // return skips every insert below, including the diagnostic and working mode states.
            if (!fn.IsInCoolingMode() && !fn.IsInHeatingMode())
            {
                return;
            }

            // isManual decides whether manual thresholds and offsets are offered; it starts false
            // and is set only from a Module_Temdis option. isConnected only ends the search.
            bool isManual = false;
            bool isConnected = false;

            var auxiliaryTemperatureConsumedSignal = fn.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignals();
            var externalTemperatureConsumedSignal = fn.SharedExternalTemperatureTemdis.ConsumedSignals();
            var interfaceConsumedSignal = fn.SharedTemdisInterface.ConsumedSignals();
            // The search for a Temdis module runs over the interface signals first, then auxiliary
            // temperature, then external temperature, and stops at the first signal whose provider
            // module carries either Temdis option family. Each break leaves only the inner loop;
            // the !isConnected checks keep the later lists from being scanned.
            if (auxiliaryTemperatureConsumedSignal.Count > 0
                || externalTemperatureConsumedSignal.Count > 0
                || interfaceConsumedSignal.Count > 0)
            {
                foreach (var consumedSignalObject in interfaceConsumedSignal)
                {
                    Signal signal = CurrentInstallation[consumedSignalObject.SignalId] as Signal;
                    if (signal != null)
                    {
                        // Module_Temdis is checked before Module_Temdis_ls2, so a module carrying
                        // both takes its ManualEnable value. A match on Module_Temdis_ls2 alone
                        // ends the search with isManual still false.
                        Module module = signal.Provider as Module;
                        if (module != null
                            && module.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                        {
                            var temdis =
                                module.Properties[OptionFamilies.Module_Temdis]
                                    as OptionTemdisModule;
                            isManual = temdis.ManualEnable;
                            isConnected = true;
                            break;
                        }

                        if (module != null
                            && module.Properties.ContainsKey(OptionFamilies.Module_Temdis_ls2))
                        {
                            var temdisLs2 = module.Properties[OptionFamilies.Module_Temdis_ls2];
                            isConnected = true;
                            break;
                        }
                    }
                }

                if (!isConnected)
                {
                    // Reached only when no interface signal led to a Temdis module; same
                    // per-signal checks as above.
                    foreach (var consumedSignalObject in auxiliaryTemperatureConsumedSignal)
                    {
                        Signal signal = CurrentInstallation[consumedSignalObject.SignalId] as Signal;
                        if (signal != null)
                        {
                            Module module = signal.Provider as Module;
                            if (module != null
                                && module.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                            {
                                var temdis =
                                    module.Properties[OptionFamilies.Module_Temdis]
                                        as OptionTemdisModule;
                                isManual = temdis.ManualEnable;
                                isConnected = true;
                                break;
                            }

                            if (module != null
                                && module.Properties.ContainsKey(
                                    OptionFamilies.Module_Temdis_ls2))
                            {
                                var temdisLs2 = module.Properties[
                                    OptionFamilies.Module_Temdis_ls2];
                                isConnected = true;
                                break;
                            }
                        }
                    }
                }

                if (!isConnected)
                {
                    // Last source searched, only when neither interface nor auxiliary signals
                    // found a Temdis module.
                    foreach (var consumedSignalObject in externalTemperatureConsumedSignal)
                    {
                        Signal signal = CurrentInstallation[consumedSignalObject.SignalId] as Signal;
                        if (signal != null)
                        {
                            Module module = signal.Provider as Module;
                            if (module != null
                                && module.Properties.ContainsKey(OptionFamilies.Module_Temdis))
                            {
                                var temdis =
                                    module.Properties[OptionFamilies.Module_Temdis]
                                        as OptionTemdisModule;
                                isManual = temdis.ManualEnable;
                                isConnected = true;
                                break;
                            }

                            if (module != null
                                && module.Properties.ContainsKey(
                                    OptionFamilies.Module_Temdis_ls2))
                            {
                                var temdisLs2 = module.Properties[
                                    OptionFamilies.Module_Temdis_ls2];
                                isConnected = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Once past the early return, the diagnostic and working mode states are always
            // offered.
            InsertIfNeeded(additionalStates, fn.AddStateDiagnosticFalgs);
            InsertIfNeeded(additionalStates, fn.AddStateWorkingMode);

            // Output value and setpoint states for each active mode; a zone in both modes gets all
            // four.
            if (fn.IsInCoolingMode())
            {
                InsertIfNeeded(additionalStates, fn.AddStateCoolOutValue);
                InsertIfNeeded(additionalStates, fn.AddStateSetpointValueCooling);
            }

            if (fn.IsInHeatingMode())
            {
                InsertIfNeeded(additionalStates, fn.AddStateHeatOutValue);
                InsertIfNeeded(additionalStates, fn.AddStateSetpointValueHeating);
            }

            if (fn.IsInCoolingMode())
            {
                // With shared setpoints, the cooling T2 and T3 thresholds follow the heating
                // enable flags; otherwise they follow EnableCoolT2 and EnableCoolT3. T1 is offered
                // in cooling mode either way. Example: shared setpoints on, EnableHeatT2 true and
                // EnableHeatT3 false gives CoolT1 and CoolT2.
                if (fn.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT1);

                    if (fn.SharedPreSetThresholds.EnableHeatT2)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT2);
                    }

                    if (fn.SharedPreSetThresholds.EnableHeatT3)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT3);
                    }
                }
                else
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT1);

                    if (fn.SharedPreSetThresholds.EnableCoolT2)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT2);
                    }

                    if (fn.SharedPreSetThresholds.EnableCoolT3)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT3);
                    }
                }

                // The manual cooling threshold needs a Temdis module found with ManualEnable set.
                if (isManual)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolManual);
                }

                InsertIfNeeded(additionalStates, fn.AddStateCoolThresholdActive);

                // The cooling calendar is offered only when it has at least one activity.
                if (fn.CalendarCool.Activities.Count > 0)
                {
                    InsertIfNeeded(parameters, fn.CalendarCool);
                }
            }

            // Heating thresholds always use the heating enable flags, whatever UseSharedSetpoints
            // says; T1 is always offered in heating mode.
            if (fn.IsInHeatingMode())
            {
                InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatT1);

                if (fn.SharedPreSetThresholds.EnableHeatT2)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatT2);
                }

                if (fn.SharedPreSetThresholds.EnableHeatT3)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatT3);
                }

                if (isManual)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatManual);
                }

                InsertIfNeeded(additionalStates, fn.AddStateHeatThresholdActive);

                if (fn.CalendarHeat.Activities.Count > 0)
                {
                    InsertIfNeeded(parameters, fn.CalendarHeat);
                }
            }

            // Offsets come after all thresholds, cooling before heating, under the same
            // enable-flag rules as the thresholds; the manual cooling offset needs isManual in
            // both branches.
            if (fn.IsInCoolingMode())
            {
                if (fn.SharedPreSetThresholds.UseSharedSetpoints.CurrentValue)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT1Offset);

                    if (fn.SharedPreSetThresholds.EnableHeatT2)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT2Offset);
                    }

                    if (fn.SharedPreSetThresholds.EnableHeatT3)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT3Offset);
                    }

                    if (isManual)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolManualOffset);
                    }
                }
                else
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT1Offset);

                    if (fn.SharedPreSetThresholds.EnableCoolT2)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT2Offset);
                    }

                    if (fn.SharedPreSetThresholds.EnableCoolT3)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolT3Offset);
                    }

                    if (isManual)
                    {
                        InsertIfNeeded(parameters, fn.SharedPreSetThresholds.CoolManualOffset);
                    }
                }
            }

            // Heating offsets mirror the heating thresholds: T1 always, T2 and T3 by their heating
            // flags, manual only with isManual.
            if (fn.IsInHeatingMode())
            {
                InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatT1Offset);

                if (fn.SharedPreSetThresholds.EnableHeatT2)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatT2Offset);
                }

                if (fn.SharedPreSetThresholds.EnableHeatT3)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatT3Offset);
                }

                if (isManual)
                {
                    InsertIfNeeded(parameters, fn.SharedPreSetThresholds.HeatManualOffset);
                }
            }

            // The room temperature state needs a consumed temperature input or a consumed Temdis
            // interface signal.
            if (fn.SharedTemperatureInputs.ConsumedSignalsCount() > 0
                || fn.SharedTemdisInterface.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, fn.AddStateRoomTemperature);
            }

            // The system temperature state follows either auxiliary temperature group, the plain
            // one or the Temdis one.
            if (fn.SharedAuxiliaryTemperatureSignal.ConsumedSignalsCount() > 0
                || fn.SharedAuxiliaryTemperatureSignalTemdis.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, fn.AddStateSystemTemperature);
            }

            // The external temperature state follows either external temperature group.
            if (fn.SharedExternalTemperature.ConsumedSignalsCount() > 0
                || fn.SharedExternalTemperatureTemdis.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, fn.AddStateExternalTemperature);
            }

            // The group timer state and RangeOne are offered together only when StopAutomation
            // consumes a signal.
            if (fn.StopAutomation.ConsumedSignalsCount() > 0)
            {
                InsertIfNeeded(additionalStates, fn.AddStateGroupAutogalroTianableTimer);
                InsertIfNeeded(parameters, fn.StopAutomation.RangeOne);
            }
        }

        private static void GetAvailableParameters_AnalogComparator(
            IFunction function,
            IList<IParameter> availableParameters,
            IList<IAdditionalState> availableAdditionalStates)
        {
            // Four states and three parameters are always offered; only RangeTree depends on the
            // comparator mode.
            var fn = new FnAnalogComparator001(function);
            InsertIfNeeded(availableAdditionalStates, fn.AddStateDelayOff);
            InsertIfNeeded(availableAdditionalStates, fn.AddStateDelayOn);
            InsertIfNeeded(availableAdditionalStates, fn.AddStateControlType);
            InsertIfNeeded(availableAdditionalStates, fn.AddStateAnalogueInputValue);

            InsertIfNeeded(availableParameters, fn.ComparatorMode.DelayOn);
            InsertIfNeeded(availableParameters, fn.ComparatorMode.DelayOff);
            InsertIfNeeded(availableParameters, fn.Reference.RangeOne);

            // RangeTree is added only in the inside-interval or outside-interval modes; RangeOne
            // is offered in every mode.
            if (fn.ComparatorMode.InsideInterval || fn.ComparatorMode.OutsideInterval)
            {
                InsertIfNeeded(availableParameters, fn.Reference.RangeTree);
            }
        }

        /// <summary>
        /// Adds the element only when Contains reports it absent, so what counts as a duplicate is
        /// whatever Contains decides for T in the list passed in. A match leaves the list and the
        /// existing entry's position unchanged, which keeps first-insertion order stable when a
        /// builder offers the same member twice.
        /// </summary>
        private static void InsertIfNeeded<T>(IList<T> list, T element)
        {
            if (!list.Contains(element))
            {
                list.Add(element);
            }
        }
    }
}
