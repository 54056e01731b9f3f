/*
 * Shared base for builders that turn a predefined function into a row of the functions view, plus
 * the static helpers they call. Derived builders implement GetRowFunctionViewModel and
 * UpdateRowFunctionViewModel, and use UpdateCoreRowFunctionViewModel to copy the fields every row
 * has. That helper creates the row's command panel once through GetCommandViewModel, which picks a
 * panel by part number, and on later calls it only refreshes that panel. GetRowFunctionStates and
 * GetRowFunctionStateAdditional build state sub-rows, and GetRowFunctionConsumedSignals asks the
 * consumed-signals linker which signals a function reads, then resolves them in the installation
 * singleton. Every helper is static, so the only state they share is that singleton.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnalogMathFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AstronomicalClockFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CalendarFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CarHeatingFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.PlaybackFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ProgramFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SmokeWaterAlarmFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SwitchFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnalogueOutputFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.AnaloguePidFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ComparatorFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ConstantLightFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ControlOnOffFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.CounterFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DigitalTimerFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DimmerFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DpoFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDigitalThermostatFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineDimmerFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineRollerblindsFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineTemperatureRegulationFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DuplineWindowFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.FastDisplayFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.GroupAlarmFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.GroupLightCommandFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.HourCountingFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LegacyFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.LightFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.MultigateFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.MzcFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.RollerblindWindowFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceDimmerFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SequenceFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SirenFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SmartLightFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TemperatureZoneFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.TwinOutputDigitalAnalogueGroupFunction;
using FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ZoneAlarmFunction;
using FENTATIA.Extensions;
using FENTATIA.Common;
using System.Windows;
namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    //* Esta es la clase abstracta a llamar dentro de los otros builders para generar las rows. 

    public abstract class PredefinedFunctionRowBuilder : IPredefinedFunctionRowBuilder
    {
        /// <summary>
        /// Editor type names kept as plain strings for rows and views to compare against. The value
        /// is what counts: the boolean entry's value is BooleanEditor, while its constant name
        /// follows the SpinEdit pattern.
        /// </summary>
        public const string EditorTypeNoEditor = "NoEditor";
        public const string EditorTypeSpinEditIntEditor = "SpinEditIntEditor";
        public const string EditorTypeSpinEditDoubleEditor = "SpinEditDoubleEditor";
        public const string EditorTypeSpinEditIntForRollerEditor = "SpinEditIntForRollerEditor";
        public const string EditorTypeSpinEditBooleanEditor = "BooleanEditor";
        public const string EditorTypeTimeEditor = "TimeEditor";
        
        //* OVERRIDES
        public abstract RowFunctionViewModel GetRowFunctionViewModel(FnBase fxBase);
        /// <summary>
        /// Refreshes a row that already exists instead of building a new one. An implementation
        /// that calls UpdateCoreRowFunctionViewModel keeps the row's current CommandFx and only
        /// recomputes its panel visibility.
        /// </summary>
        public abstract void UpdateRowFunctionViewModel(RowFunctionViewModel rowFunctionVm, UcFunctionViewModel functionsVm);

        /// <summary>
        /// Picks the command panel view model from the function's part number with an exact,
        /// case-sensitive match and hands it the function's UId. Several part numbers share one
        /// panel type; for example, the three timer part numbers all give
        /// UcDigitalTimerCommandViewModel. Any part number not listed gets
        /// UcLegacyCommandViewModel, and so does null, because a string switch sends null to
        /// default.
        /// </summary>
        protected static CommandViewModel GetCommandViewModel(IFunction fx)   //* Busco un método propio de cada función, si no encuentro uno legacy base.
        {
            switch (fx.PartNumber)
            {
                // These first four part numbers are the same ones that
                // PredefinedFunctionRowBuilderFactory gives dedicated builders and that
                // GetIfFunctionHasCommands treats as always having commands, so adding one means
                // keeping all three lists in step.
                case "FN__SmartLight":
                    return new UcSmartLightCommandViewModel(fx.UId);
                case "FN__AstronomicalClock":
                    return new UcAstronomicalClockCommandViewModel(fx.UId);
                case "FN__Switch":
                    return new UcSwitchCommandViewModel(fx.UId);
                case "FN__Program":
                    return new UcProgramCommandViewModel(fx.UId);
                //* On/Off Outputs
                case "FN__LGT002":
                    return new UcLightCommandViewModel(fx.UId);
                case "FN__LGT004":
                    return new UcDimmerCommandViewModel(fx.UId);
                case "FN__LGT005":
                    return new UcConstantLightCommandViewModel(fx.UId);
                case "FN__Multigate001":
                    return new UcMultigateCommandViewModel(fx.UId);
                case "FN__Sequence001":
                    return new UcSequenceCommandViewModel(fx.UId);
                case "FN_LightGroupCommand001":
                    return new UcGroupLightCommandCommandViewModel(fx.UId);
                //* Timers
                case "FN__LGT014":
                    return new UcDuplineDimmerCommandViewModel(fx.UId);
                case "FN__Timer001":
                    return new UcDigitalTimerCommandViewModel(fx.UId);
                case "FN__Timer002":
                    return new UcDigitalTimerCommandViewModel(fx.UId);
                case "FN__Timer003":
                    return new UcDigitalTimerCommandViewModel(fx.UId);
                case "FN__SCHEDULER002":
                    return new UcCalendarCommandViewModel(fx.UId);
                //* Analog
                case "FN__AnalogComparator001":
                    return new UcComparatorCommandViewModel(fx.UId);
                case "FN__MathAnalogue001":
                    return new UcAnalogMathCommandViewModel(fx.UId);
                case "FN__SIREN001":
                    return new UcSirenCommandViewModel(fx.UId);
                case "FN__AnalogueOutput001":
                    return new UcAnalogueOutputCommandViewModel(fx.UId);
                case "FN__AnaloguePid001":
                    return new UcAnaloguePidCommandViewModel(fx.UId);
                case "FN__CarHeating001":
                    return new UcCarHeatingCommandViewModel(fx.UId);

                //* Thermal
                case "FN__TempSysCool001":     //? Función PlugIn
                    return new UcControlOnOffCommandViewModel(fx.UId);
                case "FN__TempSysHeat002":     //? Función PlugIn
                    return new UcControlOnOffCommandViewModel(fx.UId);

                //* Control Others
                case "FN__Counter001":
                    return new UcCounterCommandViewModel(fx.UId);
                case "FN__Dpo001":
                    return new UcDpoCommandViewModel(fx.UId);
                case "FN__DigitalThermostat010":
                    return new UcDuplineDigitalThermostatCommandViewModel(fx.UId);
                case "FN__Rollerblind010":
                    return new UcDuplineRollerblindsCommandViewModel(fx.UId);
                case "FN__TemperatureRegulation010":
                    return new UcDuplineTemperatureRegulationCommandViewModel(fx.UId);
                case "FN__WindowControl010":
                    return new UcDuplineWindowCommandViewModel(fx.UId);
                case "FN__FastDisplay001":
                    return new UcFastDisplayCommandViewModel(fx.UId);
                case "FN__IntruderSec002":
                    return new UcZoneAlarmCommandViewModel(fx.UId);
                case "FN__IntruderMain001":
                    return new UcGroupAlarmCommandViewModel(fx.UId);
                case "FN__HourCounting001":
                    return new UcHourCountingCommandViewModel(fx.UId);
                case "FN__Mzc001":
                    return new UcMzcCommandViewModel(fx.UId);
                case "FN__Playback001":
                    return new UcPlaybackCommandViewModel(fx.UId);
                // The two rollerblind part numbers and the window control part number all share
                // UcRollerblindWindowCommandViewModel, and the twin output and twin output group
                // cases below pair up the same way.
                case "FN__Rollerblind001":
                    return new UcRollerblindWindowCommandViewModel(fx.UId);
                case "FN__Rollerblind002":
                    return new UcRollerblindWindowCommandViewModel(fx.UId);
                case "FN__WindowControl001":
                    return new UcRollerblindWindowCommandViewModel(fx.UId);
                case "FN__DimmerSequence001":
                    return new UcSequenceDimmerCommandViewModel(fx.UId);
                case "FN__SmokeAlarm001":
                    return new UcSmokeWaterAlarmCommandViewModel(fx.UId);
                case "FN__WaterAlarm001":
                    return new UcSmokeWaterAlarmCommandViewModel(fx.UId);
                case "FN__TempZone001":
                    return new UcTemperatureZoneCommandViewModel(fx.UId);
                case "FN__TwinAnalogueOutput001":
                    return new UcTwinOutputDigitalAnalogueCommandViewModel(fx.UId);
                case "FN__TwinDigitalOutput001":
                    return new UcTwinOutputDigitalAnalogueCommandViewModel(fx.UId);
                case "FN__TwinAnalogueOutputGroup001":
                    return new UcTwinOutputDigitalAnalogueGroupCommandViewModel(fx.UId);
                case "FN__TwinDigitalOutputGroup001":
                    return new UcTwinOutputDigitalAnalogueGroupCommandViewModel(fx.UId);
                //* WITHOUT AVAILABLE COMMANDS
                case "FN__SystemFunction001":
                    // The system function gets its own SystemViewModel instead of falling through
                    // to the legacy panel. The full namespace is written out because that
                    // namespace has no using directive at the top.
                    return new FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.SystemFunction.SystemViewModel(fx.UId);
                default:
                    // Fallback for every other part number, so this method never returns null.
                    return new UcLegacyCommandViewModel(fx.UId);
            }
        }
        /// <summary>
        /// Copies the fields every row shares from function.RawFunction onto the row, whether the
        /// row is new or being refreshed. RawFunction and its CurrentLocation are dereferenced with
        /// no null check, so both must be set. CommandFx is handled after the plain fields, and the
        /// image path is written last and only when live data is off.
        /// </summary>
        protected static void UpdateCoreRowFunctionViewModel(RowFunctionViewModel rowToAdd, FnBase function)
        {
            rowToAdd.FxId = function.RawFunction.UId;
            rowToAdd.FxName = function.RawFunction.Name;
            rowToAdd.FxLocationName = function.RawFunction.CurrentLocation.Name;
            rowToAdd.Ordinal = function.RawFunction.Ordinal;
            rowToAdd.FxImageTooltip = function.RawFunction.Family.Localize();
            rowToAdd.FxPartNumber = function.RawFunction.PartNumber;
            // Only SmartLight rows show the edit-parameter button; every other part number
            // collapses it.
            rowToAdd.IsButtonEditParameterVisible = function.RawFunction.PartNumber == "FN__SmartLight" ? Visibility.Visible : Visibility.Collapsed;
            // Computed through GetIfFunctionHasCommands, so the four dedicated part numbers are
            // flagged even when their live command list is empty.
            rowToAdd.FxHasCommand = GetIfFunctionHasCommands(function.RawFunction);
            rowToAdd.IsInContext = function.RawFunction.IsInContext;
            rowToAdd.LocationId = function.RawFunction.CurrentLocation.UId;
            rowToAdd.LocationImagePath = function.RawFunction.CurrentLocation.GetImageFileInfo();
            rowToAdd.LocationName = function.RawFunction.CurrentLocation.Name;
            if (rowToAdd.CommandFx == null) //* Como se genera de cero al recrearse la función, inicialmente es null.
            {
                // The panel type is fixed here by the part number at creation time. Later calls
                // take the else branch and never replace it, so a row keeps its first panel type.
                rowToAdd.CommandFx = GetCommandViewModel(function.RawFunction);
            }
            else
            {
                //* Se recalcula para no volver a crear todo el panel. De otra forma las imágenes vuelven a cargar. 
                rowToAdd.CommandFx.UpdateCommandPannelVisibility();
            }
            //* If Live Data is not enabled parameter images are not updated thus if image come to not be standar, aditional/custom properties are not updated.
            if (!CurrInstallation.IsLiveDataEnabled)
            {
                // When live data is enabled this line is skipped, so on a refreshed row
                // FxImagePath keeps its previous value.
                rowToAdd.FxImagePath = function.RawFunction.GetImageFileInfo();
            }
        }
        //* Soporta las funciones built-in, si son de ultima generación usamos los métodos centralizados y si son legacy/plugins toman true con el O.
        private static bool GetIfFunctionHasCommands(IFunction rawFunction)
        {
            if (rawFunction.PartNumber == "FN__SmartLight" || rawFunction.PartNumber == "FN__AstronomicalClock" || rawFunction.PartNumber == "FN__Switch" || rawFunction.PartNumber == "FN__Program")
            {
                return true;
            }
            else
            {
                return rawFunction.AvailableLiveCommands.Any();
            }
        }
        /// <summary>
        /// Builds one additional state sub-row from an option and its asset. Unlike
        /// GetRowFunctionStates, it fills the live value at once with text from
        /// FunctionsAssetFormatter, builds the key from the option and asset together, and never
        /// marks the row as a function state.
        /// </summary>
        protected static SubRowFunctionStateAdditionalViewModel GetRowFunctionStateAdditional(FunctionOptionBase option, Asset asset, string name, string unit)
        {
            string dictionaryKey = DictionaryKeyBuilder.GetKey(option, asset);
            return new SubRowFunctionStateAdditionalViewModel
            {
                DictionaryKey = dictionaryKey,
                SignalId = option.ParameterId.Value,
                Name = name,
                LiveValue = FunctionsAssetFormatter.GetFormatter(option, asset).ToFromattedText(),
                MeasureUnit = unit,
                IsSignalVisible = true,
                IsFunctionState = false
            };
        }

        /// <summary>
        /// Builds one state sub-row per signal; the live value stays empty until live data fills it.
        /// A diagnosable signal gives a function state row its diagnostic family. With onlyAlarm, only
        /// the signals that report an error state get a row.
        /// </summary>
        protected static IEnumerable<T> GetRowFunctionStates<T>(IEnumerable<ISignal> signals, bool isFunctionState = true, bool isAdditional = false, bool onlyAlarm = false) where T : SubRowFunctionStateBaseViewModel, new()
        {
            // The method is an iterator, so no rows exist until the caller enumerates the result,
            // and each new enumeration builds a fresh set of T instances. A caller that needs
            // stable objects has to materialize the result once, for example with ToList.
            foreach (ISignal signal in signals)
            {
                // With onlyAlarm false every signal gets a row. With onlyAlarm true a signal is
                // skipped unless it implements IDiagnosable and its family is Error_State, so a
                // plain non-diagnosable signal never appears in an alarm list.
                if (onlyAlarm && !(signal is IDiagnosable alarm && alarm.DiagnosticFamily == DiagnosticFamily.Error_State))
                {
                    continue;
                }

                // isAdditional goes into the key as well as deciding SystemName below, so the same
                // signal built as a normal row and as an additional row reaches
                // DictionaryKeyBuilder with different flags.
                var state = new T
                {
                    DictionaryKey = DictionaryKeyBuilder.GetKey(signal, isAdditional),
                    SignalId = signal.UId,
                    Name = signal.Name,
                    MeasureUnit = signal.GenericMeasureUnit,
                    LiveValue = string.Empty,
                    IsSignalVisible = true,
                    IsFunctionState = isFunctionState
                };
                // SystemName is copied only for non-additional diagnosable signals; for the rest
                // it keeps whatever T starts with.
                if (!isAdditional && signal is IDiagnosable diagnosable)
                {
                    state.SystemName = diagnosable.DiagnosticFamily;
                }
                yield return state;
            }
        }

        //* Loaded once, functions update without SCP so consumed signals don't need any Sin feedback, only selected values of selectors
        protected static IEnumerable<SubRowFunctionConsumedSignalViewModel> GetRowFunctionConsumedSignals(FnBase fnBase)
        {
            // Results are gathered in a HashSet that is returned as the sequence itself, so the
            // order in which rows come out is not tied to the order of Consumed.
            HashSet<SubRowFunctionConsumedSignalViewModel> consumedSignalsViewModel = new HashSet<SubRowFunctionConsumedSignalViewModel>();

            // The linker answers a request token built for this function. The as cast yields null
            // when the response is null or of another type, and then the method returns an empty
            // set.
            var consumedSignalTokenResponse = ConsumedSignalsLinkerManager.Instance.ProcessToken(TokenFactory.GetConsumedSignalsByFunctionTokenRequest(fnBase.RawFunction)) as ConsumedSignalsByFunctionTokenResponse;
            if (consumedSignalTokenResponse != null)
            {
                // The installation singleton serves as a lookup from signal id to model object.
                var currSnsData = FENTATIA.Model.Installation.Installation.GetInstance();

                foreach (ConsumedSignalObject consumed in consumedSignalTokenResponse.Consumed)
                {
                    // A consumed entry whose SignalId does not resolve to an ISignal is skipped
                    // and gets no row.
                    if (currSnsData[consumed.SignalId] is ISignal signal)
                    {
                        SubRowFunctionConsumedSignalViewModel consumedSignal = new SubRowFunctionConsumedSignalViewModel();

                        //* Chosen over data to make them unique of the Row in edition (to avoid ObservableCKey has already been added)
                        consumedSignal.DictionaryKey = DictionaryKeyBuilder.GetKey(consumed, fnBase.RawFunction);

                        consumedSignal.ConsumedSignalUid = signal.UId;
                        // signal.Provider is dereferenced here and in the branches below, so a
                        // resolved signal must have a provider.
                        consumedSignal.ConsumedSignalProviderUid = signal.Provider.UId;
                        consumedSignal.Name = signal.Name;
                        consumedSignal.FunctionItemName = consumed.FunctionItemName;
                        // The chained assignment sets LiveValue and then LiveValueTooltip to the
                        // same empty string, so the row starts with no value shown.
                        consumedSignal.LiveValueTooltip = consumedSignal.LiveValue = string.Empty;
                        consumedSignal.IsFunctionState = false;
                        consumedSignal.IsInContext = signal.IsInContext;

                        //* Depending on the signals provider
                        if (signal.Provider is IModule)
                        {
                            // For a module provider, the address shown depends on the network
                            // family. SmartDupline splits by direction: an Out signal shows the
                            // module's FormattedSin and is flagged as having one, while any other
                            // direction shows the module address, a colon and the Dupline channel
                            // text. LonWorks and Bacnet always show FormattedSin. For any other
                            // family only ConsumedSignalProviderIsModule is set, and HasSin and
                            // SinAddress keep the new object's defaults of false and null.
                            consumedSignal.ConsumedSignalProviderIsModule = true;
                            //* adress is required in module-function settings even if is a signal from the same module. 
                            if ((signal.Provider as IModule).NetFamily == NetworkFamilies.SmartDupline)
                            {
                                //* Depending on the signal's direction
                                if (signal.Direction == SignalDirections.Out)
                                {
                                    //* Source es para escuchar (verde), destino es para setear. 
                                    consumedSignal.ConsumedSignalProviderHasSin = true;
                                    consumedSignal.SinAddress = (signal.Provider as IModule).FormattedSin;
                                }
                                else
                                {
                                    //* Se reemplaza la dirección del equipo por la del modulo que posee la señal para poder identificar el origen. 
                                    consumedSignal.ConsumedSignalProviderHasSin = false;
                                    consumedSignal.SinAddress = (signal.Provider as IModule).AddressAsLocalizedText() + " : " + signal.GetSimpleDuplineChAsText();
                                }
                            }
                            else if ((signal.Provider as IModule).NetFamily == NetworkFamilies.LonWorks || (signal.Provider as IModule).NetFamily == NetworkFamilies.Bacnet)
                            {
                                consumedSignal.ConsumedSignalProviderHasSin = true;
                                consumedSignal.SinAddress = (signal.Provider as IModule).FormattedSin;
                            }
                        }
                        else if (signal.Provider is FENTATIA.Model.Interfaces.IFunction)
                        {
                            //* True signal provider is not a module (FN)
                            consumedSignal.ConsumedSignalProviderIsModule = false;
                            // A function provider has no SIN, so the address column shows the
                            // provider function's localized family instead. A provider that is
                            // neither a module nor a function falls through both branches and
                            // keeps the defaults.
                            consumedSignal.ConsumedSignalProviderHasSin = false;
                            //* Replace address by the function type localized text
                            consumedSignal.SinAddress = (signal.Provider as FENTATIA.Model.Interfaces.IFunction).Family.Localize();
                        }

                        // Tooltip and image come from the signal itself, whatever its provider.
                        consumedSignal.ImageToolTip = signal.AvailableModes.SelectedValue.Localize();
                        consumedSignal.ImagePath = signal.GetImageFileInfo();

                        // A signal with no measure unit leaves MeasureUnit null instead of getting
                        // a symbol.
                        if (signal.MeasureUnit != MeasureUnits.NA)
                        {
                            consumedSignal.MeasureUnit = signal.MeasureUnit.LocalizeSymbol();
                        }

                        consumedSignalsViewModel.Add(consumedSignal);
                    }
                }
            }
            // Returns an empty set, not null, when the linker gives no usable response.
            return consumedSignalsViewModel;
        }
        /// <summary>
        /// Fetches the installation singleton on each read; GetRowFunctionConsumedSignals calls
        /// GetInstance directly instead of using this property.
        /// </summary>
        protected static FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }
    }
}
