/*
 * Pushes live parameter updates for switch functions into the cached row view models of the
 * functions view. Manage walks each updated parameter id. For a SwitchStatus option, it refreshes
 * the owning switch's main row: the on/off icon and text, the override and automation markers, and
 * an energy-save level taken from the share of off-timer time left. It also refreshes the
 * off-timer label and the state and consumed-signal sub-rows of the switch's first internal
 * signal. Every option's managed assets are also mapped through DictionaryKeyBuilder keys to
 * cached parameter or additional-state rows and written there. Row writes run through the
 * application dispatcher, and rowCache is only read.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Switch
{
    #region

    using System;
    using FENTATIA.UI.Extensions;
    using Keys = FENTATIA.Localization.Keys;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;

    using FENTATIA.Common;
    using FENTATIA.Localization;
    using FENTATIA.Model;
    using FENTATIA.Model.Common;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Interfaces;
    using FENTATIA.Model.Parameters.v2;
    using FENTATIA.Model.PredefinedFunctions;
    using FENTATIA.Model.Parameters.v2.Events;
    using FENTATIA.ObjectModel.OptionModels;
    using FENTATIA.ObjectModel.OptionModels.Functions;
    using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Helpers;
    using FENTATIA.Assets;
    using FENTATIA.Extensions;

    #endregion

    /// <summary>
    /// Live-data handler for switch functions; it writes properties of rows found in rowCache and
    /// adds or removes no entries.
    /// </summary>
    public class LiveData : PredefinedFunctionLiveDataManagement
    {
        #region Public Methods and Operators

        /// <summary>
        /// Expects liveDataBaseEvent to be a LiveDataOptionUpdatedParameters and handles its ids in
        /// order; an id with no cached rows leaves the view unchanged.
        /// </summary>
        public override void Manage(UcFunctionViewModel functionViewModel, ILiveDataOptionBase liveDataBaseEvent, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            foreach (int paramId in (liveDataBaseEvent as LiveDataOptionUpdatedParameters).UpdatedParametersId)
            {
                var option = OptionManager.Instance.Get(paramId);

                // Only a SwitchStatus option refreshes the main row; its owner id locates the
                // switch function in CurrInstallation.
                if (option is SwitchStatus)
                {
                    SwitchStatus switchStatus = option as SwitchStatus;
                    var rawFunction = CurrInstallation[option.Identifier.OwnerId] as IFunction;
                    if (rawFunction != null)
                    {
                        // The icon/state refresh and the off-timer label refresh run in one
                        // dispatched call at Normal priority.
                        Application.Current.Dispatcher.InvokeIfRequired(
                            () =>
                                {
                                    UpdateParameterIconWorkingStatus(switchStatus, rawFunction, rowCache);
                                    UpdateParameterAdditionalStatus(switchStatus, rawFunction, rowCache);
                                }, 
                            DispatcherPriority.Normal);
                    }
                }


                // The asset loop runs for all options, a SwitchStatus included, so a status update
                // can also refresh the status option's own sub-rows.
                foreach (Assets.Asset asset in option.GetManagedAssets())
                {
                    // No row is written for the asset named ParameterId.
                    if (asset.Name == "ParameterId")
                    {
                        continue;
                    }

                    // An asset whose option-and-asset key has no cached row is skipped.
                    var key = DictionaryKeyBuilder.GetKey(option as FunctionOptionBase, asset);
                    if (rowCache.ContainsKey(key))
                    {
                        if (rowCache[key] is SubRowFunctionParameterViewModel)
                        {
                            SubRowFunctionParameterViewModel parameterRow = rowCache[key] as SubRowFunctionParameterViewModel;
                            if (Application.Current != null)
                            {
                                Application.Current.Dispatcher.InvokeIfRequired(
                                    () =>
                                        {
                                            if (parameterRow != null)
                                            {
                                                // TimeEditor rows take the integer as seconds, e.g.
                                                // 45 gives 00:00:45; a non-integer asset leaves them
                                                // unchanged.
                                                if (parameterRow.ParameterEditor == "TimeEditor")
                                                {
                                                    if (asset is AssetInt)
                                                    {
                                                        AssetInt asInt = (asset as AssetInt);
                                                        TimeSpan newTimeSpan = new TimeSpan(0, 0, 0, asInt.CurrentValue, 0);
                                                        // The same value goes into the shown and stored
                                                        // fields before CheckUserChange, so the check runs
                                                        // against a row that matches the live value.
                                                        parameterRow.ParameterCurrentValue = parameterRow.ParameterCurrentValueStored = newTimeSpan;
                                                        parameterRow.CheckUserChange();
                                                    }
                                                }
                                                else
                                                {
                                                    // Other editors get the asset's text form.
                                                    parameterRow.ParameterCurrentValue = parameterRow.ParameterCurrentValueStored = asset.GetValueAsText();
                                                    parameterRow.CheckUserChange();
                                                }
                                            }
                                        }, 
                                    DispatcherPriority.Normal);
                            }
                        }

                        else if (rowCache[key] is SubRowFunctionStateAdditionalViewModel)
                        {
                            SubRowFunctionStateAdditionalViewModel addStateRow = rowCache[key] as SubRowFunctionStateAdditionalViewModel;
                            Application.Current.Dispatcher.InvokeIfRequired(
                                () =>
                                    {
                                        // Assets with unit system name Eu.Sec are formatted
                                        // hh:mm:ss, e.g. 125 gives 00:02:05; a seconds asset that
                                        // is not an AssetInt leaves the row unchanged, and other
                                        // units use the text form.
                                        if (asset.MeasureUnit.SystemName == "Eu.Sec")
                                        {
                                            if (addStateRow != null)
                                            {
                                                AssetInt big9 = asset as AssetInt;
                                                if (big9 != null)
                                                {
                                                    TimeSpan ts = new TimeSpan(0, 0, big9.CurrentValue);
                                                    addStateRow.LiveValue = ts.ToString(@"hh\:mm\:ss");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (addStateRow != null)
                                            {
                                                addStateRow.LiveValue = asset.GetValueAsText();
                                            }
                                        }
                                     }, 
                            DispatcherPriority.Normal);
                        }
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows or hides the off-timer label on the switch's main row; it returns early when the
        /// function is not an FnSwitch or its row is not a cached RowFunctionViewModel.
        /// </summary>
        private static void UpdateParameterAdditionalStatus(SwitchStatus switchStatus, IFunction functionRaw, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            FnSwitch fnSwitch = PredefinedFunctionHelper.GetAsPredefinedFunction(functionRaw) as FnSwitch;
            if (fnSwitch == null)
            {
                return;
            }

            var key = DictionaryKeyBuilder.GetKey(fnSwitch.RawFunction);
            if (!rowCache.ContainsKey(key))
            {
                return;
            }

            RowFunctionViewModel switchRow = rowCache[key] as RowFunctionViewModel;
            if (switchRow == null)
            {
                return;
            }

            // The off timer runs while it has time left.
            if (switchStatus.TimerOff.CurrentValue > 0)
            {                
                // Example: TimerOff at 30 gives the TimerOff text, ': 30' and the localized
                // seconds unit; at 0 or below, the label is collapsed and its last text is kept.
                switchRow.AdditionalLabel1Visibility = Visibility.Visible;
                switchRow.AdditionalLabel1Content = string.Format(
                    "{0}: {1}{2}", 
                    Keys.Function.Switch.Parameters.TimerOff, 
                    switchStatus.TimerOff.CurrentValue, 
                    MeasureUnits.Sec.Localize());       
            }
            else
            {
                switchRow.AdditionalLabel1Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets the main row's icon, state text, override and automation markers and energy-save
        /// level from the status, then copies the state text onto the sub-rows of the first
        /// internal signal; it has the same early returns as UpdateParameterAdditionalStatus.
        /// </summary>
        private static void UpdateParameterIconWorkingStatus(SwitchStatus switchStatus, IFunction functionRaw, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            FnSwitch fnSwitch = PredefinedFunctionHelper.GetAsPredefinedFunction(functionRaw) as FnSwitch;
            if (fnSwitch == null)
            {
                return;
            }

            var key = DictionaryKeyBuilder.GetKey(fnSwitch.RawFunction);
            if (!rowCache.ContainsKey(key))
            {
                return;
            }

            RowFunctionViewModel switchRow = rowCache[key] as RowFunctionViewModel;
            if (switchRow == null)
            {
                return;
            }

            // Any status but 0 is on, as the switch's state labels read it.
            if (switchStatus.Status.CurrentValue != 0)
            {
                // On uses the normal icon and the On text; off uses the Bn icon and the Off text.
                switchRow.FxImagePath = ImageLoaderHelper.GetImageFileInfo(fnSwitch.RawFunction);
                switchRow.PrincipalFunctionState = (string)Keys.Function.Switch.Live.SwitchStatusOn;
            }
            else
            {
                switchRow.FxImagePath = ImageLoaderHelper.GetImageFileInfoBn(fnSwitch.RawFunction);
                switchRow.PrincipalFunctionState = (string)Keys.Function.Switch.Live.SwitchStatusOff;
            }

            // Override markers follow their own boolean status values, independent of the on/off
            // state.
            switchRow.OverrideOnActiveVisibility = switchStatus.OverrideOn.CurrentValue ? Visibility.Visible : Visibility.Collapsed;
            switchRow.OverrideOffActiveVisibility = switchStatus.OverrideOff.CurrentValue ? Visibility.Visible : Visibility.Collapsed;
            // DisableOn and DisableOff always take opposite values, so exactly one of the two is
            // visible.
            switchRow.DisableOnVisibility = switchStatus.DisableAutomation.CurrentValue ? Visibility.Visible : Visibility.Collapsed;
            switchRow.DisableOffVisibility = switchStatus.DisableAutomation.CurrentValue ? Visibility.Collapsed : Visibility.Visible;
            // All energy-save markers are collapsed first, so the chain below leaves exactly one
            // level visible; EnergySaveOff is never made visible here.
            switchRow.EnergySave000Visibility = switchRow.EnergySave020Visibility = switchRow.EnergySave040Visibility = switchRow.EnergySave060Visibility = switchRow.EnergySave080Visibility = switchRow.EnergySave100Visibility = switchRow.EnergySaveOffVisibility = Visibility.Collapsed;
            // The configured off-timer length is the denominator; at 0 or below, percentage stays
            // 0, no division happens and the lowest level is shown.
            int offTimerValue = fnSwitch.TimerOff.Content.Value;
            double percentage = 0;
            if (offTimerValue > 0)
            {
                // Remaining off time as a share of the configured length, e.g. 450 left of 600
                // gives 75.
                percentage = ((double)switchStatus.TimerOff.CurrentValue / offTimerValue) * 100;
            }

            // Bands use strict greater-than: 75 falls in the 060 level, exactly 90 in 080, exactly
            // 20 in 000, and anything above 90, even above 100, in 100.
            if (percentage > 90)
            {
                switchRow.EnergySave100Visibility = Visibility.Visible;
            }
            else if (percentage > 80)
            {
                switchRow.EnergySave080Visibility = Visibility.Visible;
            }
            else if (percentage > 60)
            {
                switchRow.EnergySave060Visibility = Visibility.Visible;
            }
            else if (percentage > 40)
            {
                switchRow.EnergySave040Visibility = Visibility.Visible;
            }
            else if (percentage > 20)
            {
                switchRow.EnergySave020Visibility = Visibility.Visible;
            }
            else
            {
                switchRow.EnergySave000Visibility = Visibility.Visible;
            }

            // Forzo anche la modifica dello stato che Ã± il primo aggregatore di segnali consumati
            ISignal globalPositionSignal = functionRaw.ProvidedSignals[SignalDirections.Internal].FirstOrDefault();
            // Without an internal provided signal, no sub-row is touched.
            if (globalPositionSignal != null)
            {
                 string stringKey = DictionaryKeyBuilder.GetKey(globalPositionSignal);
                 // No state row is updated if the internal signal has no cached
                 // state row.
                 RowFunctionBaseViewModel stateRow;
                 var conS = rowCache.TryGetValue(stringKey, out stateRow) ? stateRow as SubRowFunctionStateViewModel : null;
                 if (conS != null)
                 {
                     // PrincipalFunctionState was set above, so this copies the on/off text just
                     // chosen.
                     conS.LiveValueTooltip = conS.LiveValue = switchRow.PrincipalFunctionState;
                 }

                // Every cached key that contains this signal's consumed-signal key is matched, so
                // all such consumed-signal rows get the same state text; matches of other row
                // types are ignored.
                stringKey = DictionaryKeyBuilder.GetKeyLiveConsumedSignal(globalPositionSignal.UId);
                foreach (var a in rowCache.Where(p => p.Key.Contains(stringKey)).ToList())
                {
                    if (a.Value is SubRowFunctionConsumedSignalViewModel)
                    {
                        SubRowFunctionConsumedSignalViewModel subCs = a.Value as SubRowFunctionConsumedSignalViewModel;
                        if (subCs != null)
                        {
                            subCs.LiveValueTooltip = subCs.LiveValue = switchRow.PrincipalFunctionState;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
