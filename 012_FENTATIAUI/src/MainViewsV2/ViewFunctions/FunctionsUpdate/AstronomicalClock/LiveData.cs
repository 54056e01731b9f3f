/*
 * Pushes live astronomical clock updates from the option model into the cached view-model rows of
 * a function view. Manage walks each updated parameter id and fetches its option. A clock status
 * option also sends its flag word to UpdateParameterIconWorkingStatus. Then, for each asset the
 * option manages, Manage finds the matching cached row by key and writes the asset's formatted
 * text. Rows are found only through DictionaryKeyBuilder keys, so a key that is not cached means
 * no row is refreshed, and all view-model writes are queued on the application dispatcher at
 * Normal priority.
 */
using System;
using FENTATIA.UI.Extensions;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.Model.PredefinedFunctions;
using System.Windows;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using System.Linq;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.AstronomicalClock
{
    public class LiveData : PredefinedFunctionLiveDataManagement
    {
        /// <summary>
        /// Expects the base event to be a LiveDataOptionUpdatedParameters listing the ids of
        /// changed parameters; rowCache maps builder keys to the rows built for functionViewModel.
        /// </summary>
        public override void Manage(UcFunctionViewModel functionViewModel, ILiveDataOptionBase liveDataBaseEvent, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            LiveDataOptionUpdatedParameters liveDataEvent = liveDataBaseEvent as LiveDataOptionUpdatedParameters;
            foreach (int parameterId in liveDataEvent.UpdatedParametersId)
            {
                OptionBase op = OptionManager.Instance.Get(parameterId);
                // A status option triggers the icon refresh, and its assets still go through the
                // loop below like those of any other option.
                if (op is AstronomicalClockStatus)
                {
                    AstronomicalClockStatus workingStatus = op as AstronomicalClockStatus; 
                    
                    // The owner id indexes the current installation; an entry that is not an
                    // IFunction leaves the icons unchanged.
                    IFunction functionRaw = CurrInstallation[op.Identifier.OwnerId] as IFunction;
                    if (functionRaw != null)
                    {
                        // The icon work writes view-model properties, so it is handed to the
                        // application dispatcher.
                        Application.Current.Dispatcher.InvokeIfRequired(() =>
                        {
                            this.UpdateParameterIconWorkingStatus(workingStatus.Flags, functionViewModel, functionRaw, rowCache);
                        }, DispatcherPriority.Normal);
                    }
                }

                foreach (Asset asset in op.GetManagedAssets())
                {
                    if (asset.Name == "ParameterId")
                        continue;
                    // The lambdas below capture fxParam and the asset of their own foreach
                    // iteration, so a deferred dispatcher call still formats the right asset.
                    FunctionOptionBase fxParam = op as FunctionOptionBase;
                    string key = DictionaryKeyBuilder.GetKey(fxParam, asset);
                    if (rowCache.ContainsKey(key))
                    {
                        if (rowCache[key] is SubRowFunctionParameterViewModel)
                        {
                            SubRowFunctionParameterViewModel parameterRow = (SubRowFunctionParameterViewModel)rowCache[key];
                            // Application.Current is checked because the dispatcher is reached
                            // through it.
                            if (Application.Current != null && parameterRow != null)
                            {
                                Application.Current.Dispatcher.InvokeIfRequired(() =>
                                {
                                    // The displayed and stored values get the same formatted text
                                    // first, and only then does CheckUserChange run, so it sees
                                    // them already in step.
                                    parameterRow.ParameterCurrentValue = parameterRow.ParameterCurrentValueStored = FunctionsAssetFormatter.GetFormatter(fxParam, asset).ToFromattedText();
                                    parameterRow.CheckUserChange();
                                }, DispatcherPriority.Normal);
                            }
                        }
                        else if (rowCache[key] is SubRowFunctionStateAdditionalViewModel)
                        {
                            SubRowFunctionStateAdditionalViewModel addStateRow = rowCache[key] as SubRowFunctionStateAdditionalViewModel;
                            if (Application.Current != null && addStateRow != null)
                            {
                                Application.Current.Dispatcher.InvokeIfRequired(() =>
                                {
                                    // Additional state rows receive only LiveValue, with no stored
                                    // value and no change check.
                                    addStateRow.LiveValue = FunctionsAssetFormatter.GetFormatter(fxParam, asset).ToFromattedText();
                                }, DispatcherPriority.Normal);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the status flag word (CurrentValue read as AstronomicalClockEnum.FlagEnum) into
        /// the icons and state text of the function's main row. It then copies that text to the row
        /// of the function's first input signal and to each cached row of that signal's consumers.
        /// </summary>
        private void UpdateParameterIconWorkingStatus(AssetInt workingStatus, UcFunctionViewModel functionViewModel, IFunction functionRaw, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            // Returns with no change when the raw function does not convert to an astronomical
            // clock, or when its main row is not cached.
            Model.PredefinedFunctions.FnAstronomicalClock functionOptimized = PredefinedFunctionHelper.GetAsPredefinedFunction(functionRaw) as Model.PredefinedFunctions.FnAstronomicalClock;
            if (functionOptimized == null)
                return;

            string statusRowKey = DictionaryKeyBuilder.GetKey(functionOptimized.RawFunction);
            if (rowCache.ContainsKey(statusRowKey))
            {
                RowFunctionViewModel row = rowCache[statusRowKey] as RowFunctionViewModel;
                if (row == null)
                    return;
                var flags = (AstronomicalClockEnum.FlagEnum)workingStatus.CurrentValue;

                // Error takes precedence over the day/night bit: both luxmeter icons are hidden,
                // the error icon is shown and the night text is set, so Error plus DayNight shows
                // the error icon only.
                if (flags.HasFlag(AstronomicalClockEnum.FlagEnum.Error))
                {
                    row.LuxmeterNightVisibility = Visibility.Collapsed;
                    row.LuxmeterDayVisibility = Visibility.Collapsed;
                    row.AstronomicalClockIconStatusErrorVisibility = Visibility.Visible;
                    row.PrincipalFunctionState = Localization.Keys.Function.AstronomicalClock.Live.StatusNight;
                }
                else
                {
                    row.AstronomicalClockIconStatusErrorVisibility = Visibility.Collapsed;
                    // With Error clear, a set DayNight bit means night and a clear one day; for
                    // example, flags with only DayNight set show the night luxmeter icon and the
                    // night text.
                    if (flags.HasFlag(AstronomicalClockEnum.FlagEnum.DayNight))
                    {
                        row.LuxmeterNightVisibility = Visibility.Visible;
                        row.LuxmeterDayVisibility = Visibility.Collapsed;
                        row.PrincipalFunctionState = Localization.Keys.Function.AstronomicalClock.Live.StatusNight;
                    }
                    else
                    {
                        row.LuxmeterNightVisibility = Visibility.Collapsed;
                        row.LuxmeterDayVisibility = Visibility.Visible;
                        row.PrincipalFunctionState = Localization.Keys.Function.AstronomicalClock.Live.StatusDay;
                    }
                }

                // The Disable, NightForced and DayForced bits each drive one icon, independent of
                // the day/night result and of each other, so both forced icons can show at once.
                if (flags.HasFlag(AstronomicalClockEnum.FlagEnum.Disable))
                {
                    row.DisableOnVisibility = Visibility.Visible;
                }
                else
                {
                    row.DisableOnVisibility = Visibility.Collapsed;
                }

                if (flags.HasFlag(AstronomicalClockEnum.FlagEnum.NightForced))
                {
                    row.OverrideOnActiveVisibility = Visibility.Visible;
                }
                else
                {
                    row.OverrideOnActiveVisibility = Visibility.Collapsed;
                }

                if (flags.HasFlag(AstronomicalClockEnum.FlagEnum.DayForced))
                {
                    row.OverrideOffActiveVisibility = Visibility.Visible;
                }
                else
                {
                    row.OverrideOffActiveVisibility = Visibility.Collapsed;
                }

                // Only the first input signal is used; without one, the status text goes no
                // further than the main row.
                ISignal newState = functionRaw.ProvidedSignals[SignalDirections.Input].FirstOrDefault();
                if (newState != null)
                {
                    string stateRow = DictionaryKeyBuilder.GetKey(newState);
                    // A signal with no cached row is skipped, as with the ContainsKey checks used
                    // elsewhere.
                    SubRowFunctionStateViewModel subRowNewState = rowCache.ContainsKey(stateRow) ? rowCache[stateRow] as SubRowFunctionStateViewModel : null;
                    if (subRowNewState != null)
                        subRowNewState.LiveValueTooltip = subRowNewState.LiveValue = row.PrincipalFunctionState;

                    string stateRowKey = DictionaryKeyBuilder.GetKeyLiveConsumedSignal(newState.UId);
                    // Keys are matched by substring, so every cached key containing this signal's
                    // consumed-signal key is updated; ToList snapshots the matches before the
                    // loop.
                    foreach (var rowElement in rowCache.Where(p => p.Key.Contains(stateRowKey)).ToList())
                    {
                        if (rowElement.Value is SubRowFunctionConsumedSignalViewModel)
                        {
                            SubRowFunctionConsumedSignalViewModel subRowConsumedSignal = rowElement.Value as SubRowFunctionConsumedSignalViewModel;
                            if (subRowConsumedSignal != null)
                            {
                                subRowConsumedSignal.LiveValueTooltip = subRowConsumedSignal.LiveValue = row.PrincipalFunctionState;
                            }
                        }
                    }
                }
            }
        }
    }
}
