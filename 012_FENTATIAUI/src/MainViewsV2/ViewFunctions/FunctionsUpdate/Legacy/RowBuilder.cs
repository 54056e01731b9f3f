/*
 * Builds and refreshes a grid row view model for one predefined function of the current
 * installation, with its core data, consumed signals, state sub-rows and parameter sub-rows.
 * GetRowFunctionViewModel creates a row keyed by the function's UId and fills it through
 * UpdateRowFunctionViewModel. That method resolves the function again from CurrInstallation on
 * every call, so a row can be refreshed by FxId alone. GetFunctionParameterV1 turns the function's
 * parameters into header rows and value rows. The small static helpers read editor kind, range,
 * current value and label getter from whichever parameter interface the object implements.
 */
using System;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Extensions;
using FnBase = FENTATIA.Model.PredefinedFunctions.FnBase;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy
{
    /// <summary>
    /// CurrInstallation, UpdateCoreRowFunctionViewModel, GetRowFunctionConsumedSignals,
    /// GetRowFunctionStates and the EditorType constants used below are not declared here and come
    /// from the PredefinedFunctionRowBuilder chain.
    /// </summary>
    public class RowBuilder : PredefinedFunctionRowBuilder
    {
        /// <summary>
        /// Only the two identity values are set here; the rest of the row comes from the update
        /// call, which looks the function up again by FxId.
        /// </summary>
        public override RowFunctionViewModel GetRowFunctionViewModel(FnBase fxBase)
        {
            var newRowFunctionViewModel = new RowFunctionViewModel
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(fxBase.RawFunction),
                FxId = fxBase.RawFunction.UId
            };

            // With a null functions view model the parameter rows are added without Init being
            // called on them.
            UpdateRowFunctionViewModel(newRowFunctionViewModel, null);

            return newRowFunctionViewModel;
        }

        public override void UpdateRowFunctionViewModel(RowFunctionViewModel rowFunctionVm, UcFunctionViewModel functionsVm)
        {
            // A null row is a silent no-op.
            if (rowFunctionVm == null)
            {
                return;
            }

            // The installation entry is cast with "as", so an entry that is not an IFunction, or
            // is not recognised as predefined, gives null here.
            var function = PredefinedFunctionHelper.GetAsPredefinedFunction((CurrInstallation[rowFunctionVm.FxId]) as IFunction);

            // Returning here happens before Dismiss, so a row whose function can no longer be
            // resolved keeps whatever content it already had.
            if (function == null)
            {
                return;
            }

            // Dismiss runs only once the function is known, and always ahead of every Add call
            // below.
            rowFunctionVm.Dismiss();

            UpdateCoreRowFunctionViewModel(rowFunctionVm, function);

            rowFunctionVm.AddConsumedSignals(GetRowFunctionConsumedSignals(function));
            // Internal provided signals become state sub-rows with the flag true; the next two
            // lines read the consumed set with false, and the last also passes true as a third
            // argument for the additional-state rows.
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(function.RawFunction.ProvidedSignals[SignalDirections.Internal], true));
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(function.RawFunction.ProvidedSignals[SignalDirections.Consumed], false));
            rowFunctionVm.AddAdditionalStates(GetRowFunctionStates<SubRowFunctionStateAdditionalViewModel>(function.RawFunction.ProvidedSignals[SignalDirections.Consumed], false, true));

            // The parameter rows are built against this row, which is passed to each sub-row
            // constructor.
            var parametersList = GetFunctionParameterV1(function, rowFunctionVm);

            // Init is skipped when no functions view model is given, as on the first build from
            // GetRowFunctionViewModel.
            if (functionsVm != null)
            {
                foreach (var parameter in parametersList)
                {
                    parameter.Init(functionsVm);
                }
            }


            rowFunctionVm.AddParameters(parametersList);
        }

        /// <summary>
        /// Chooses the editor from the value interface first, then from the system name. Parameters
        /// that are none of the three handled interfaces keep EditorTypeNoEditor.
        /// </summary>
        private static string GetEditorType(IParameter par)
        {
            var subRowParameterEditorType = EditorTypeNoEditor;
            // The double check comes first, so a parameter implementing both range interfaces is
            // treated as double-valued.
            if (par is IParameterRangeValued<double>)
            {
                if (par.ParameterSystemName == "near_presence_action" ||
                    par.ParameterSystemName == "near_presence_day_action" ||
                    par.ParameterSystemName == "near_presence_night_action" ||
                     par.ParameterSystemName == "work_hour_counter" ||
                    par.ParameterSystemName == "work_hour_limit" ||
                    par.ParameterSystemName == "max_entry_exit_counter" ||
                    par.ParameterSystemName == "max_entry_counter" ||
                    par.ParameterSystemName == "max_exit_counter" ||
                    par.ParameterSystemName == "overwrite_entry_exit_counter" ||
                    par.ParameterSystemName == "overwrite_entry_counter" ||
                    par.ParameterSystemName == "overwrite_exit_counter")
                {
                    // These listed names hold double-typed ranges but are edited with the integer
                    // spin editor; any other double-valued parameter gets the double editor.
                    subRowParameterEditorType = EditorTypeSpinEditIntEditor;
                }
                else
                {
                    subRowParameterEditorType = EditorTypeSpinEditDoubleEditor;
                }
            }
            else if (par is IParameterRangeValued<int>)
            {
                // Both name lists are checked before the roller editor types. An int-valued
                // "lux_offset" with EditorType TiltRollerFW2 therefore still gets the plain
                // integer editor, not the roller one.
                if (par.ParameterSystemName == "energy_save_action" ||
                    par.ParameterSystemName == "energy_save_day_action" ||
                    par.ParameterSystemName == "energy_save_night_action")
                {
                    subRowParameterEditorType = EditorTypeSpinEditIntEditor;
                }
                else if (par.ParameterSystemName == "slave_zone_1_reference" ||
                    par.ParameterSystemName == "slave_zone_2_reference" ||
                    par.ParameterSystemName == "master_zone_max_level" ||
                    par.ParameterSystemName == "near_presence_action" ||
                    par.ParameterSystemName == "virtual_off_setpoint" ||
                    par.ParameterSystemName == "lux_offset" ||
                    par.ParameterSystemName == "cal_table_measured_1" ||
                    par.ParameterSystemName == "cal_table_measured_2" ||
                    par.ParameterSystemName == "cal_table_measured_3" ||
                    par.ParameterSystemName == "cal_table_measured_4" ||
                    par.ParameterSystemName == "s1_value" ||
                    par.ParameterSystemName == "s2_value" ||
                    par.ParameterSystemName == "s3_value" ||
                    par.ParameterSystemName == "s4_value" ||
                    par.ParameterSystemName == "s5_value" ||
                    par.ParameterSystemName == "cal_table_percentage_1" ||
                    par.ParameterSystemName == "cal_table_percentage_2" ||
                    par.ParameterSystemName == "cal_table_percentage_3" ||
                    par.ParameterSystemName == "cal_table_percentage_4" ||
                    par.ParameterSystemName == "cal_table_reference_1" ||
                    par.ParameterSystemName == "cal_table_reference_2" ||
                    par.ParameterSystemName == "cal_table_reference_3" ||
                    par.ParameterSystemName == "cal_table_reference_4" ||
                    par.ParameterSystemName == "cloud_filter" ||
                    par.ParameterSystemName == "master_zone_reference" ||
                    par.ParameterSystemName == "pir_action" ||
                    par.ParameterSystemName == "up_regulation_time" ||
                    par.ParameterSystemName == "down_regulation_time" ||
                    par.ParameterSystemName == "virtual_off_hysteresis" ||
                    par.ParameterSystemName == "dimmer_output_when_lux_invalid" ||
                    par.ParameterSystemName == "max_lux_distance_from_set_to_force_update" ||
                    par.ParameterSystemName == "start_from_percentage" ||
                    par.ParameterSystemName == "automation_enable_delay" ||
                    par.ParameterSystemName == "manual_adjustment_step" ||
                    par.ParameterSystemName == "energy_save_delay")
                {
                    subRowParameterEditorType = EditorTypeSpinEditIntEditor;
                }
                else if (par.EditorType == ParameterEditorTypes.TiltRollerFW2 || par.EditorType == ParameterEditorTypes.SpinEditIntForRoller)
                {
                    // Only unlisted int-valued parameters whose editor type is TiltRollerFW2 or
                    // SpinEditIntForRoller reach the roller editor.
                    subRowParameterEditorType = EditorTypeSpinEditIntForRollerEditor;
                }
                else
                {
                    // Every other int-valued parameter falls back to the integer editor, the same
                    // result as the named lists.
                    subRowParameterEditorType = EditorTypeSpinEditIntEditor;
                }
            }
            else if (par is IParameterSingleValued<bool>)
            {
                subRowParameterEditorType = EditorTypeSpinEditBooleanEditor;
            }

            return subRowParameterEditorType;
        }

        /// <summary>
        /// Int maxima are widened to double. Any parameter that is not range-valued, such as a
        /// boolean one, gets 1 here and 0 from GetParamMinValue, a 0 to 1 range.
        /// </summary>
        private static double GetParamMaxValue(IParameter par)
        {
            if (par is IParameterRangeValued<double>)
            {
                return (par as IParameterRangeValued<double>).MaxValue;
            }
            
            if (par is IParameterRangeValued<int>)
            {
                return (par as IParameterRangeValued<int>).MaxValue;
            }

            return 1;
        }

        private static double GetParamMinValue(IParameter par)
        {
            if (par is IParameterRangeValued<double>)
            {
                return (par as IParameterRangeValued<double>).MinValue;
            }

            if (par is IParameterRangeValued<int>)
            {
                return (par as IParameterRangeValued<int>).MinValue;
            }

            return 0;
        }

        /// <summary>
        /// The value is returned boxed, so the sub-row holds a double, int or bool. A parameter of
        /// any other type yields an empty string instead.
        /// </summary>
        private static object GetParamCurrentValue(IParameter par)
        {
            if (par is IParameterRangeValued<double>)
            {
                return (par as IParameterRangeValued<double>).CurrentValue;
            }

            if (par is IParameterRangeValued<int>)
            {
                return (par as IParameterRangeValued<int>).CurrentValue;
            }

            if (par is IParameterSingleValued<bool>)
            {
                return (par as IParameterSingleValued<bool>).CurrentValue;
            }

             return string.Empty;
        }
        /// <summary>
        /// Only range-valued parameters carry a label getter here; single-valued ones get null.
        /// </summary>
        private static GetLabelDelegate GetParamEventStateLabelGetter(IParameter par)
        {
            if (par is IParameterRangeValued<double>)
            {
                return (par as IParameterRangeValued<double>).EventStateLabelGetter;
            }

            if (par is IParameterRangeValued<int>)
            {
                return (par as IParameterRangeValued<int>).EventStateLabelGetter;
            }

            return null;
        }

        /// <summary>
        /// Builds header rows for group and sub-group categories on first sight, each followed by
        /// the parameter's own row. Rows are linked by ParameterOwnerKeyId matching a header's
        /// ParameterKeyId.
        /// </summary>
        private static IEnumerable<SubRowFunctionParameterViewModel> GetFunctionParameterV1(FnBase fnBase, RowFunctionViewModel mainFunctionTemplate)
        {
            var functionParameterV1 = new HashSet<SubRowFunctionParameterViewModel>();

            // These four part numbers yield an empty set, so their rows show no parameter
            // sub-rows.
            if (fnBase.RawFunction.PartNumber == "FN__SmartLight")
            {
                return functionParameterV1;
            }
            else if (fnBase.RawFunction.PartNumber == "FN__SCHEDULER002")
            {
                return functionParameterV1;
            }
            else if (fnBase.RawFunction.PartNumber == "FN__AstronomicalClock")
            {
                return functionParameterV1;
            }
            else if (fnBase.RawFunction.PartNumber == "FN__SystemFunction001")
            {
                return functionParameterV1;
            }

            var cats = new List<ParameterGroupCategory>();
            // Parameters are matched to the function by their provider's UId, and those without a
            // provider are dropped. ToList takes a snapshot before iterating.
            foreach (var par in ParameterManager.GetInstance().AvailableParameters.Where(p => p.Provider != null && p.Provider.UId == fnBase.RawFunction.UId).ToList())
            {
                // Calendar parameters are skipped before any header is made, so a category holding
                // only calendar parameters gets no header row.
                if (par is FunctionItemValuedCalendarV2)
                {
                    continue;
                }
                // Group and sub-group categories share one seen-list, so a category value already
                // used at either level gets no second header.
                if (par.ParGroupCategory != ParameterGroupCategory.None)
                {
                    if (!cats.Contains(par.ParGroupCategory))
                    {
                        // The group header key is built with the group name and an empty sub-group
                        // name; the sub-group header below does the reverse.
                        var groupCat = new SubRowFunctionParameterViewModel(mainFunctionTemplate)
                        {
                            DictionaryKey = DictionaryKeyBuilder.GetKey(par, par.ParGroupCategory.ToString(), string.Empty),
                            ParameterName = par.ParGroupCategory.Localize(),
                            ParameterKeyId = par.ParGroupCategory.ToString(),
                            IsGroupRow = true,
                            ParameterEditor = EditorTypeNoEditor,
                            IsEditButtonVisible = Visibility.Collapsed
                        };

                        functionParameterV1.Add(groupCat);
                        cats.Add(par.ParGroupCategory);
                    }
                }
                if (par.ParSubGroupCategory != ParameterGroupCategory.None)
                {
                    if (!cats.Contains(par.ParSubGroupCategory))
                    {
                        // A sub-group header's owner is the group category string, which is "None"
                        // when the parameter has no group.
                        var subGroupCat = new SubRowFunctionParameterViewModel(mainFunctionTemplate)
                        {
                            DictionaryKey = DictionaryKeyBuilder.GetKey(par, string.Empty, par.ParSubGroupCategory.ToString()),
                            ParameterName = par.ParSubGroupCategory.Localize(),
                            ParameterKeyId = par.ParSubGroupCategory.ToString(),
                            ParameterOwnerKeyId = par.ParGroupCategory.ToString(),
                            IsGroupRow = true,
                            ParameterEditor = EditorTypeNoEditor,
                            IsEditButtonVisible = Visibility.Collapsed
                        };

                        functionParameterV1.Add(subGroupCat);
                        cats.Add(par.ParSubGroupCategory);
                    }
                }


                // The same value seeds both the stored and the current value, so the two start
                // equal before CheckUserChange.
                var currentValue = GetParamCurrentValue(par);
                var parVm = new SubRowFunctionParameterViewModel(mainFunctionTemplate)
                {
                    DictionaryKey = DictionaryKeyBuilder.GetKey(par),
                    ParameterId = par.UId,
                    ParameterName = par.Name,
                    TiltVisibility = par.EditorType == ParameterEditorTypes.TiltRollerFW2 ? Visibility.Visible : Visibility.Collapsed,
                    ParameterAdditionalName = string.Empty,
                    ParameterEditor = par.EditorType.ToString(),
                    ParameterMeasureUnit = par.MeasureUnit.LocalizeSymbol(),
                    MeasureUnit = par.MeasureUnit,
                    ParameterCurrentValueStored = currentValue,
                    ParameterCurrentValue = currentValue,
                    ParameterMinValue = GetParamMinValue(par),
                    ParameterMaxValue = GetParamMaxValue(par),
                    ParameterSystemName = par.ParameterSystemName,
                };
                // This replaces the editor name taken from par.EditorType in the initializer with
                // the mapped editor constant.
                parVm.ParameterEditor = GetEditorType(par);
                parVm.EventStateLabelGetter = GetParamEventStateLabelGetter(par);
                // The key joins system name and UId, so two parameters sharing a system name still
                // get distinct keys.
                parVm.ParameterKeyId = par.ParameterSystemName + par.UId.ToString();
                // A parameter hangs under its sub-group header when it has one, otherwise under
                // its group header, both matched by the category string.
                parVm.ParameterOwnerKeyId = par.ParSubGroupCategory == ParameterGroupCategory.None ? par.ParGroupCategory.ToString() : par.ParSubGroupCategory.ToString();

                // Called only after every value and key is set on the row.
                parVm.CheckUserChange();

                functionParameterV1.Add(parVm);
            }

            return functionParameterV1;
        }
    }
}
