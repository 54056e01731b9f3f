/*
 * Applies live-data updates to the cached rows of the function view. For each updated parameter
 * id, Manage fetches the option from OptionManager. If it is a SmartLightStatus of a function in
 * the installation, the two icon updaters rewrite the main row's indicators and the texts of its
 * correlated and provided signal rows. Every option then has its managed assets matched by key
 * against rowCache, and parameter or additional-state rows take the new value. All row writes are
 * queued on the application dispatcher at Normal priority.
 */
using System;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using System.Windows.Threading;
using MeasureUnitConversionHelper = FENTATIA.Model.Helpers.MeasureUnitConversionHelper;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SmartLightStatus;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.SmartLight
{
    /// <summary>
    /// Overrides Manage to join the predefined-function live-data flow; the rest is private helpers
    /// that write only to rows already in rowCache and never add rows.
    /// </summary>
    public class LiveData : PredefinedFunctionLiveDataManagement
    {
        /// <summary>
        /// liveDataBaseEvent must be a LiveDataOptionUpdatedParameters, because the as-cast gives
        /// null for any other type and the loop then fails on it. rowCache maps keys built by
        /// DictionaryKeyBuilder to row view models, and keys that are not found are ignored
        /// throughout.
        /// </summary>
        public override void Manage(UcFunctionViewModel functionViewModel,
                                    ILiveDataOptionBase liveDataBaseEvent,
                                    Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            foreach (int updatedParameterId in (liveDataBaseEvent as LiveDataOptionUpdatedParameters).UpdatedParametersId)
            {
                OptionBase optionState = OptionManager.Instance.Get(updatedParameterId);
                // Only SmartLightStatus options drive the icon and signal-row refresh; other
                // option types go straight to the asset loop below.
                if (optionState is SmartLightStatus smartLightStatus)
                {
                    // OwnerId picks the owning item from the installation. If that item is not an
                    // IFunction the icon refresh is skipped, but the asset loop still runs.
                    if ((CurrInstallation[optionState.Identifier.OwnerId] as IFunction) is IFunction functionRaw && functionRaw != null)
                    {
                        // Both updaters run in one dispatched call and read the automation and
                        // working status assets as they are when the call executes.
                        Application.Current.Dispatcher.InvokeIfRequired(() =>
                        {
                            UpdateParameterIconAutomation(smartLightStatus.AutomationStatus, functionViewModel, functionRaw, rowCache);
                            UpdateParameterIconWorkingStatus(smartLightStatus.WorkingStatus, functionViewModel, functionRaw, rowCache);
                        }
                        , DispatcherPriority.Normal);

                    }
                }

                // Runs for every option, including a SmartLightStatus already handled above, so
                // its assets can also reach parameter or additional-state rows.
                foreach (Asset updatedState in optionState.GetManagedAssets())
                {
                    // The asset named ParameterId is never matched to a row.
                    if (updatedState.Name == "ParameterId")
                        continue;

                    // The key comes from the option and the asset; the as-cast passes null when
                    // the option is not a FunctionOptionBase.
                    string configStateKey = DictionaryKeyBuilder.GetKey(optionState as FunctionOptionBase, updatedState);

                    // Assets that have no cached row are ignored.
                    if (rowCache.ContainsKey(configStateKey))
                    {
                        //Parameter
                        if ((rowCache[configStateKey] is SubRowFunctionParameterViewModel))
                        {
                            // Rows are matched by runtime type, and a key whose row is neither a
                            // parameter row nor an additional-state row is left alone.
                            SubRowFunctionParameterViewModel parameterRow = rowCache[configStateKey] as SubRowFunctionParameterViewModel;

                            // The parameter write is skipped when no WPF Application exists.
                            if (System.Windows.Application.Current != null)
                                Application.Current.Dispatcher.InvokeIfRequired(() =>
                                {
                                    if (parameterRow != null)
                                        if (parameterRow.ParameterEditor == "TimeEditor")
                                        {
                                            if (updatedState is AssetInt)
                                            {
                                                AssetInt intTime = updatedState as AssetInt;
                                                // The integer is read as seconds: 90 gives 00:01:30,
                                                // and 3700 gives 01:01:40.
                                                TimeSpan ts = new TimeSpan(0, 0, 0, intTime.CurrentValue);
                                                // The shown value and the stored value both take the
                                                // device value before CheckUserChange runs, so that
                                                // check sees the two equal.
                                                parameterRow.ParameterCurrentValue = parameterRow.ParameterCurrentValueStored = ts;
                                                parameterRow.CheckUserChange();
                                            }
                                        }
                                        else
                                        {
                                            // Other editors take the asset's text form, in the
                                            // same store-then-check order as the time editor.
                                            parameterRow.ParameterCurrentValue = parameterRow.ParameterCurrentValueStored = updatedState.GetValueAsText(null);

                                            parameterRow.CheckUserChange();
                                        }
                                }
                                , DispatcherPriority.Normal);
                        }
                        else if ((rowCache[configStateKey] is SubRowFunctionStateAdditionalViewModel))
                        {
                            // Additional-state rows only show the live text; they have no stored
                            // value and no change check.
                            SubRowFunctionStateAdditionalViewModel addStateRow = rowCache[configStateKey] as SubRowFunctionStateAdditionalViewModel;

                            Application.Current.Dispatcher.InvokeIfRequired(() =>
                            {
                                if (addStateRow != null)
                                {
                                    addStateRow.LiveValue = updatedState.GetValueAsText(null);
                                }
                            }
                            , DispatcherPriority.Normal);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the main function row from the working status flags. PowerLine chooses between
        /// the lit and the off state, some indicators are set whatever PowerLine is, and the
        /// correlated and provided signal rows are filled in last. Returns early when the function
        /// is not an FnSmartLight or its main row is missing or of another type.
        /// </summary>
        private static void UpdateParameterIconWorkingStatus(AssetEnum<SmartLightStatus.WorkingStatusEnum> workingStatus,
                                               UcFunctionViewModel _functionViewModel,
                                               IFunction functionRaw,
                                               Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {

            // The as-cast to FnSmartLight gives null for any other predefined function kind, which
            // ends the update.
            FnSmartLight FnPredef = PredefinedFunctionHelper.GetAsPredefinedFunction(functionRaw) as FnSmartLight;

            if (FnPredef == null)
                return;


            // The main row's key is built from the raw function alone, while signal row keys are
            // built from each signal.
            string key = DictionaryKeyBuilder.GetKey(FnPredef.RawFunction);
            if (rowCache.ContainsKey(key))
            {
                RowFunctionViewModel row = rowCache[key] as RowFunctionViewModel;
                if (row == null)
                {
                    return;
                }
                // With PowerLine set, the row takes the image from GetImageFileInfo and its state
                // text and mode indicators follow the flags below. Without it, the else branch
                // shows the Off text and hides those indicators.
                if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.PowerLine))
                {
                    row.FxImagePath = ImageLoaderHelper.GetImageFileInfo(FnPredef.RawFunction, false);
                    // ConstantMode chooses which set value forms the state text: ConstantSet with
                    // the Lux symbol, otherwise DimmerSet with the Percentage symbol. For example,
                    // DimmerSet 75 in dimmer mode gives the localized On label, then 75, then the
                    // Percentage symbol.
                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.ConstantMode))
                    {
                        row.PrincipalFunctionState = $"{ UILabels.On.Localize()} {FnPredef.Status.ConstantSet.Value} {(string)FENTATIA.Localization.Keys.MeasureUnit.Symbol.Lux}";
                    }
                    else
                    {
                        row.PrincipalFunctionState = $"{ UILabels.On.Localize()} {FnPredef.Status.DimmerSet.Value} {(string)FENTATIA.Localization.Keys.MeasureUnit.Symbol.Percentage}";
                    }
                    // In constant mode the dimmer indicator is hidden and SafeModeConstant sets
                    // the safe-constant indicator. Otherwise the dimmer indicator is shown and
                    // both constant indicators are hidden.
                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.ConstantMode))
                    {
                        row.SmartLighWorkDimmerVisibility = Visibility.Collapsed;
                        if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.SafeModeConstant))
                        {
                            row.SmartLighWorkSafeConstantVisibility = System.Windows.Visibility.Visible;
                            row.SmartLighWorkConstantVisibility = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            row.SmartLighWorkSafeConstantVisibility = System.Windows.Visibility.Collapsed;
                            row.SmartLighWorkConstantVisibility = System.Windows.Visibility.Visible;
                        }
                        row.SmartLighWorkConstantVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        row.SmartLighWorkDimmerVisibility = System.Windows.Visibility.Visible;
                        row.SmartLighWorkConstantVisibility = System.Windows.Visibility.Collapsed;
                        row.SmartLighWorkSafeConstantVisibility = System.Windows.Visibility.Collapsed;
                    }

                    // The Tc indicators appear only when SmartLightInfo.IsTc is true; ManualTc
                    // then shows the manual indicator instead of the auto one.
                    if (FnPredef.SmartLightInfo.IsTc.Value)
                    {
                        if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.ManualTc))
                        {
                            row.SmartLighWorkTcAutoVisibility = System.Windows.Visibility.Collapsed;
                            row.SmartLighWorkTcManualVisibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            row.SmartLighWorkTcAutoVisibility = System.Windows.Visibility.Visible;
                            row.SmartLighWorkTcManualVisibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        row.SmartLighWorkTcAutoVisibility = System.Windows.Visibility.Collapsed;
                        row.SmartLighWorkTcManualVisibility = System.Windows.Visibility.Collapsed;
                    }

                    // Calibration, sequence A, sequence B, virtual off and near presence each map
                    // one flag to one indicator.
                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.CalibrationMode))
                    {
                        row.SmartLighWorkCalibrationVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        row.SmartLighWorkCalibrationVisibility = System.Windows.Visibility.Collapsed;
                    }

                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.SequenceA))
                    {
                        row.SmartLighWorkSequenceAVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        row.SmartLighWorkSequenceAVisibility = System.Windows.Visibility.Collapsed;
                    }

                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.SequenceB))
                    {
                        row.SmartLighWorkSequenceBVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        row.SmartLighWorkSequenceBVisibility = System.Windows.Visibility.Collapsed;
                    }
                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.VirtualOff))
                    {
                        row.SmartLighWorkVirtualOFFVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        row.SmartLighWorkVirtualOFFVisibility = System.Windows.Visibility.Collapsed;
                    }

                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.NearPresence))
                    {
                        row.SmartLighWorkNearPresenceVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        row.SmartLighWorkNearPresenceVisibility = System.Windows.Visibility.Collapsed;
                    }


                }
                else
                {
                    // Without PowerLine, the image comes from GetImageFileInfoBn, the state text
                    // is just the Off label, and every indicator set in the powered branch is
                    // hidden.
                    row.FxImagePath = ImageLoaderHelper.GetImageFileInfoBn(FnPredef.RawFunction);
                    row.PrincipalFunctionState = UILabels.Off.Localize();
                    row.SmartLighWorkDimmerVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkConstantVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkTcAutoVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkTcManualVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkTcAutoVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkTcManualVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkCalibrationVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkSequenceAVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkSequenceBVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkVirtualOFFVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkNearPresenceVisibility = System.Windows.Visibility.Collapsed;
                }


                // Playback, force on, force off, stress testing and device error are read outside
                // the PowerLine check, so they can show while the Off text is displayed.
                if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.Playback))
                {
                    row.SmartLighWorkPlayBackBVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    row.SmartLighWorkPlayBackBVisibility = System.Windows.Visibility.Collapsed;
                }

                if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.ForceOn))
                {
                    row.SmartLighWorkForceOnVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    row.SmartLighWorkForceOnVisibility = System.Windows.Visibility.Collapsed;
                }

                if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.ForceOff))
                {
                    row.SmartLighWorkForceOffVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    row.SmartLighWorkForceOffVisibility = System.Windows.Visibility.Collapsed;
                }

                // No stress indicator shows without StressTesting; with it, StressTestingFlash
                // shows the flash indicator, otherwise the on indicator shows.
                if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.StressTesting))
                {
                    if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.StressTestingFlash))
                    {
                        row.SmartLighWorkStressOnVisibility = System.Windows.Visibility.Collapsed;
                        row.SmartLighWorkStressFlashVisibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        row.SmartLighWorkStressOnVisibility = System.Windows.Visibility.Visible;
                        row.SmartLighWorkStressFlashVisibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    row.SmartLighWorkStressOnVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkStressFlashVisibility = System.Windows.Visibility.Collapsed;
                }

                if (workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.DeviceError))
                {
                    row.SmartLighWorkdeviceErrorVisibility = System.Windows.Visibility.Visible;

                }
                else
                {
                    row.SmartLighWorkdeviceErrorVisibility = System.Windows.Visibility.Collapsed;
                }

                // Only the first correlated signal is used. It mirrors the main row's state text,
                // so this step must come after PrincipalFunctionState is set above.
                ISignal correlatedSignal = functionRaw
                                       .ProvidedSignals[SignalDirections.Correlated]
                                       .FirstOrDefault();



                // With no correlated signal this step is skipped.
                if (correlatedSignal != null)
                {
                    string keyCorrelated = DictionaryKeyBuilder.GetKey(correlatedSignal, false);

                    // A signal with no cached row, or a row of another type, is skipped.
                    SubRowFunctionStateViewModel rowCorrelatedSignals = rowCache.ContainsKey(keyCorrelated) ? rowCache[keyCorrelated] as SubRowFunctionStateViewModel : null;
                    if (rowCorrelatedSignals != null)
                    {
                        rowCorrelatedSignals.LiveValueTooltip = rowCorrelatedSignals.LiveValue = row.PrincipalFunctionState;
                    }
                }


                // Each provided signal row gets a text chosen by the signal's work mode. A mode
                // not listed in the switch leaves str empty, which clears the row's value and
                // tooltip.
                foreach (ISignal providedSignal in functionRaw.ProvidedSignals[SignalDirections.Provided])
                {
                    string keyProvidedSignals = DictionaryKeyBuilder.GetKey(providedSignal, false);

                    // As with the correlated signal, a missing key is skipped.
                    SubRowFunctionStateViewModel rowProvidedSignals = rowCache.ContainsKey(keyProvidedSignals) ? rowCache[keyProvidedSignals] as SubRowFunctionStateViewModel : null;
                    if (rowProvidedSignals != null)
                    {
                        string str = string.Empty;

                        switch (providedSignal.CurrentWorkMode)
                        {
                            case SignalModalities.Diagnostic_Fx_Predefined_Analogue_DimmerOutputLevel:
                                {
                                    // Master level is shown in percent and rounded by
                                    // GetLiveString.
                                    str = GetLiveString(FnPredef.Status.MasterLevel.CurrentValue, MeasureUnits.Percent);
                                    break;
                                }

                            case SignalModalities.Diagnostic_Fx_Predefined_Analogue_DimmerColourLevel:
                                {
                                    // The Tc value is shown with the KelvinColor unit.
                                    str = GetLiveString(FnPredef.Status.Tc.CurrentValue, MeasureUnits.KelvinColor);
                                    break;
                                }
                            case SignalModalities.Diagnostic_Fx_Predefined_Digital_AutomationDisable:
                                {
                                    // AutogalroTianabled shows On when the DisableDayTime flag is
                                    // set; it reads the automation status, not the working status.
                                    str = GetLiveStringOnOff(FnPredef.Status.AutomationStatus.CurrentValue.HasFlag(AutomationStatusEnum.DisableDayTime));
                                    break;
                                }
                            // The override signals repeat the ForceOn and ForceOff working flags
                            // as On or Off.
                            case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideHighActive:
                                {
                                    str = GetLiveStringOnOff(workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.ForceOn));
                                    break;
                                }
                            case SignalModalities.Diagnostic_Fx_Predefined_Digital_OverrideLowActive:
                                {
                                    str = GetLiveStringOnOff(workingStatus.CurrentValue.HasFlag(WorkingStatusEnum.ForceOff));
                                    break;
                                }
                        }


                        // Value and tooltip always receive the same text.
                        rowProvidedSignals.LiveValueTooltip = rowProvidedSignals.LiveValue = str;
                    }


                }

            }
        }

        /// <summary>
        /// Rounds val to the number of decimals the conversion helper returns for unit, then adds
        /// the localized symbol after a space when it is not empty. For example, if that count is
        /// 1, 42.37 becomes 42.4 followed by the symbol. ToString uses the current culture, so the
        /// decimal separator follows it.
        /// </summary>
        private static string GetLiveString(double val, MeasureUnits unit)
        {
            string str = Math.Round(val, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(unit)).ToString();
            if (!string.IsNullOrEmpty(unit.LocalizeSymbol()))
            {
                str = str + " " + unit.LocalizeSymbol();
            }

            return str;
        }

        /// <summary>
        /// Maps a flag to the localized On or Off label from the OldKeys label set.
        /// </summary>
        private static string GetLiveStringOnOff(bool val)
        {
            return val ? FENTATIA.Localization.OldKeys.UILabels.On.Localize(null) : FENTATIA.Localization.OldKeys.UILabels.Off.Localize(null);
        }

        /// <summary>
        /// Sets the main row's automation indicators from the automation status flags, with the
        /// same early returns as the working status updater. Each on/off pair checks the On flag
        /// first, and when neither flag of a pair is set both indicators are hidden.
        /// </summary>
        private static void UpdateParameterIconAutomation(AssetEnum<SmartLightStatus.AutomationStatusEnum> automationStatus,
                                               UcFunctionViewModel _functionViewModel,
                                               IFunction functionRaw,
                                               Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {

            // Nothing changes unless the function is an FnSmartLight and a RowFunctionViewModel is
            // cached under its key.
            FnSmartLight FnPredef = PredefinedFunctionHelper.GetAsPredefinedFunction(functionRaw) as FnSmartLight;

            if (FnPredef == null)
                return;


            string key = DictionaryKeyBuilder.GetKey(FnPredef.RawFunction);
            if (rowCache.ContainsKey(key))
            {
                RowFunctionViewModel row = rowCache[key] as RowFunctionViewModel;
                if (row == null)
                {
                    return;
                }
                // DisableDayTime can only ever turn on its ON indicator; the OFF indicator is
                // hidden in both branches.
                if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.DisableDayTime))
                {
                    row.SmartLighWorkDisableONVisibility = System.Windows.Visibility.Visible;
                    row.SmartLighWorkDisableOFFVisibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    row.SmartLighWorkDisableONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkDisableOFFVisibility = System.Windows.Visibility.Collapsed;

                }

                // Because the On flag is checked first, PresenceOn and PresenceOff set together
                // show only the ON indicator, and PresenceOff alone shows only the OFF one.
                if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.PresenceOn))
                {
                    row.SmartLighWorkPresenceONVisibility = System.Windows.Visibility.Visible;
                    row.SmartLighWorkPresenceOFFVisibility = System.Windows.Visibility.Collapsed;
                }
                else if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.PresenceOff))
                {
                    row.SmartLighWorkPresenceONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkPresenceOFFVisibility = System.Windows.Visibility.Visible;

                }
                else
                {
                    row.SmartLighWorkPresenceONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkPresenceOFFVisibility = System.Windows.Visibility.Collapsed;

                }

                if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.DayOn))
                {
                    row.SmartLighWorkDayTimeONVisibility = System.Windows.Visibility.Visible;
                    row.SmartLighWorkDayTimeOFFVisibility = System.Windows.Visibility.Collapsed;
                }
                else if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.DayOff))
                {
                    row.SmartLighWorkDayTimeONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkDayTimeOFFVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    row.SmartLighWorkDayTimeONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkDayTimeOFFVisibility = System.Windows.Visibility.Collapsed;
                }

                // Night and Rtc follow the same On-first rule as presence and day.
                if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.NightOn))
                {
                    row.SmartLighWorkNightTimeONVisibility = System.Windows.Visibility.Visible;
                    row.SmartLighWorkNightTimeOFFVisibility = System.Windows.Visibility.Collapsed;
                }
                else if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.NightOff))
                {
                    row.SmartLighWorkNightTimeONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkNightTimeOFFVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    row.SmartLighWorkNightTimeONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkNightTimeOFFVisibility = System.Windows.Visibility.Collapsed;
                }

                if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.RtcOn))
                {
                    row.SmartLighWorkRtcONVisibility = System.Windows.Visibility.Visible;
                    row.SmartLighWorkRtcOFFVisibility = System.Windows.Visibility.Collapsed;
                }
                else if (automationStatus.CurrentValue.HasFlag(AutomationStatusEnum.RtcOff))
                {
                    row.SmartLighWorkRtcONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkRtcOFFVisibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    row.SmartLighWorkRtcONVisibility = System.Windows.Visibility.Collapsed;
                    row.SmartLighWorkRtcOFFVisibility = System.Windows.Visibility.Collapsed;
                }

                // The light indicators are hidden on every call, whatever the flags.
                row.SmartLighWorkLightONVisibility = System.Windows.Visibility.Collapsed;
                row.SmartLighWorkLightOFFVisibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
