/*
 * Maps a temperature zone function's live snapshot onto its row in the functions view. UpdateIcons
 * sets the heating and cooling override icons and the automation-disable pair. It also shows one
 * active threshold icon for each of the heating and cooling sides, and writes room, external and
 * system temperature texts into the three extra labels. UpdateAdditionalState sends override
 * flags, analogue output levels, room temperature and the active setpoints to diagnostic state
 * rows through UpdateStateRowByDiagnosticFamily, each keyed by the function's LiveObjectUid. Both
 * methods return at once unless the event is a temperature zone event, and any absent optional
 * value leaves its icon, label or state row as it was.
 */
using System;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.MainViewsV2.ViewFunctions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Represents manage live data for temperature zone function.
    /// </summary>
    /// <seealso cref="LiveData" />
    public class TemperatureZoneFunction : LiveData
    {
        /// <summary>
        /// Method to update the rows' icons based on received function information.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="liveDataOptionLegacyEvent">The live data options event information.</param>
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // A null event, or an event for another function type, fails this test, so neither
            // icons nor labels are changed.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionTemperatureZone functionInformation))
            {
                return;
            }

            // Each override has an active and a not-active icon driven by the same flag with
            // opposite results. Exactly one of the two is visible after this line runs; for
            // example, IsOverride_HeatOn true shows the active icon and collapses the not-active
            // one.
            rowToUpdate.TempHeatOverrideOnActiveVisibility = functionInformation.IsOverride_HeatOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.TempHeatOverrideOnNotActiveVisibility = functionInformation.IsOverride_HeatOn ? Visibility.Collapsed : Visibility.Visible;

            // The heat-off override follows the same active/not-active pairing as heat-on, using
            // its own flag.
            rowToUpdate.TempHeatOverrideOffActiveVisibility = functionInformation.IsOverride_HeatOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.TempHeatOverrideOffNotActiveVisibility = functionInformation.IsOverride_HeatOff ? Visibility.Collapsed : Visibility.Visible;

            // The cooling overrides repeat the pairing for cool-on and cool-off, independent of
            // the heating flags.
            rowToUpdate.TempCoolOverrideOnActiveVisibility = functionInformation.IsOverride_CoolOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.TempCoolOverrideOnNotActiveVisibility = functionInformation.IsOverride_CoolOn ? Visibility.Collapsed : Visibility.Visible;

            rowToUpdate.TempCoolOverrideOffActiveVisibility = functionInformation.IsOverride_CoolOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.TempCoolOverrideOffNotActiveVisibility = functionInformation.IsOverride_CoolOff ? Visibility.Collapsed : Visibility.Visible;

            // The automation-disable pair uses the same rule: Visible on the on-icon always comes
            // with Collapsed on the off-icon.
            rowToUpdate.DisableOnVisibility = functionInformation.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = functionInformation.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;

            // If the snapshot has no heating threshold, none of the five heating threshold icons
            // is touched, so they keep the state from the last update that carried one.
            if (functionInformation.HeatTxActive.HasValue)
            {
                // Every case sets all five heating icons and shows only the one for the reported
                // threshold. For example, T2 leaves TempHeatT2Visibility Visible and the other
                // four Collapsed. A value outside these five cases changes nothing.
                switch (functionInformation.HeatTxActive.Value)
                {
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.T1:
                        rowToUpdate.TempHeatT1Visibility = Visibility.Visible;
                        rowToUpdate.TempHeatT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTManVisibility = Visibility.Collapsed;
                        break;
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.T2:
                        rowToUpdate.TempHeatT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT2Visibility = Visibility.Visible;
                        rowToUpdate.TempHeatT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTManVisibility = Visibility.Collapsed;
                        break;
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.T3:
                        rowToUpdate.TempHeatT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT3Visibility = Visibility.Visible;
                        rowToUpdate.TempHeatTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTManVisibility = Visibility.Collapsed;
                        break;
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.TOff:
                        rowToUpdate.TempHeatT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTOffVisibility = Visibility.Visible;
                        rowToUpdate.TempHeatTManVisibility = Visibility.Collapsed;
                        break;
                    // TManual has its own icon, separate from the numbered thresholds and from
                    // TOff.
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.TManual:
                        rowToUpdate.TempHeatT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempHeatTManVisibility = Visibility.Visible;
                        break;
                }
            }

            // Cooling thresholds use their own five icons with the same one-visible-of-five rule.
            // An absent or unmatched value is handled as on the heating side above.
            if (functionInformation.CoolTxActive.HasValue)
            {
                switch (functionInformation.CoolTxActive.Value)
                {
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.T1:
                        rowToUpdate.TempCoolT1Visibility = Visibility.Visible;
                        rowToUpdate.TempCoolT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTManVisibility = Visibility.Collapsed;
                        break;
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.T2:
                        rowToUpdate.TempCoolT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT2Visibility = Visibility.Visible;
                        rowToUpdate.TempCoolT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTManVisibility = Visibility.Collapsed;
                        break;
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.T3:
                        rowToUpdate.TempCoolT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT3Visibility = Visibility.Visible;
                        rowToUpdate.TempCoolTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTManVisibility = Visibility.Collapsed;
                        break;
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.TOff:
                        rowToUpdate.TempCoolT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTOffVisibility = Visibility.Visible;
                        rowToUpdate.TempCoolTManVisibility = Visibility.Collapsed;
                        break;
                    case LiveSignalInfo_TemperatureZoneFunction.Thresholds.TManual:
                        rowToUpdate.TempCoolT1Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT2Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolT3Visibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTOffVisibility = Visibility.Collapsed;
                        rowToUpdate.TempCoolTManVisibility = Visibility.Visible;
                        break;
                }
            }

            // Label 1 is made visible here but never collapsed by this method, so an earlier room
            // temperature text stays on screen when a later snapshot has none.
            if (functionInformation.TRoom.HasValue)
            {
                rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;
                // Rounding to two decimals and then formatting with "0.0" leaves one decimal
                // place. For example, 21.46 becomes "21.5", followed by a space and the unit
                // symbol. The decimal separator follows the current culture. Any configured unit
                // other than Celsius is shown with the Fahrenheit symbol.
                string temperatureTranslationValue =
                    Math.Round(functionInformation.TRoom.Value, 2).ToString("0.0") + " " +
                    (PredefinedFunctionLiveDataManagement.CurrInstallation.Document.TemperatureMeasureUnit == MeasureUnits.Celsius ? MeasureUnits.Celsius.LocalizeSymbol() : MeasureUnits.Fahrenheit.LocalizeSymbol());

                // The final text is the localized room temperature label, ": " and the formatted
                // value, for example the label followed by ": 21.5" and the unit symbol.
                rowToUpdate.AdditionalLabel1Content = ModelLabels.TemperatureRoom.Localize() + ": " + temperatureTranslationValue;
            }

            // The external temperature goes into label 2 with the same formatting and unit choice
            // as the room temperature. As with label 1, this method shows label 2 but never hides
            // it.
            if (functionInformation.TExternal.HasValue)
            {
                rowToUpdate.AdditionalLabel2Visibility = Visibility.Visible;
                string temperatureTranslationValue =
                Math.Round(functionInformation.TExternal.Value, 2).ToString("0.0") + " " +
                (PredefinedFunctionLiveDataManagement.CurrInstallation.Document.TemperatureMeasureUnit == MeasureUnits.Celsius ? MeasureUnits.Celsius.LocalizeSymbol() : MeasureUnits.Fahrenheit.LocalizeSymbol());

                rowToUpdate.AdditionalLabel2Content = ModelLabels.TemperatureExternal.Localize() + ": " + temperatureTranslationValue;
            }

            // Label 3 is filled only when a system temperature is present, otherwise it keeps
            // earlier content.
            if (functionInformation.TSystem.HasValue)
            {
                rowToUpdate.AdditionalLabel3Visibility = Visibility.Visible;
                string temperatureTranslationValue =
                Math.Round(functionInformation.TSystem.Value, 2).ToString("0.0") + " " +
                (PredefinedFunctionLiveDataManagement.CurrInstallation.Document.TemperatureMeasureUnit == MeasureUnits.Celsius ? MeasureUnits.Celsius.LocalizeSymbol() : MeasureUnits.Fahrenheit.LocalizeSymbol());

                rowToUpdate.AdditionalLabel3Content = ModelLabels.TemperatureSystem.Localize() + ": " + temperatureTranslationValue;
            }
        }

        /// <summary>
        /// Method to update additional state information for example delayontimer and delayofftimer.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="liveDataOptionLegacyEvent">The live data options event information.</param>
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // This is the same type test as in UpdateIcons. Neither method reads values the other
            // writes, so the order in which they run does not matter.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionTemperatureZone functionInformation))
            {
                return;
            }

            // Each flag is turned into a localized Enabled or Disabled text and sent with its
            // diagnostic family and the function's LiveObjectUid. These five rows are updated on
            // every call that passes the type test, unlike the optional values below.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnSmokeAlarmFunction, functionInformation.LiveObjectUid, functionInformation.IsAutomationDisabled ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_HeatingOverrideOn_On, functionInformation.LiveObjectUid, functionInformation.IsOverride_HeatOn ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_HeatingOverrideOn_Off, functionInformation.LiveObjectUid, functionInformation.IsOverride_HeatOff ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_CoolingOverrideOn_On, functionInformation.LiveObjectUid, functionInformation.IsOverride_CoolOn ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_CoolingOverrideOn_Off, functionInformation.LiveObjectUid, functionInformation.IsOverride_CoolOff ? ModelLabels.Enabled.Localize() : ModelLabels.Disabled.Localize());

            // Analogue output levels are rounded to two decimals and sent without a unit or fixed
            // format. For example, 47.126 is sent as "47.13". Rows for absent levels are not
            // updated.
            if (functionInformation.AnalogueOutHeatingValue.HasValue)
            {
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_Heating, functionInformation.LiveObjectUid, Math.Round(functionInformation.AnalogueOutHeatingValue.Value, 2).ToString());
            }

            if (functionInformation.AnalogueOutCoolingValue.HasValue)
            {
                // The cooling output uses the same rounding as the heating output and its own
                // diagnostic family.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_Cooling, functionInformation.LiveObjectUid, Math.Round(functionInformation.AnalogueOutCoolingValue.Value, 2).ToString());
            }

            // The room temperature state row gets the same one-decimal text and unit symbol as
            // label 1 in UpdateIcons, but without the label prefix.
            if (functionInformation.TRoom.HasValue)
            {
                string temperatureTranslationValue =
                    Math.Round(functionInformation.TRoom.Value, 2).ToString("0.0") + " " +
                    (PredefinedFunctionLiveDataManagement.CurrInstallation.Document.TemperatureMeasureUnit == MeasureUnits.Celsius ? MeasureUnits.Celsius.LocalizeSymbol() : MeasureUnits.Fahrenheit.LocalizeSymbol());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_RomTempValue, functionInformation.LiveObjectUid, temperatureTranslationValue);
            }

            // The active cooling setpoint uses the same one-decimal format and unit symbol as the
            // temperatures. It is sent only when present, otherwise its state row is left
            // untouched.
            if (functionInformation.OnCoolActiveSetpoint.HasValue)
            {
                string temperatureTranslationValue =
                    Math.Round(functionInformation.OnCoolActiveSetpoint.Value, 2).ToString("0.0") + " " +
                    (PredefinedFunctionLiveDataManagement.CurrInstallation.Document.TemperatureMeasureUnit == MeasureUnits.Celsius ? MeasureUnits.Celsius.LocalizeSymbol() : MeasureUnits.Fahrenheit.LocalizeSymbol());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_CoolingSetpoint, functionInformation.LiveObjectUid, temperatureTranslationValue);
            }

            // The active heating setpoint follows the same rule as the cooling setpoint, with its
            // own diagnostic family.
            if (functionInformation.OnHeatActiveSetpoint.HasValue)
            {
                string temperatureTranslationValue =
                    Math.Round(functionInformation.OnHeatActiveSetpoint.Value, 2).ToString("0.0") + " " +
                    (PredefinedFunctionLiveDataManagement.CurrInstallation.Document.TemperatureMeasureUnit == MeasureUnits.Celsius ? MeasureUnits.Celsius.LocalizeSymbol() : MeasureUnits.Fahrenheit.LocalizeSymbol());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.FnTemperatureZone_HeatingSetpoint, functionInformation.LiveObjectUid, temperatureTranslationValue);
            }
        }
    }
}
