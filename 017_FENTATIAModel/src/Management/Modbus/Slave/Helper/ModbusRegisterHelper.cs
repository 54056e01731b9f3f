/*
 * Builds flat lists of ModbusRegisterInfo entries that describe what the installation can expose
 * over Modbus. GetModbusRegisters reads the current installation and parameter manager, which are
 * resolved lazily from their singletons unless a test instance was set first. It emits one entry
 * per signal, function, function state, additional function state, parameter and function option.
 * GetModbusRegistersFromConversion instead reads a dictionary of older function records and
 * produces fixed-address entries for counter functions only. Both methods return a new list on
 * each call.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations;
using System.Collections.Generic;
using FENTATIA.Model.Parameters.v2;

namespace FENTATIA.Model.Management.Modbus.Slave.Helper
{
    public static class ModbusRegisterHelper
    {
        private static IInstallation _installation;
        private static FENTATIA.Model.Interfaces.IParameterManager _parameterManager;

        /// <summary>
        /// Overrides the installation used by every later call. CurrentInstallation falls back to
        /// Installation.GetInstance only while the field is null, so setting this before first use
        /// keeps that singleton from being fetched here.
        /// </summary>
        internal static void SetTestingInstance(IInstallation newInstance)
        {
            _installation = newInstance;
        }

        /// <summary>
        /// Resolved once and then cached in the static field, so later calls keep using the same
        /// instance.
        /// </summary>
        private static IInstallation CurrentInstallation
        {
            get
            {
                if (_installation == null)
                {
                    _installation = Installation.Installation.GetInstance();
                }

                return _installation;
            }
        }

        /// <summary>
        /// Overload for the parameter manager; CurrentParameterManager applies the same lazy
        /// fallback rule.
        /// </summary>
        internal static void SetTestingInstance(FENTATIA.Model.Interfaces.IParameterManager newInstance)
        {
            _parameterManager = newInstance;
        }
        private static FENTATIA.Model.Interfaces.IParameterManager CurrentParameterManager
        {
            get
            {
                if (_parameterManager == null)
                {
                    _parameterManager = Parameters.ParameterManager.GetInstance();
                }

                return _parameterManager;
            }
        }


        /// <summary>
        /// Entries are appended in a fixed order: module signals, functions, function states,
        /// additional function states, parameters, then function options. No UId deduplication is
        /// done, so an id that appears in two sources yields two entries.
        /// </summary>
        public static IList<ModbusRegisterInfo> GetModbusRegisters()
        {
            var modbusRegistersInfo = new List<ModbusRegisterInfo>();

            foreach (var module in CurrentInstallation.AllModules.AsNotNull())
            {
                // Null items in each source are skipped without notice, here and in every loop
                // below.
                if (module == null)
                {
                    continue;
                }

                // The keys of ProvidedSignals are ignored; every signal in every value list
                // becomes one entry.
                var signals = module.ProvidedSignals.AsNotNull();
                foreach (var kvp in signals)
                {
                    foreach (var signal in kvp.Value.AsNotNull())
                    {
                        if (signal == null)
                        {
                            continue;
                        }

                        // IsAvailable mirrors Visibility, so non-visible signals are still listed
                        // but marked unavailable. MeasureUnit holds the localized text, while
                        // Multiplier comes from the conversion helper for the same unit.
                        var modbusRegisterInfo = new ModbusRegisterInfo
                        {
                            UId = signal.UId,
                            IsAvailable = signal.Visibility == Visibilities.Visible,
                            Name = signal.Name,
                            MeasureUnit = signal.MeasureUnit.Localize(),
                            Multiplier =
                                MeasureUnitConversionHelper.GetMultiplierForCurrentMeasureUnit(
                                    signal.MeasureUnit)
                        };

                        modbusRegistersInfo.Add(modbusRegisterInfo);
                    }
                }

            }

            foreach (var function in CurrentInstallation.AllFunctions.AsNotNull())
            {
                if (function == null)
                {
                    continue;
                }

                // Functions carry only UId, availability and name; MeasureUnit and Multiplier keep
                // ModbusRegisterInfo's own defaults.
                var modbusRegisterInfo = new ModbusRegisterInfo
                {
                    UId = function.UId,
                    IsAvailable = function.Visibility == Visibilities.Visible,
                    Name = function.Name
                };

                modbusRegistersInfo.Add(modbusRegisterInfo);
            }

            foreach (var faultState in CurrentParameterManager.AvailableFunctionStates.AsNotNull())
            {
                if (faultState == null)
                {
                    continue;
                }

                // IsAvailable is fixed to true for function states, additional function states and
                // parameters, unlike signals and functions.
                var modbusRegisterInfo = new ModbusRegisterInfo
                {
                    UId = faultState.UId,
                    IsAvailable = true,
                    Name = faultState.Name,
                    MeasureUnit = faultState.MeasureUnit.Localize(),
                    Multiplier =
                        MeasureUnitConversionHelper.GetMultiplierForCurrentMeasureUnit(
                            faultState.MeasureUnit)
                };

                modbusRegistersInfo.Add(modbusRegisterInfo);
            }

            foreach (var additionalFunctionState in CurrentParameterManager.AvailableAdditionalFunctionStates.AsNotNull())
            {
                if (additionalFunctionState == null)
                {
                    continue;
                }

                var modbusRegisterInfo = new ModbusRegisterInfo
                {
                    UId = additionalFunctionState.UId,
                    IsAvailable = true,
                    Name = additionalFunctionState.Name,
                    MeasureUnit = additionalFunctionState.MeasureUnit.Localize(),
                    Multiplier =
                        MeasureUnitConversionHelper.GetMultiplierForCurrentMeasureUnit(
                            additionalFunctionState.MeasureUnit)
                };

                modbusRegistersInfo.Add(modbusRegisterInfo);
            }

            // Option readings and writings
            foreach (var parameter in CurrentParameterManager.AvailableParameters.AsNotNull())
            {
                if (parameter == null)
                {
                    continue;
                }

                var modbusRegisterInfo = new ModbusRegisterInfo
                {
                    UId = parameter.UId,
                    IsAvailable = true,
                    Name = parameter.Name,
                    MeasureUnit = parameter.MeasureUnit.Localize(),
                    Multiplier =
                        MeasureUnitConversionHelper.GetMultiplierForCurrentMeasureUnit(parameter.MeasureUnit)
                };

                modbusRegistersInfo.Add(modbusRegisterInfo);
            }

            // options from new model (ExternalAccessOptions)
            foreach (var o in OptionManager.Instance.Options)
            {
                // Only options that are FunctionOptionBase instances are used; the as-cast yields
                // null for other option types, and those are skipped.
                var functionOption = o as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptionBase;
                if (functionOption == null)
                {
                    continue;
                }
                // Option entries use ParameterId as UId, a fixed Multiplier of "1" and an empty
                // MeasureUnit. The name is the localized LocalizationKey, or empty when the key is
                // null.
                var modbusRegisterInfo = new ModbusRegisterInfo
                {
                    UId = functionOption.ParameterId.Value,
                    IsAvailable = true,
                    Name = functionOption.LocalizationKey != null ? functionOption.LocalizationKey.Localize() : "",
                    MeasureUnit = "",
                    Multiplier = "1"
                };

                modbusRegistersInfo.Add(modbusRegisterInfo);
            }
            return modbusRegistersInfo;
        }

        /// <summary>
        /// Retrieve all the informations to build the <see cref="ModbusRegisterInfo"/> collections from a <see cref="Dictionary{int, OldModbusMapReloadTemplateFunction}"/>.
        /// </summary>
        /// <param name="oldFunctionsDic"></param>
        /// <returns></returns>
        public static IList<ModbusRegisterInfo> GetModbusRegistersFromConversion(Dictionary<int, OldModbusMapReloadTemplateFunction> oldFunctionsDic)
        {
            // Each qualifying entry adds exactly three items with the fixed
            // AssignedRegisterAddress values 0, 6 and 8, not derived from the key or from
            // IdModbus. With two qualifying counters the list holds six items, and each of the
            // addresses 0, 6 and 8 appears twice.
            var modbusRegistersInfo = new List<ModbusRegisterInfo>();

            // Counter
            foreach (var oldFunctionItem in oldFunctionsDic.AsNotNull())
            {
                // Entries with any other FxPartNumber are skipped before the installation is
                // queried.
                if (oldFunctionItem.Value.FxPartNumber != "FN__Counter001")
                {
                    continue;
                }

                // The dictionary key is used as a UId into the current installation; keys that
                // resolve to no element or to a non-function are skipped.
                if (!(CurrentInstallation[oldFunctionItem.Key] is IFunction f))
                {
                    continue;
                }

                // A null result means the function cannot be viewed as FnCounter001, and the entry
                // is skipped.
                var fnCounter = f.GetAsPredefinedTypedFunction<FnCounter001>();

                if (fnCounter == null)
                {
                    continue;
                }

                // An IdModbus of 0 or null skips the entry: a counter record with IdModbus 12
                // passes, while one with 0 adds nothing.
                if ((oldFunctionItem.Value.IdModbus == 0) || (oldFunctionItem.Value.IdModbus == null))
                {
                    continue;
                }

                // Only UId and AssignedRegisterAddress are set. The three UIds come from the
                // counter's signal status, its feedback status and the feedback threshold option.
                var modbusRegisterInfo = new ModbusRegisterInfo
                {
                    UId = fnCounter.SignalStatus.UId,
                    AssignedRegisterAddress = 0
                };
                var modbusRegisterInfo1 = new ModbusRegisterInfo
                {
                    UId = fnCounter.FeedbackStatus.UId,
                    AssignedRegisterAddress = 6
                };
                var modbusRegisterInfo2 = new ModbusRegisterInfo
                {
                    UId = fnCounter.OptionsCounter.FeedbackThreshold.UId,
                    AssignedRegisterAddress = 8
                };

                modbusRegistersInfo.Add(modbusRegisterInfo);
                modbusRegistersInfo.Add(modbusRegisterInfo1);
                modbusRegistersInfo.Add(modbusRegisterInfo2);
            }

            return modbusRegistersInfo;
        }
    }
}
