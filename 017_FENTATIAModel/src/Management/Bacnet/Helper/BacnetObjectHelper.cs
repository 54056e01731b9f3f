/*
 * Builds one flat list of BacnetObject descriptions from six sources: the installation's modules
 * and their provided signals, the installation's functions, the parameter manager's function
 * states, additional function states and parameters, and the option manager's function options
 * with their managed assets. Each source method fills a ConcurrentQueue inside Parallel.ForEach
 * and returns an already finished task. GetBacnetObjectsAsync merges those lists, and
 * GetBacnetObjects blocks until the merge is done. Each object first gets a range and unit derived
 * from its element's measure unit. Two helpers then override range, unit, multiplier or default
 * value for specific part numbers and parameters. Item order in the result is not fixed, because
 * of the parallel loops.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FENTATIA.Model.Core.Modules.Dct;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Options;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;

namespace FENTATIA.Model.Management.Bacnet.Helper
{
	/// <summary>
	/// Helper class for BacnetObjects.
	/// Creates BacnetObjects from model-based objects.
	/// </summary>
	public static class BacnetObjectHelper
	{
		/// <summary>
		/// Resolved through GetInstance on every access rather than cached, so each read uses
		/// whatever instance the singleton returns at that moment.
		/// </summary>
		private static Installation.Installation CurrentInstallation
		{
			get { return Installation.Installation.GetInstance(); }
		}

		private static ParameterManager CurrentParameterManager
		{
			get { return ParameterManager.GetInstance(); }
		}
		/// <summary>
		/// Source of the options used by AvailableParametersV2, read through the Instance property
		/// on each access.
		/// </summary>
		private static OptionManager CurrentParameterManager2 => OptionManager.Instance;

		/// <summary>
		/// Gets a list of BacnetObjects from all types of objects in the system:
		/// ModulesAndSignals, Functions, AvailableFunctionStates, AvailableAdditionalFunctionStates, AvailableParameters, AvailableParametersV2.
		/// </summary>
		/// <returns> a list of BacnetObjects.</returns>
		public static IList<BacnetObject> GetBacnetObjects()
		{
			// Blocks the calling thread until all six sources are merged. An exception thrown by
			// any source surfaces here wrapped in an AggregateException.
			Task<IList<BacnetObject>> boTask = GetBacnetObjectsAsync();
			boTask.Wait();
			return boTask.Result;
		}

		private static async Task<IList<BacnetObject>> GetBacnetObjectsAsync()
		{
			List<BacnetObject> tmpBacnetObjects = new List<BacnetObject>();

			// Each method runs its whole parallel loop before returning Task.FromResult, so the
			// six sources are collected one after another while the list is built. Each source is
			// parallel only internally.
			List<Task<IList<BacnetObject>>> tasks = new List<Task<IList<BacnetObject>>>
			{
				ModulesAndSignals(),
				Functions(),
				AvailableFunctionStates(),
				AvailableAdditionalFunctionStates(),
				AvailableParameters(),
				AvailableParametersV2()
			};

			// Tasks are taken out in completion order. Result is read only after WhenAny has
			// handed back the finished task, so reading it does not wait.
			while (tasks.Any())
			{
				Task<IList<BacnetObject>> finished = await Task.WhenAny(tasks);
				tasks.Remove(finished);

				tmpBacnetObjects.AddRange(finished.Result);
			}

			return tmpBacnetObjects;
		}

		///<summary>
		/// Gets BacnetObjects from all modules and its signals.
		///</summary>
		///<returns>BacnetObjects from all modules and its signals.</returns>
		private static Task<IList<BacnetObject>> ModulesAndSignals()
		{
			// The lambda below runs on several threads at once. List<T> does not support
			// concurrent Add, so results are collected in a ConcurrentQueue and copied to a list
			// at the end.
			var tmpBacnetObjects = new ConcurrentQueue<BacnetObject>();

			Parallel.ForEach(CurrentInstallation.AllModules, mod =>
			{
				// Null entries in AllModules are skipped rather than producing an object.
				if (mod == null)
				{
					return;
				}

				// ProvidedSignals is walked as key/value pairs, and every signal in every value
				// collection is flattened into the result.
				foreach (var signals in mod.ProvidedSignals)
				{
					foreach (ISignal sig in signals.Value)
					{
						// For Modbus RTU and TCP/IP providers, the flag changes which minimum and
						// maximum the conversion helper picks for the same measure unit.
						var isDctSignal = IsDctSignal(sig);

						// IsAvailable is true only for Visible signals. Name joins the provider
						// name and the signal name with the separator.
						var tmpBacnetObject = new BacnetObject
						{
							UId = sig.UId.ToString(),
							IsAvailable = sig.Visibility == Model.Common.Visibilities.Visible,
							MinValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(sig.MeasureUnit, isDctSignal),
							MaxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(sig.MeasureUnit, isDctSignal),
							Name = sig.Provider.Name + PartialObjectName.Separator + sig.Name,
							MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(sig.MeasureUnit)
						};
						tmpBacnetObjects.Enqueue(tmpBacnetObject);
					}
				}
			});
			return Task.FromResult((IList<BacnetObject>) tmpBacnetObjects.ToList());
		}

		/// <summary>
		/// Returns true only when the provider is ModuleModbusRtu or ModuleModbusTcpIp. A null
		/// signal or provider yields false through the null-conditional access.
		/// </summary>
		private static bool IsDctSignal(ISignal signal)
		{
			if (signal?.Provider is ModuleModbusRtu || signal?.Provider is ModuleModbusTcpIp)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets BacnetObjects from all functions.
		/// </summary>
		/// <returns>BacnetObjects from all functions.</returns>
		private static Task<IList<BacnetObject>> Functions()
		{
			var tmpBacnetObjects = new ConcurrentQueue<BacnetObject>();

			// Unlike modules, entries are not checked for null here.
			Parallel.ForEach(CurrentInstallation.AllFunctions, function =>
			{
				var tmpBacnetObject = new BacnetObject
				{
					UId = function.UId.ToString(),
					IsAvailable = (function.Visibility == Model.Common.Visibilities.Visible),
					Name = function.Name
				};
				// Called after the defaults are set, so it can replace unit, multiplier and range
				// for specific function part numbers.
				UpdateMeasureUnitByFunctionState(tmpBacnetObject, function);

				tmpBacnetObjects.Enqueue(tmpBacnetObject);
			});
			return Task.FromResult((IList<BacnetObject>) tmpBacnetObjects.ToList());
		}

		/// <summary>
		/// Gets BacnetObjects from all available function states.
		/// </summary>
		/// <returns>BacnetObjects from all available function states.</returns>
		private static Task<IList<BacnetObject>> AvailableFunctionStates()
		{
			var tmpBacnetObjects = new ConcurrentQueue<BacnetObject>();

			// Every function state is reported as available, whatever its visibility.
			Parallel.ForEach(CurrentParameterManager.AvailableFunctionStates, availableFunctionState =>
			{
				var tmpBacnetObject = new BacnetObject
				{
					UId = availableFunctionState.UId.ToString(),
					IsAvailable = true,
					MinValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(availableFunctionState.MeasureUnit, isDctSignal: false),
					MaxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(availableFunctionState.MeasureUnit, isDctSignal: false),
					Name = availableFunctionState.Name,
					MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(availableFunctionState.MeasureUnit)
				};
				// For a state, the override is chosen by the part number of the state's Provider,
				// not by the state itself.
				UpdateMeasureUnitByFunctionState(tmpBacnetObject, availableFunctionState);
				tmpBacnetObjects.Enqueue(tmpBacnetObject);
			});
			return Task.FromResult((IList<BacnetObject>) tmpBacnetObjects.ToList());
		}

		/// <summary>
		/// Gets BacnetObjects from all available additional function states.
		/// </summary>
		/// <returns>BacnetObjects from all available additional function states.</returns>
		private static Task<IList<BacnetObject>> AvailableAdditionalFunctionStates()
		{
			var tmpBacnetObjects = new ConcurrentQueue<BacnetObject>();

			// No override helper is applied here, so range and unit come only from the measure
			// unit.
			Parallel.ForEach(CurrentParameterManager.AvailableAdditionalFunctionStates, availableAdditionalFunctionState =>
			{
				var tmpBacnetObject = new BacnetObject
				{
					UId = availableAdditionalFunctionState.UId.ToString(),
					IsAvailable = true,
					MinValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(availableAdditionalFunctionState.MeasureUnit, isDctSignal: false),
					MaxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(availableAdditionalFunctionState.MeasureUnit, isDctSignal: false),
					Name = availableAdditionalFunctionState.Provider.Name + PartialObjectName.Separator + availableAdditionalFunctionState.Name,
					MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(availableAdditionalFunctionState.MeasureUnit)
				};
				tmpBacnetObjects.Enqueue(tmpBacnetObject);
			});
			return Task.FromResult((IList<BacnetObject>) tmpBacnetObjects.ToList());
		}

		/// <summary>
		/// Gets BacnetObjects from all available parameters.
		/// </summary>
		/// <returns>BacnetObjects from all available parameters.</returns>
		private static Task<IList<BacnetObject>> AvailableParameters()
		{
			var tmpBacnetObjects = new ConcurrentQueue<BacnetObject>();

			// Name and initial range follow the same pattern as additional function states.
			Parallel.ForEach(CurrentParameterManager.AvailableParameters, availableParameter =>
			{
				var tmpBacnetObject = new BacnetObject
				{
					UId = availableParameter.UId.ToString(),
					IsAvailable = true,
					MinValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(availableParameter.MeasureUnit, isDctSignal: false),
					MaxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(availableParameter.MeasureUnit, isDctSignal: false),
					Name = availableParameter.Provider.Name + PartialObjectName.Separator + availableParameter.Name,
					MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(availableParameter.MeasureUnit)
				};

				// Replaces the unit-derived range with the parameter's own range and sets
				// DefaultValue from its current value.
				UpdateMeasureUnitByParameter(tmpBacnetObject, availableParameter);
				tmpBacnetObjects.Enqueue(tmpBacnetObject);
			});
			return Task.FromResult((IList<BacnetObject>) tmpBacnetObjects.ToList());
		}

		/// <summary>
		/// Resolves a provider: for an ISignalState it is the state's Provider, and for an
		/// IFunction it is the function itself. Any other element, or a null provider, leaves the
		/// object untouched. The branch is then chosen by an exact, case-sensitive comparison of
		/// PartNumber.
		/// </summary>
		private static void UpdateMeasureUnitByFunctionState(BacnetObject bacnetObject, IElement element)
		{
			ISignalProvider tmpSignalProvider = null;
			if (element is ISignalState)
			{
				tmpSignalProvider = (element as ISignalState)?.Provider;
			}
			else if (element is IFunction)
			{
				tmpSignalProvider = element as IFunction;
			}

			if (tmpSignalProvider == null)
			{
				return;
			}

			if (tmpSignalProvider.PartNumber.Equals("FN__Counter001"))
			{
				// The override applies only when the Value live command exists, is a
				// LiveCommandCounter, and its involved parameter is an OptionRangeValued<double>.
				// Otherwise the defaults stay.
				if (tmpSignalProvider.AvailableLiveCommands.ContainsKey(Commands.Value))
				{
					LiveCommandCounter lcCounter = (tmpSignalProvider.AvailableLiveCommands[Commands.Value] as LiveCommandCounter);
					if (lcCounter?.InvolvedParameter is OptionRangeValued<double>)
					{
						OptionRangeValued<double> dParameter = lcCounter.InvolvedParameter as OptionRangeValued<double>;
						bacnetObject.MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(dParameter.MeasureUnit);
						bacnetObject.MeasureUnitMultiplier = BacnetMeasureUnitHelper.GetMultiplierByMeasureUnit(dParameter.MeasureUnit);
						bacnetObject.MinValue = dParameter.MinValue;
						bacnetObject.MaxValue = dParameter.MaxValue;
					}
				}
			}
			else if (tmpSignalProvider.PartNumber.Equals("FN__LGT004") || tmpSignalProvider.PartNumber.Equals("FN__LGT005"))
			{
				// Only the range is fixed here. Unit and multiplier keep the values set by the
				// caller.
				bacnetObject.MinValue = 0;
				bacnetObject.MaxValue = 60001;
			}
			else if (tmpSignalProvider.PartNumber.Equals("FN__HourCounting001"))
			{
				// A matching part number alone is not enough: the provider must also be an
				// FnHourCounting001. Unit, multiplier and range are then taken from its
				// WorkHourLimit.
				if (tmpSignalProvider is FnHourCounting001 provider)
				{
					bacnetObject.MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(provider.Property.WorkHourLimit.MeasureUnit);
					bacnetObject.MeasureUnitMultiplier = BacnetMeasureUnitHelper.GetMultiplierByMeasureUnit(provider.Property.WorkHourLimit.MeasureUnit);
					bacnetObject.MinValue = provider.Property.WorkHourLimit.MinValue;
					bacnetObject.MaxValue = provider.Property.WorkHourLimit.MaxValue;
				}
			}
		}

		/// <summary>
		/// Only int and double range-valued parameters are changed, and the int check comes first.
		/// Any other parameter keeps the range derived from its measure unit and gets no
		/// DefaultValue.
		/// </summary>
		private static void UpdateMeasureUnitByParameter(BacnetObject tmpBacnetObject, IParameter availableParameter)
		{
			if (availableParameter is IParameterRangeValued<int>)
			{
				var parameter = availableParameter as IParameterRangeValued<int>;
				// This refresh timeout keeps its range unscaled. The early return skips the
				// seconds branch below, which would otherwise multiply it by 60.
				if (availableParameter.ParameterSystemName == "refresh_timeout" && availableParameter.MeasureUnit == FENTATIA.Common.MeasureUnits.Seconds)
				{
					tmpBacnetObject.MinValue = parameter.MinValue;
					tmpBacnetObject.MaxValue = parameter.MaxValue;
					tmpBacnetObject.DefaultValue = parameter.CurrentValue;
					return;
				}

				// Same exemption from the ×60 scaling as above, for the smartlight refresh
				// timeout.
				if (availableParameter.ParameterSystemName == "smartlight_refresh_timeout" && availableParameter.MeasureUnit == FENTATIA.Common.MeasureUnits.Seconds)
				{
					tmpBacnetObject.MinValue = parameter.MinValue;
					tmpBacnetObject.MaxValue = parameter.MaxValue;
					tmpBacnetObject.DefaultValue = parameter.CurrentValue;
					return;
				}

				if (availableParameter.MeasureUnit == FENTATIA.Common.MeasureUnits.Seconds)
				{
					// Integer parameters in seconds, other than the two refresh timeouts, have
					// their range multiplied by 60, e.g. a range of 1..30 becomes 60..1800, and
					// DefaultValue is the CurrentValue scaled the same way.
					tmpBacnetObject.MinValue = parameter.MinValue * 60;
					tmpBacnetObject.MaxValue = parameter.MaxValue * 60;
					tmpBacnetObject.DefaultValue = parameter.CurrentValue * 60;
				}
				else
				{
					// Integer parameters in any other unit are copied without scaling.
					tmpBacnetObject.MinValue = parameter.MinValue;
					tmpBacnetObject.MaxValue = parameter.MaxValue;
					tmpBacnetObject.DefaultValue = parameter.CurrentValue;
				}
			}
			else if (availableParameter is IParameterRangeValued<double>)
			{
				// Double parameters are never scaled, even when their unit is seconds.
				var parameter = availableParameter as IParameterRangeValued<double>;
				tmpBacnetObject.MinValue = parameter.MinValue;
				tmpBacnetObject.MaxValue = parameter.MaxValue;
				tmpBacnetObject.DefaultValue = parameter.CurrentValue;
			}
		}

		/// <summary>
		/// Produces one object per managed asset of each function option, using a parallel loop
		/// over options and a nested parallel loop over assets, all writing to the same queue.
		/// </summary>
		private static Task<IList<BacnetObject>> AvailableParametersV2()
		{
			var tmpBacnetObjects = new ConcurrentQueue<BacnetObject>();

			Parallel.ForEach(CurrentParameterManager2.Options, av2 =>
			{
				// Options that are not FunctionOptionBase produce no objects.
				if (av2 is not FunctionOptionBase p2)
				{
					return;
				}

				Parallel.ForEach(p2.GetManagedAssets(), p2Asset =>
				{
					// The suffix is a dot followed by the localized key, or nothing when the key
					// is null. For example, function "F", system name "s" and a key that localizes
					// to "L" give the name "F" + separator + "s.L".
					var localizedSuffix = p2Asset.LocalizationKey == null ? "" : "." + p2Asset.LocalizationKey.Localize();
					var systemName = av2.Identifier.SystemName;
					// SingleOrDefault throws when more than one function shares the owner id. When
					// no function matches, functionName stays empty and Name begins with the
					// separator.
					var ownerFunction = CurrentInstallation.AllFunctions.SingleOrDefault(f => f.UId == av2.Identifier.OwnerId);
					var functionName = string.Empty;
					if (ownerFunction != null)
					{
						functionName = ownerFunction.Name;
					}

					// UId joins the parameter id value, the option's system name and the asset
					// name with the separator, so each asset of one option gets its own UId.
					var tmpBacnetObject = new BacnetObject
					{
						UId = $"{p2.ParameterId.Value}{PartialObjectName.Separator}{av2.Identifier.SystemName}{PartialObjectName.Separator}{p2Asset.Name}",
						IsAvailable = true,
						Name = $"{functionName}{PartialObjectName.Separator}{systemName}{localizedSuffix}"
					};

					// Only int and double assets carry a range and unit. Any other asset gets
					// UNITS_NO_UNITS and leaves MinValue and MaxValue unset.
					if (p2Asset is Assets.AssetInt pAInt)
					{
						tmpBacnetObject.MinValue = pAInt.Min;
						tmpBacnetObject.MaxValue = pAInt.Max;
						tmpBacnetObject.MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(pAInt.MeasureUnit);
					}
					else if (p2Asset is Assets.AssetDouble pADbl)
					{
						tmpBacnetObject.MinValue = pADbl.Min;
						tmpBacnetObject.MaxValue = pADbl.Max;
						tmpBacnetObject.MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(pADbl.MeasureUnit);
					}
					else
					{
						tmpBacnetObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
					}

					tmpBacnetObjects.Enqueue(tmpBacnetObject);
				});
			});

			// The queue is copied to a list only after both parallel loops have returned, so no
			// asset is added after the copy.
			return Task.FromResult((IList<BacnetObject>) tmpBacnetObjects.ToList());
		}
	}
}
