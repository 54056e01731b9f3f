/*
 * Picks the object that applies live-data updates for one kind of function or module, based on the
 * runtime type of the incoming live-data event. The abstract base fixes the shared entry point:
 * Manage receives the function view model, the event and a cache of row view models keyed by
 * strings. It also exposes the current installation singleton to every handler. The factory tests
 * the event against each known event type in a fixed order and returns a new handler for the first
 * match. It returns null when nothing matches, so callers must check the result before calling
 * Manage.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    using System.Collections.Generic;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Management;
    using FENTATIA.Model.Options;
    using FENTATIA.Model.Parameters.v2.Events;
    using FENTATIA.Model.Parameters.v2.Events.LiveDataOption;
    using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
    using FENTATIA.ObjectModel.OptionModels.Functions;
    using FunctionOptons = FENTATIA.ObjectModel.OptionModels.Functions;
    using FENTATIA.UI.Core;
    using FENTATIA.UI.LiveDataControls;
    using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate;
    using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.AstronomicalClock;
    using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Program;
    using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.SmartLight;
    using FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Switch;

    /// <summary>
    /// Provides a management for predefine livedata. This used when a livedata must better managed to a given function
    /// </summary>
    public abstract class PredefinedFunctionLiveDataManagement : IPredefinedFunctionLiveDataManagement
    {
        /// <summary>
        /// Current installation
        /// </summary>
        protected static Installation CurrInstallation => FENTATIA.Model.Installation.Installation.GetInstance();

        /// <summary>
        /// Manages the live data with the logic specific to the underlying event 
        /// </summary>
        /// <param name="functionViewModel"></param>
        /// <param name="liveDataBaseEvent"></param>
        /// <param name="rowCache"></param>
        public abstract void Manage(UcFunctionViewModel functionViewModel, ILiveDataOptionBase liveDataBaseEvent, Dictionary<string, RowFunctionBaseViewModel> rowCache);
    }

    /// <summary>
    /// Allows predefine livedata to be manage
    /// </summary>
    public static class PredefinedFunctionLiveDataManagementFactory
    {
        /// <summary>
        /// Returns the right management
        /// </summary>
        /// <param name="liveDataBaseEvent"></param>
        /// <returns></returns>
        public static IPredefinedFunctionLiveDataManagement GetManagement(ILiveDataOptionBase liveDataBaseEvent)
        {
            // The checks run top to bottom and the first one that matches returns. The is operator
            // is also true for types derived from the tested type, so a general type placed above
            // a more specific one would stop the specific branch from ever being reached.
            if (liveDataBaseEvent is LiveDataOptionUpdatedParametersEventSmartLight)
            {
                // Every call builds a fresh handler, and nothing is cached between events. The
                // name is fully qualified because the SmartLight, AstronomicalClock, Switch and
                // Program namespaces are all imported and each defines a LiveData type, so a bare
                // LiveData would be ambiguous.
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.SmartLight.LiveData();
            }

            // Astronomical clock events get their own handler, separate from the smart light
            // handler above, even though both classes are called LiveData.
            if (liveDataBaseEvent is LiveDataOptionUpdatedParametersEventAstronomicalClock)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.AstronomicalClock.LiveData();
            }

            if (liveDataBaseEvent is LiveDataOptionUpdatedParametersEventSwitch)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Switch.LiveData();
            }
            // This is the last of the four non-legacy event types. From here on, each legacy
            // function event maps to a handler in the Legacy.LegacyLiveData namespace.
            if (liveDataBaseEvent is LiveDataOptionUpdatedParametersEventProgram)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Program.LiveData();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionLight)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.LightOnOff();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionCalendar)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.CalendarFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionComparator)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.ComparatorFunction();
            }
            // The same AnalogMathFunction handler type is also returned further down for
            // LiveDataOptionLegacyFunctionMathAnalogue, so both events are handled by identical
            // logic.
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionAnalogMath)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.AnalogMathFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDigitalTimer)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DigitalTimerFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionSiren)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.SirenFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionAnalogueOutput)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.AnalogueOutputFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionAnaloguePid)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.AnaloguePidFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionCarHeating)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.CarHeatingFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionConstantLight)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.ConstantLightFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionControlOnOff)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.ControlOnOffFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionCounter)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.CounterFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDimmer)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DimmerFunction();
            }
            // DpoFunction is also returned further down for
            // LiveDataOptionLegacyFunctionDpoFunction, so both event types share this handler.
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDpo)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DpoFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDuplineDigitalThermostat)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DuplineDigitalThermostatFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDuplineDimmer)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DuplineDimmerFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDuplineRollerblinds)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DuplineRollerblindsFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDuplineTemperatureRegulation)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DuplineTemperatureRegulationFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDuplineWindow)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DuplineWindowFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionFastDisplay)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.FastDisplayFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionGroupAlarm)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.GroupAlarmFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionGroupLightCommand)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.GroupLightCommandFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionHourCounting)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.HourCountingFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionMultigate)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.MultigateFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionMzc)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.MzcFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionPlayback)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.PlaybackFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionRollerblind)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.RollerblindFunction();
            }
            // The sequence dimmer check comes before the plain sequence check. Both are separate
            // types, and each gets its own handler.
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionSequenceDimmer)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.SequenceDimmerFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionSequence)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.SequenceFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionSmokeWaterAlarm)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.SmokeWaterAlarmFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionTemperatureZone)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.TemperatureZoneFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionTwinOutput)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.TwinOutputFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionTwinOutputGroup)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.TwinOutputGroupFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionZoneAlarm)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.ZoneAlarmFunction();
            }
            // This event type reuses the AnalogMathFunction handler chosen earlier for
            // LiveDataOptionLegacyFunctionAnalogMath. A change to that handler affects both
            // events.
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionMathAnalogue)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.AnalogMathFunction();
            }
            // This reuses the DpoFunction handler from the LiveDataOptionLegacyFunctionDpo branch
            // above.
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDpoFunction)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.DpoFunction();
            }
            // DALI dimmer events are sent to the SmartLightFunction handler, not to DimmerFunction
            // or DuplineDimmerFunction.
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionDimmerDali)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.SmartLightFunction();
            }
            if (liveDataBaseEvent is LiveDataOptionLegacyFunctionSystemFunction)
            {
                return new FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData.SystemFunction();
            }



            // The module check and the generic legacy function check come after every specific
            // type. If a specific event type derives from one of these, moving the generic checks
            // higher would send that event to the generic handler instead.
            if (liveDataBaseEvent is LiveDataOptionLegacyModule)
            {
                // Any legacy module event that reaches this point gets the general module update
                // handler.
                return new LiveDataModuleUpdate();
            }

            // This catches any legacy function event not matched by a dedicated branch above. Such
            // events fall back to a handler that updates signals.
            if (liveDataBaseEvent is LiveDataOptionLegacyFunction)
            {
                return new LiveDataSignalUpdate();
            }





            // This is reached when no branch matches, including when liveDataBaseEvent is null,
            // since is returns false for null. The caller receives no handler and must skip the
            // update or handle it another way.
            return null;

        }
    }
}
