/*
 * Builds and refreshes the grid row that shows an astronomical clock function in the base function
 * menu. GetRowFunctionViewModel creates a row holding only the function's dictionary key and id,
 * then hands it to UpdateRowFunctionViewModel. That method looks the function up in the
 * installation by id, clears the row, and refills core info, consumed signals, output and input
 * states, status-based additional states and parameter rows. The parameter rows are a compass
 * group header with display-only children, plus a separate disable-timer row edited as a time.
 * Each GetRowParameter overload copies one option's key, id, editor, localized name, unit, value
 * and limits into a sub-row, with current and stored values set equal.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.AstronomicalClock
{
    /// <summary>
    /// Clase encargada de crear la línea de un modo completo o de actualizar algunas de sus
    /// partes unos elementos concretos que han cambiado en tiempo real.
    /// Esta clase se utilizara para crear las filas de la opción en el menú de función base.
    /// </summary>
    public class RowBuilder : PredefinedFunctionRowBuilder
    {
        #region Methods

        /// <summary>
        /// Creates the complete row view model for a function taking into account
        /// the element ids.
        /// </summary>
        /// <param name="fxBase">The function.</param>
        /// <returns></returns>
        public override RowFunctionViewModel GetRowFunctionViewModel(FnBase fxBase)
        {
            // Only the key and id are set here. Everything else is filled by
            // UpdateRowFunctionViewModel, which re-resolves the function from the installation
            // through FxId, so fxBase is used only for its raw function.
            RowFunctionViewModel rowToReturn = new RowFunctionViewModel
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(fxBase.RawFunction),
                FxId = fxBase.RawFunction.UId
            };

            //Set the function indormation and the states, parameters and consumed signals.
            this.UpdateRowFunctionViewModel(rowToReturn);

            //Return the element
            return rowToReturn;
        }


        /// <summary>
        /// Updates all the row.
        /// </summary>
        /// <param name="rowFunctionVm">The original row to update</param>
        /// <param name="functionsVm">The functions view model used to initialize the parameter rows.</param>
        public override void UpdateRowFunctionViewModel(RowFunctionViewModel rowFunctionVm, UcFunctionViewModel functionsVm = null)
        {
            //check that we have a valid fucntion
            if (rowFunctionVm == null)
            {
                // A null row is ignored; nothing is thrown.
                return;
            }

            //get the necessary objects;
            var fnBase = FENTATIA.Model.Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(CurrInstallation[rowFunctionVm.FxId] as IFunction);
            var function = fnBase as FnAstronomicalClock;

            //Return if the function is not recognized.
            if (function == null)
            {
                return;
            }


            //Set the function indormation and the states, parameters and consumed signals.
            rowFunctionVm.Dismiss();
            // Core function information is set before the signals, states and parameters are
            // added.
            UpdateCoreRowFunctionViewModel(rowFunctionVm, fnBase);
            rowFunctionVm.AddConsumedSignals(GetRowFunctionConsumedSignals(function));
            // The same helper builds both kinds of state: output signals with the first flag true,
            // input signals with it false. Outputs are added first.
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fnBase.RawFunction.ProvidedSignals[SignalDirections.OUT], true, false));
            rowFunctionVm.AddFunctionStates(GetRowFunctionStates<SubRowFunctionStateViewModel>(fnBase.RawFunction.ProvidedSignals[SignalDirections.IN], false, false));
            // Additional states come from the function's Status and are built by
            // GetRowsFunctionStateAdditional below.
            rowFunctionVm.AddAdditionalStates(GetRowsFunctionStateAdditional(function));

            //Add group option parameters.
            var optionParametersVm = GetRowParameters(function, rowFunctionVm);
            if (functionsVm != null)
            {
                foreach (var rowOption in optionParametersVm)
                {
                    rowOption.Init(functionsVm);
                }
            }
            rowFunctionVm.AddParameters(optionParametersVm);
        }

        #endregion Methods

        #region Functions private members

        #region Group option parameters

        /// <summary>
        /// Gets the options parameters row.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        private static IEnumerable<SubRowFunctionParameterViewModel> GetRowParameters(FnAstronomicalClock function, RowFunctionViewModel rowFunctionVm)
        {
            // A HashSet collects the rows, so rows that compare equal under the sub-row type's
            // equality are kept once. Its enumeration order is not specified by the collection.
            var toReturn = new HashSet<SubRowFunctionParameterViewModel>();

            //first line: compass group
            var groupRow = new SubRowFunctionParameterViewModel(rowFunctionVm)
            {
                DictionaryKey = "GrpCompass",

                ParameterOwnerKeyId = "-1",
                ParameterKeyId = "GrpCompass",
                IsGroupRow = true,

                ParameterSystemName = "GrpCompass",
                ParameterEditor = EditorTypeNoEditor,
                IsEditButtonVisible = Visibility.Visible,
                ParameterName = Localization.Keys.Function.AstronomicalClock.Parameters.Compass.Name
            };
            toReturn.Add(groupRow);


            //Compass Longitude
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLongitudeZone", function.Compass, function.Compass.LongitudeZone,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LongitudeZone,EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLongitudeDegrees", function.Compass, function.Compass.LongitudeDegrees,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LongitudeDegrees, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLongitudeMinutes", function.Compass, function.Compass.LongitudeMinutes,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LongitudeMinutes, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLongitudeSeconds", function.Compass, function.Compass.LongitudeSeconds,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LongitudeSeconds, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            //Compass Latidude
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLatiduteZone", function.Compass, function.Compass.LatitudeZone,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LatitudeZone, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLatiduteDegrees", function.Compass, function.Compass.LatitudeDegrees,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LatitudeDegrees, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLatiduteMinutes", function.Compass, function.Compass.LatitudeMinutes,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LatitudeMinutes, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassLatiduteSeconds", function.Compass, function.Compass.LatitudeSeconds,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.LatitudeSeconds, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            //Compass offset
            toReturn.Add(GetRowParameter("GrpCompass", "CompassOffsetSunrise", function.Compass, function.Compass.OffsetSunrise,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.OffsetSunrise, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassOffsetSunSet", function.Compass, function.Compass.OffsetSunset,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.OffsetSunset, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            //Compass angles
            toReturn.Add(GetRowParameter("GrpCompass", "CompassAngleSunrise", function.Compass, function.Compass.AngleSunrise,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.AngleSunrise, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            toReturn.Add(GetRowParameter("GrpCompass", "CompassAngleSunSet", function.Compass, function.Compass.AngleSunset,
                                          Localization.Keys.Function.AstronomicalClock.Parameters.Compass.AngleSunset, EditorTypeNoEditor, Visibility.Hidden, rowFunctionVm));
            //Disable Timer
            toReturn.Add(GetRowParameter("DisableTimer", "DisableTimer", function.DisableTimeout,
                                         EditorTypeTimeEditor, Visibility.Visible, rowFunctionVm));

            return toReturn;
        }

        /// <summary>
        /// Asset overload: the row name is the caller's custom text, and the asset supplies the
        /// additional name, unit, value and limits. ParameterId is read through .Value.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId, FunctionOptionBase parameter,
            Asset asset, string CustomName, string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var vm = new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter, asset),

                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                ParameterId = parameter.ParameterId.Value,
                IsGroupRow = false,

                ParameterEditor = editorType,
                IsEditButtonVisible = visibility,
                ParameterSystemName = parameter.Identifier.SystemName,


                ParameterName = CustomName,
                ParameterAdditionalName = asset.LocalizationKey == null ? String.Empty : asset.LocalizationKey.Localize(),
                ParameterMeasureUnit = asset.MeasureUnit == null ? String.Empty : asset.MeasureUnit.SymbolLocalizationKey.Localize()
            };
            // With the time editor an int asset is read as seconds, so 3661 becomes TimeSpan
            // 01:01:01. Any other editor or asset type shows the asset's text form.
            if (editorType == EditorTypeTimeEditor && asset is AssetInt assetInt)
            {
                var time = new TimeSpan(0, 0, 0, assetInt.CurrentValue);
                // Current and stored values are set to the same value before CheckUserChange runs.
                vm.ParameterCurrentValue = vm.ParameterCurrentValueStored = time;
            }
            else
            {
                vm.ParameterCurrentValue = vm.ParameterCurrentValueStored = asset.GetValueAsText();
            }


            // Limits are copied only for int and double assets; any other asset type leaves min
            // and max unset.
            if (asset is AssetInt)
            {
                var intAsset = asset as AssetInt;
                vm.ParameterMinValue = intAsset.Min;
                vm.ParameterMaxValue = intAsset.Max;
            }
            else if (asset is AssetDouble)
            {
                var assetDouble = asset as AssetDouble;
                vm.ParameterMinValue = assetDouble.Min;
                vm.ParameterMaxValue = assetDouble.Max;
            }

            vm.CheckUserChange();
            return vm;
        }

        /// <summary>
        /// FunctionOptionInt overload: the name and unit come from the option and its content, not
        /// from a caller-supplied key.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId, FunctionOptionInt parameter,
            string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var vm = new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),

                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                ParameterId = parameter.ParameterId.Value,
                IsGroupRow = false,

                ParameterEditor = editorType,
                IsEditButtonVisible = visibility,
                ParameterSystemName = parameter.Identifier.SystemName,

                ParameterName = parameter.LocalizationKey == null ? String.Empty : parameter.LocalizationKey.Localize(),
                ParameterMeasureUnit = parameter.Content.MeasureUnit == null ? String.Empty : parameter.Content.MeasureUnit.SymbolLocalizationKey.Localize(),
            };
            // The pattern "is var" always matches, so the null check is the real test: with the
            // time editor, any non-null content is shown as a TimeSpan of its CurrentValue
            // seconds.
            if (editorType == EditorTypeTimeEditor && parameter.Content is var assetInt && assetInt != null)
            {
                var time = new TimeSpan(0, 0, 0, assetInt.CurrentValue);
                vm.ParameterCurrentValue = vm.ParameterCurrentValueStored = time;
            }
            else
            {
                vm.ParameterCurrentValue = vm.ParameterCurrentValueStored = parameter.Content.GetValueAsText();
            }
            // Int limits are always copied from the option's content.
            vm.ParameterMinValue = parameter.Content.Min;
            vm.ParameterMaxValue = parameter.Content.Max;
            vm.CheckUserChange();
            return vm;
        }

        /// <summary>
        /// Double overload: the raw Value is stored rather than its text, and there is no
        /// time-editor branch.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId, FunctionOptionDouble parameter,
           string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var vm = new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),

                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                ParameterId = parameter.ParameterId.Value,
                IsGroupRow = false,

                ParameterEditor = editorType,
                IsEditButtonVisible = visibility,
                ParameterSystemName = parameter.Identifier.SystemName,

                ParameterName = parameter.LocalizationKey == null ? String.Empty : parameter.LocalizationKey.Localize(),
                ParameterMeasureUnit = parameter.Content.MeasureUnit == null ? String.Empty : parameter.Content.MeasureUnit.SymbolLocalizationKey.Localize(),
            };
            vm.ParameterCurrentValue = vm.ParameterCurrentValueStored = parameter.Content.Value;
            vm.ParameterMinValue = parameter.Content.Min;
            vm.ParameterMaxValue = parameter.Content.Max;
            vm.CheckUserChange();
            return vm;
        }

        /// <summary>
        /// Bool overload: the raw value is stored and no min or max is set.
        /// </summary>
        private static SubRowFunctionParameterViewModel GetRowParameter(string parameterOwnerKeyId, string parameterKeyId, FunctionOptionBool parameter,
           string editorType, Visibility visibility, RowFunctionViewModel rowFunction)
        {
            var vm = new SubRowFunctionParameterViewModel(rowFunction)
            {
                DictionaryKey = DictionaryKeyBuilder.GetKey(parameter),

                ParameterOwnerKeyId = parameterOwnerKeyId,
                ParameterKeyId = parameterKeyId,
                ParameterId = parameter.ParameterId.Value,
                IsGroupRow = false,

                ParameterEditor = editorType,
                IsEditButtonVisible = visibility,
                ParameterSystemName = parameter.Identifier.SystemName,

                ParameterName = parameter.LocalizationKey == null ? String.Empty : parameter.LocalizationKey.Localize(),
                ParameterMeasureUnit = parameter.Content.MeasureUnit == null ? String.Empty : parameter.Content.MeasureUnit.SymbolLocalizationKey.Localize(),
            };
            vm.ParameterCurrentValue = vm.ParameterCurrentValueStored = parameter.Content.Value;
            vm.CheckUserChange();
            return vm;
        }


        #endregion Group option parameters

        #region Function states

        /// <summary>
        /// Gets the status of the rows function aditional.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        protected static IEnumerable<SubRowFunctionStateAdditionalViewModel> GetRowsFunctionStateAdditional(FnAstronomicalClock function)
        {

            // Five status rows, none with a unit symbol: sunrise and sunset times, sunrise and
            // sunset events, and the disable timer. Like the parameter rows, they are collected in
            // a HashSet.
            return new HashSet<SubRowFunctionStateAdditionalViewModel>()
            {
                //STATE
                GetRowFunctionStateAdditional(function.Status,
                function.Status.SunRiseTime, Localization.Keys.Function.AstronomicalClock.Parameters.Status.TimeSunrise, Localization.Keys.MeasureUnit.Symbol.None),

                GetRowFunctionStateAdditional(function.Status,
               function.Status.SunSetTime, Localization.Keys.Function.AstronomicalClock.Parameters.Status.TimeSunset, Localization.Keys.MeasureUnit.Symbol.None),

                GetRowFunctionStateAdditional(function.Status,
               function.Status.SunRiseEvent, Localization.Keys.Function.AstronomicalClock.Parameters.Status.EventSunrise, Localization.Keys.MeasureUnit.Symbol.None),

                GetRowFunctionStateAdditional(function.Status,
               function.Status.SunSetEvent, Localization.Keys.Function.AstronomicalClock.Parameters.Status.EventSunset, Localization.Keys.MeasureUnit.Symbol.None),

                GetRowFunctionStateAdditional(function.Status,
               function.Status.TimerDisable, Localization.Keys.Function.AstronomicalClock.Parameters.Status.DisableTimer, Localization.Keys.MeasureUnit.Symbol.None),

            };
        }
        #endregion Function states

        #endregion Functions private members



    }
}
