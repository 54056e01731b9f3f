/*
 * Pushes live parameter updates for program functions into the cached row view models of the
 * functions view. Manage walks each updated parameter id and resolves its option. When the option
 * is a ProgramStatus, it refreshes the owning program's main row: the icon, the state text, the
 * override markers and the remaining-time labels. It also updates the state and consumed-signal
 * sub-rows tied to the program's first internal signal. Separately, every option's managed assets
 * are mapped through DictionaryKeyBuilder keys to cached parameter or additional-state sub-rows,
 * which receive the live value. All row writes are queued through the application dispatcher, and
 * rowCache is only read, never added to or removed from.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Program
{
    #region

    using System;
    using FENTATIA.UI.Extensions;
    using Keys = FENTATIA.Localization.Keys;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using FENTATIA.Assets;
    using FENTATIA.Common;
    using FENTATIA.Extensions;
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
    using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
    using FENTATIA.UI.Controls;
    using FENTATIA.UI.Helpers;

    #endregion

    /// <summary>
    /// Live-data handler for program functions: it finds rows in rowCache and writes their
    /// properties, and changes no dictionary entries.
    /// </summary>
    public class LiveData : PredefinedFunctionLiveDataManagement
    {
        #region Public Methods and Operators

        /// <summary>
        /// Expects liveDataBaseEvent to be a LiveDataOptionUpdatedParameters; ids are handled in
        /// the order given, and an id whose rows are not cached produces no visible change.
        /// </summary>
        public override void Manage(UcFunctionViewModel functionViewModel, ILiveDataOptionBase liveDataBaseEvent, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            foreach (int paramId in (liveDataBaseEvent as LiveDataOptionUpdatedParameters).UpdatedParametersId)
            {
                var option = OptionManager.Instance.Get(paramId);

                // Only a ProgramStatus option drives the main-row refresh; its owner id is looked
                // up in CurrInstallation to reach the program function it belongs to.
                if (option is ProgramStatus)
                {
                    ProgramStatus programStatus = option as ProgramStatus;
                    var rawFunction = CurrInstallation[option.Identifier.OwnerId] as IFunction;
                    if (rawFunction != null)
                    {
                        // Both main-row refreshes run in one dispatched call at Normal priority,
                        // so the icon/state text and the remaining-time labels are applied
                        // together.
                        Application.Current.Dispatcher.InvokeIfRequired(
                             () =>
                             {
                                 UpdateParameterIconWorkingStatus(programStatus, rawFunction, rowCache);
                                 UpdateParameterAdditionalStatus(programStatus, rawFunction, rowCache);
                             },
                             DispatcherPriority.Normal);
                    }
                }


                // Every option, a ProgramStatus included, also goes through this asset loop, so
                // one status update can refresh both the main row and the option's own sub-rows.
                foreach (Assets.Asset asset in option.GetManagedAssets())
                {
                    // The asset named ParameterId never gets a row update.
                    if (asset.Name == "ParameterId")
                    {
                        continue;
                    }

                    // Each asset maps to at most one cached row through its option-and-asset key;
                    // assets without a cached row are skipped.
                    var key = DictionaryKeyBuilder.GetKey(option as FunctionOptionBase, asset);
                    if (rowCache.ContainsKey(key))
                    {
                        // Parameter rows take the value as an editable parameter, additional-state
                        // rows take it as a read-only live value, and any other row type is left
                        // alone.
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
                                            // Rows using the TimeEditor take a TimeSpan built from
                                            // the integer as seconds, e.g. 90 becomes 00:01:30; a
                                            // non-integer asset leaves such a row unchanged.
                                            if (parameterRow.ParameterEditor == "TimeEditor")
                                            {
                                                if (asset is AssetInt)
                                                {
                                                    AssetInt asInt = (asset as AssetInt);
                                                    TimeSpan newTimeSpan = new TimeSpan(0, 0, 0, asInt.CurrentValue, 0);
                                                    // Shown and stored values both receive the live
                                                    // value before CheckUserChange runs, so the row's
                                                    // current value and its stored value match when the
                                                    // check is made.
                                                    parameterRow.ParameterCurrentValue = parameterRow.ParameterCurrentValueStored = newTimeSpan;
                                                    parameterRow.CheckUserChange();
                                                }
                                            }
                                            else
                                            {
                                                // Any other editor gets the asset's text form.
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
                                    // Assets whose unit system name is Eu.Sec are shown as
                                    // hh:mm:ss, e.g. 3725 becomes 01:02:05; a seconds asset that
                                    // is not an AssetInt leaves the row unchanged.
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
                                        // Assets in any other unit show their own text form.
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
        /// Fills the two extra labels on the program's main row; it returns without change when the
        /// function is not an FnProgram or its row is not cached as a RowFunctionViewModel.
        /// </summary>
        private static void UpdateParameterAdditionalStatus(ProgramStatus programStatus, IFunction functionRaw, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            FnProgram fnProgram = PredefinedFunctionHelper.GetAsPredefinedFunction(functionRaw) as FnProgram;
            if (fnProgram == null)
            {
                return;
            }

            var key = DictionaryKeyBuilder.GetKey(fnProgram.RawFunction);
            if (!rowCache.ContainsKey(key))
            {
                return;
            }

            RowFunctionViewModel programRow = rowCache[key] as RowFunctionViewModel;
            if (programRow == null)
            {
                return;
            }

            // While the Running flag is set, label 1 shows the total remaining time, e.g. the
            // RemainingTime text, ': 120' and the localized seconds unit. Label 2 shows the active
            // step with its remaining time. Otherwise both labels are collapsed, and their last
            // text is kept.
            if (programStatus.StatusFlag.CurrentValue.HasFlag(ProgramStatus.ProgramStatusEnum.Running))
            {

                programRow.AdditionalLabel1Visibility = Visibility.Visible;
                programRow.AdditionalLabel1Content = string.Format(
                    "{0}: {1}{2}",
                    Keys.Function.Program.Live.RemainingTime,
                    programStatus.RemainingTime.CurrentValue,
                    MeasureUnits.Sec.Localize());

                programRow.AdditionalLabel2Visibility = Visibility.Visible;
                // The localized ActiveStep text is itself the format string, with the step name as
                // {0}; the step remaining-time part is appended after it.
                programRow.AdditionalLabel2Content = string.Format((string)Keys.Function.Program.Live.ActiveStep, programStatus.StepName.CurrentValue) +
                                                     string.Format(
                                                         " {0}:  {1}{2}",
                                                         Keys.Function.Program.Live.StepRemainingTime,
                                                         programStatus.StepRemainingTime.CurrentValue,
                                                         MeasureUnits.Sec.Localize());
            }
            else
            {
                programRow.AdditionalLabel1Visibility = Visibility.Collapsed;
                programRow.AdditionalLabel2Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets the main row's icon, state text and override markers from the status, then copies
        /// that state text onto the sub-rows of the function's first internal signal; it has the
        /// same early returns as UpdateParameterAdditionalStatus.
        /// </summary>
        private static void UpdateParameterIconWorkingStatus(ProgramStatus programStatus, IFunction functionRaw, Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            FnProgram fnProgram = PredefinedFunctionHelper.GetAsPredefinedFunction(functionRaw) as FnProgram;
            if (fnProgram == null)
            {
                return;
            }

            var key = DictionaryKeyBuilder.GetKey(fnProgram.RawFunction);
            if (!rowCache.ContainsKey(key))
            {
                return;
            }

            RowFunctionViewModel programRow = rowCache[key] as RowFunctionViewModel;
            if (programRow == null)
            {
                return;
            }

            // Running selects the normal icon and a text chosen by RunningActionFlag, and a flag
            // other than Stop, Start or Pause keeps the previous PrincipalFunctionState; not
            // running selects the Bn icon and the Off text.
            if (programStatus.StatusFlag.CurrentValue.HasFlag(ProgramStatus.ProgramStatusEnum.Running))
            {
                programRow.FxImagePath = ImageLoaderHelper.GetImageFileInfo(fnProgram.RawFunction);
                if (programStatus.RunningActionFlag.CurrentValue == ProgramStatus.RunningActionEnum.Stop)
                {
                    programRow.PrincipalFunctionState = (string)Keys.Function.Program.Live.StatusStop;
                }
                else if (programStatus.RunningActionFlag.CurrentValue == ProgramStatus.RunningActionEnum.Start)
                {
                    programRow.PrincipalFunctionState = (string)Keys.Function.Program.Live.StatusStart;
                }
                else if (programStatus.RunningActionFlag.CurrentValue == ProgramStatus.RunningActionEnum.Pause)
                {
                    programRow.PrincipalFunctionState = (string)Keys.Function.Program.Live.StatusPause;
                }
            }
            else
            {
                programRow.FxImagePath = ImageLoaderHelper.GetImageFileInfoBn(fnProgram.RawFunction);
                programRow.PrincipalFunctionState = (string)Keys.Function.Program.Live.StatusOff;
            }
            // Override markers follow their own status flags, whether or not the program is
            // running.
            programRow.OverrideOnActiveVisibility = programStatus.StatusFlag.CurrentValue.HasFlag(ProgramStatus.ProgramStatusEnum.OverrideOnActive) ? Visibility.Visible : Visibility.Collapsed;
            programRow.OverrideOffActiveVisibility = programStatus.StatusFlag.CurrentValue.HasFlag(ProgramStatus.ProgramStatusEnum.OverrideOffActive) ? Visibility.Visible : Visibility.Collapsed;

            // Forzo anche la modifica dello stato che Ã± il primo aggregatore di segnali consumati
            ISignal globalPositionSignal = functionRaw.ProvidedSignals[SignalDirections.Internal].FirstOrDefault();
            // Only the first internal provided signal is used; with no internal signal, no sub-row
            // is touched.
            if (globalPositionSignal != null)
            {
                string stringKey = DictionaryKeyBuilder.GetKey(globalPositionSignal);
                // No state row is updated if the internal signal has no cached state row.
                var conS = rowCache.ContainsKey(stringKey) ? rowCache[stringKey] as SubRowFunctionStateViewModel : null;
                if (conS != null)
                {
                    // This copy has to come after the PrincipalFunctionState assignment above, so
                    // the state row shows the text just chosen.
                    conS.LiveValueTooltip = conS.LiveValue = programRow.PrincipalFunctionState;
                }

                // Consumed-signal rows are found by substring match, so every cached row whose key
                // contains this signal's consumed-signal key is updated; matches of other row
                // types are ignored.
                stringKey = DictionaryKeyBuilder.GetKeyLiveConsumedSignal(globalPositionSignal.UId);
                foreach (var a in rowCache.Where(p => p.Key.Contains(stringKey)).ToList())
                {
                    if (a.Value is SubRowFunctionConsumedSignalViewModel)
                    {
                        SubRowFunctionConsumedSignalViewModel subCs = a.Value as SubRowFunctionConsumedSignalViewModel;
                        if (subCs != null)
                        {
                            subCs.LiveValueTooltip = subCs.LiveValue = programRow.PrincipalFunctionState;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
