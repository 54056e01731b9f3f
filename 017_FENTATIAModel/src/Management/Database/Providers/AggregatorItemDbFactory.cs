using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Database.InternalItems;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Database.Providers
{
    /// <summary>
    /// Factory to create AggregatorItemDb
    /// </summary>
    public static class AggregatorItemDbFactory
	{
        /// <summary>
        /// Get aggregator item db from element (module or function)
        /// </summary>
        /// <param name="element">The element</param>
        /// <param name="isInRestore">Define if it's for restore or configuration</param>
        /// <returns>An instance of AggregatorItemDb</returns>
        public static AggregatorItemDb GetAggregatorItemDb(AbstractElement element, bool isInRestore = false)
		{
			if (element is Module)
			{
				return GetModuleProviderDb(element as Module, isInRestore);
			}
			else if (element is Function)
			{
                return GetFunctionProvierDb(element as Function, isInRestore);
			}
			return null;
		}

        /// <summary>
        /// Get the aggregator item db from a function
        /// </summary>
        /// <param name="function">Function</param>
        /// <param name="isInRestore">Define if it's for ItemDatabse or Restore</param>
        /// <returns>An instance of AggregatorItemDb</returns>
        private static AggregatorItemDb GetFunctionProvierDb(Function function, bool isInRestore)
		{
			if (function.Visibility == Visibilities.HiddenToTheUser)
			{
				return null;
			}
            AggregatorItemDb itemProviderDb = new AggregatorItemDb { UId = function.UId, Name = function.Name , Kind = AggregatorItemDb.KindOfAggregator.Function};
            // Only State and Diagnostic signals from functions are listed; modules have no such
            // direction filter.
            foreach (ISignal s in function.ProvidedSignals.Keys.SelectMany(key => function.ProvidedSignals[key]).Where(k=>k.Direction == SignalDirections.State || k.Direction == SignalDirections.Diagnostic))
			{
				if (s.Visibility != Visibilities.HiddenToTheUser && !IsExludedSignal(s.CurrentWorkMode))
				{
                    var isUsed = false;
                    if (!isInRestore)
                    {
                        // When restoring, the usage count is never queried and every item is
                        // marked as unused.
                        isUsed = UsedTimesHelper.GetInstance().GetUsedTimesForSignalNoDatabaseManager(s) > 0;
                    }
                    ItemDb itemDb = new ItemDb
                    {
                        UId = s.UId,
                        IsStateFunction = s.Direction == SignalDirections.State,
                        Owner = itemProviderDb,
                        Name = s.Name,
                        IsInEvent = false,
                        IsInHistory = false,
                        HistoryProperty = new HistoryProperty(5, false, false, false),
                        IsUsed = isUsed,
                        IsInRealtime = false,
                        IsCounter = GetCounterProperty(s),
                        IsAnalogue = s.IsAnalogue()
                    };
                    itemProviderDb.AddItemDb(itemDb);
				}
			}
			// An aggregator left with no visible items gives null, which the caller skips, so
			// empty functions and modules never reach the catalogue.
			return itemProviderDb.GetLstItemDb().Count == 0 ? null : itemProviderDb;
		}

        /// <summary>
        /// Get the aggregator item db from a module
        /// </summary>
        /// <param name="module">Module</param>
        /// <param name="isInRestore">Define if it's for ItemDatabase or Restore</param>
        /// <returns>An instance of AggregatorItemDb</returns>
        private static AggregatorItemDb GetModuleProviderDb(Module module, bool isInRestore)
		{
			if (module.Visibility == Visibilities.HiddenToTheUser)
			{
				return null;
			}
			AggregatorItemDb itemProviderDb = new AggregatorItemDb { UId = module.UId, Name = module.Name , Kind = AggregatorItemDb.KindOfAggregator.Module};
            foreach (ISignal s in module.ProvidedSignals.Keys.SelectMany(key => module.ProvidedSignals[key]))
            {
                if (s.Visibility != Visibilities.HiddenToTheUser && !IsExludedSignal(s.CurrentWorkMode))
                {
                    var isUsed = false;
                    if (!isInRestore)
                    {
                        isUsed = UsedTimesHelper.GetInstance().GetUsedTimesForSignalNoDatabaseManager(s) > 0;
                    }
                    ItemDb itemDb = new ItemDb
                    {
                        UId = s.UId,
                        Owner = itemProviderDb,
                        Name = s.Name,
                        IsInEvent = false,
                        IsInHistory = false,
                        IsSetHistoryBySystem = GetHistoryBySystem(s),
                        HistoryProperty = new HistoryProperty(GetDmdBySystem(s), GetIsMinBySystem(s), GetIsMaxBySystem(s), false),
                        IsUsed = isUsed,
                        IsInRealtime = false,
                        IsCounter = GetCounterProperty(s),
                        IsAnalogue = s.IsAnalogue()
                    };
                    itemProviderDb.AddItemDb(itemDb);
                }
            }
            return itemProviderDb.GetLstItemDb().Count == 0 ? null : itemProviderDb;
		}

        /// <summary>
        /// Define if the signal current work mode must be excluded
        /// </summary>
        /// <param name="signalCurrentWorkMode">The current work mode to analyze</param>
        /// <returns>True if the signal's work mode must be exculded</returns>
        private static bool IsExludedSignal(SignalModalities signalCurrentWorkMode)
        {
            var result=false;
            // Signals with these work modes are left out of both function and module catalogues;
            // any work mode not listed here is kept.
            switch (signalCurrentWorkMode)
            {
                case SignalModalities.Out_Real_Digital_Motor:
                case SignalModalities.Out_Real_Digital_Motor_Rotation:
                case SignalModalities.Out_Real_Dimmer:
                case SignalModalities.Status_Fx_Predefined_Analogue_Pos_Rollerblind_CurrentPositions:
                case SignalModalities.Status_Fx_Predefined_Analogue_Pos_Window_CurrentPositions:
                case SignalModalities.Out_Real_Dimmer_0_10:
                case SignalModalities.In_Real_Feedback:
                case SignalModalities.Out_Real_DimmerDali:
                case SignalModalities.Status_Fx_Predefined_Analogue_Delta_value:
                case SignalModalities.Out_Real_Analogue_Temp_Sync:
                case SignalModalities.In_Real_Analogue_TempDat:
                case SignalModalities.Status_Fx_Predefined_Digital_Feedback_Status:
                case SignalModalities.Status_Fx_Predefined_Digital_TwinOutput:
                case SignalModalities.Diagnostic_Fx_Predefined_Analogue_ErrorState:
                case SignalModalities.Diagnostic_Fx_Predefined_Digital_WarningLimit:
                case SignalModalities.Out_Real_Dimmer_Dupline_Dim:
                case SignalModalities.Out_Real_Dimmer_Dupline_DimC1:
                case SignalModalities.Out_Real_Dimmer_Dupline_DimC2:
                case SignalModalities.In_Real_Dimmer_Dupline_St:
                case SignalModalities.Out_Real_Dimmer_Dupline_Off:
                case SignalModalities.Out_Real_Digital_Dupline_Motor_Up:
                case SignalModalities.Out_Real_Digital_Dupline_Motor_Down:
                case SignalModalities.Out_Real_Dimmer_Dupline_DimC3:
                case SignalModalities.Out_Real_Dimmer_Wireless:
                case SignalModalities.In_Real_Digital_Carpark_Counter:
                case SignalModalities.Status_Fx_Predefined_Digital_FastDisplay:
                case SignalModalities.Out_Real_DimmerDaliType8:
                case SignalModalities.Out_Real_DimmerDaliGroup:
                case SignalModalities.Out_Real_DimmerDaliMaster:
                    result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Define if the signal is a counter using measure unit
        /// </summary>
        /// <param name="measureUnit">The measure unit to analyze</param>
        /// <returns>True or false</returns>
        private static bool GetCounterPropertyByMeasureUnit(MeasureUnits measureUnit)
        {
            // Matching is done on the enum name by prefix, so any unit whose name starts with KWH,
            // KVARH, KVAH, COUNTER or HOUR counts, and renaming an enum member changes the result.
            var measureUnitString = measureUnit.ToString().ToUpperInvariant();
            if (measureUnitString.StartsWith("KWH"))
            {
                return true;
            }
            if (measureUnitString.StartsWith("KVARH"))
            {
                return true;
            }
            if (measureUnitString.StartsWith("KVAH"))
            {
                return true;
            }
            if (measureUnitString.StartsWith("COUNTER"))
            {
                return true;
            }
            if (measureUnitString.StartsWith("HOUR"))
            {
                return true;
            }
            // Only this one flow unit counts; other per-hour flow units return false.
            if (measureUnit == MeasureUnits.CubicMeterPerHour)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get counter property for
        /// </summary>
        private static bool GetCounterProperty(ISignal signal)
        {
            if (signal.Provider is IModule)
            {
                if (signal.IsCounter())
                {
                    return true;
                }
                return GetCounterPropertyByMeasureUnit(signal.MeasureUnit);
            }
            if (signal.Provider is IFunction)
            {
                switch (signal.CurrentWorkMode)
                {
                    case SignalModalities.Status_Fx_Predefined_Analogue_MathAnalogue:
                        // A math value whose unit is a number, or that has an energy or counter
                        // unit, is treated as a counter (the unit's value is compared: its name may be an alias's).
                        var isNumber = signal.MeasureUnit == MeasureUnits.Number;
                        return isNumber || GetCounterPropertyByMeasureUnit(signal.MeasureUnit);
                    case SignalModalities.Status_Fx_Predefined_Analogue_Counter:
                        return true;
                    case SignalModalities.Status_Fx_Predefined_Analogue_HourCounter:
                        return true;
                    case SignalModalities.Diagnostic_Fx_Predefined_Analogue_WorkHourCounter:
                        return true;
                    default:
                        return false;
                }
            }
            // A provider that is neither a module nor a function is never a counter.
            return false;
        }

        /// <summary>
        /// Define if history of the signal is set by system
        /// </summary>
        /// <param name="signal">The signal to analyze</param>
        /// <returns>The boolean</returns>
        private static bool GetHistoryBySystem(ISignal signal)
        {
            if (signal.Provider is IModule)
            {
                var currWorkMode = signal.CurrentWorkMode;
                // These LoRa status work modes are never set by the system, even when their LoRa
                // options would allow it.
                if (currWorkMode == SignalModalities.In_Real_Temperature_LoraE5_Status || currWorkMode == SignalModalities.In_Real_Humidity_LoraE5_Status || currWorkMode == SignalModalities.In_Real_Integer_Version_Software_LoraE5_Status || currWorkMode == SignalModalities.In_Real_Integer_Version_Hardware_LoraE5_Status || currWorkMode == SignalModalities.In_Real_Counter_bittime_Status)
                {
                    return false;
                }
                var loraOptions = signal.GetLoRaOptions();
                if (loraOptions == null)
                {
                    return false;
                }

                // Reading .Value throws if any of these flags is null; history counts as
                // system-set when at least one of avg, counter, min or max is on.
                if (!loraOptions.Avg.Value && !loraOptions.Counter.Value && !loraOptions.Min.Value && !loraOptions.Max.Value)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Define if the min of history of the signal is set by system
        /// </summary>
        /// <param name="signal">The signal to analyze</param>
        /// <returns>The boolean</returns>
        private static bool GetIsMinBySystem(ISignal signal)
        {
            if (signal.Provider is IModule)
            {
                var loraOptions = signal.GetLoRaOptions();
                if (loraOptions == null)
                {
                    return false;
                }
                // A null Min flag throws here instead of returning false.
                return loraOptions.Min.Value;
            }
            return false;
        }

        /// <summary>
        /// Define if the max of history of the signal is set by system
        /// </summary>
        /// <param name="signal">The signal to analyze</param>
        /// <returns>The boolean</returns>
        private static bool GetIsMaxBySystem(ISignal signal)
        {
            if (signal.Provider is IModule)
            {
                var loraOptions = signal.GetLoRaOptions();
                if (loraOptions == null)
                {
                    return false;
                }
                return loraOptions.Max.Value;
            }
            return false;
        }

        /// <summary>
        /// Define if the DMD of history of the signal is set by system
        /// </summary>
        /// <param name="signal">The signal to analyze</param>
        /// <returns>The integer</returns>
        private static int GetDmdBySystem(ISignal signal)
        {
            if (signal.Provider is IModule)
            {
                var loraOptions = signal.GetLoRaOptions();
                if (loraOptions == null)
                {
                    return 5;
                }
                // The LoRa time interval becomes the Dmd unchanged, with no range check; a null
                // TimeInterval throws.
                return loraOptions.TimeInterval.Value;
            }
            return 5;
        }
    }
}
