/*
 * Turns a rollerblind or window-control live-data update into on-screen state for one function
 * row. UpdateIcons sets the override and automation icons, fills up to four extra labels
 * (position, lux, wind, temperature) and switches the day/night and wind icons.
 * UpdateAdditionalState looks the function up in the installation and picks a branch by its part
 * number. It writes On/Off and percentage text into the diagnostic sub-rows, then puts the
 * function's overall state text on each cached consumed-signal sub-row. Both methods do nothing
 * unless the event is the rollerblind-specific option type.
 */
using System;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.IO;
using static FENTATIA.Localization.Keys.Windows.MainWindow;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using ConsumedSignal = FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Builds on LiveData, whose _rowCache, _liveDataOptionLegacyEvent and UpdateStateRowBy…
    /// helpers are used below.
    /// </summary>
    public class RollerblindFunction : LiveData
    {
        /// <summary>
        /// Only sets visibilities and label text on rowToUpdate, and reads just the event's flags
        /// and optional readings.
        /// </summary>
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, FENTATIA.Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            var concreteLiveDataOption = liveDataOptionLegacyEvent as FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent.LiveDataOptionLegacyFunctionRollerblind;
            // A different option type gives null from the as-cast, and the row is then left
            // exactly as it was.
            if (concreteLiveDataOption == null) return;
            rowToUpdate.OverrideOnActiveVisibility = concreteLiveDataOption.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = concreteLiveDataOption.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            // The DisableOn and DisableOff icons are complements of the same flag, so exactly one
            // of them is visible at any time.
            rowToUpdate.DisableOnVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = concreteLiveDataOption.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
            // Each extra label is shown and filled only when its reading is present; an absent
            // reading leaves that label's earlier visibility and text untouched rather than hiding
            // it.
            if (concreteLiveDataOption.MovementAndTiltPosition.HasValue)
            {
                rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;
                // The raw MovementAndTiltPosition word is decoded by MovementAndTiltHelper, and
                // its text form becomes label 1.
                rowToUpdate.AdditionalLabel1Content = MovementAndTiltHelper.GetPositionFromWord(concreteLiveDataOption.MovementAndTiltPosition.Value).GetMovementAndTiltingAsText();
            }
            if (concreteLiveDataOption.LuxValue.HasValue)
            {
                rowToUpdate.AdditionalLabel2Visibility = System.Windows.Visibility.Visible;
                // The number is rounded to the digit count set for the luminance unit, and the
                // unit text follows with no space: with 1 digit, 123.456 shows as "<prefix>:
                // 123.5" plus the localized unit.
                rowToUpdate.AdditionalLabel2Content = ModelLabels.AdditionalParameter.Localize() + ": " + Math.Round(concreteLiveDataOption.LuxValue.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.Luminance)) + MeasureUnits.Luminance.Localize();
            }
            if (concreteLiveDataOption.WindValue.HasValue)
            {
                rowToUpdate.AdditionalLabel3Visibility = System.Windows.Visibility.Visible;
                rowToUpdate.AdditionalLabel3Content = ModelLabels.AdditionalParameter2.Localize() + ": " + Math.Round(concreteLiveDataOption.WindValue.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.WindSpeed)) + MeasureUnits.WindSpeed.Localize();
            }
            if (concreteLiveDataOption.TemperatureValue.HasValue)
            {
                // The symbol is the Celsius one only when the installation document is set to
                // CentigradeDegrees; any other setting shows the Fahrenheit symbol.
                var unit = Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.CentigradeDegrees ? MeasureUnits.CentigradeDegrees.LocalizeSymbol() : MeasureUnits.FahrenheitDegrees.LocalizeSymbol();
                rowToUpdate.AdditionalLabel4Visibility = System.Windows.Visibility.Visible;
                // The rounding digits come from the FahrenheitDegrees setting whichever symbol is
                // shown.
                rowToUpdate.AdditionalLabel4Content = ModelLabels.AdditionalParameter3.Localize() + ": " + Math.Round(concreteLiveDataOption.TemperatureValue.Value, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(MeasureUnits.FahrenheitDegrees)) + unit;
            }
            // Despite its name, this interval value drives both the luxmeter day/night icons and
            // the wind icons; any value not listed leaves all four icons unchanged.
            if (concreteLiveDataOption.ActiveWindIntervalSysName.HasValue)
            {
                switch (concreteLiveDataOption.ActiveWindIntervalSysName.Value)
                {
                    // Both "InProtection" intervals, day or night, show the night icon and hide
                    // the day one; both "ExitProtection" intervals do the reverse.
                    case IntervalSystemNames.DayHoursLuxmeterInProtection:
                        rowToUpdate.LuxmeterNightVisibility = Visibility.Visible;
                        rowToUpdate.LuxmeterDayVisibility = Visibility.Collapsed;
                        break;
                    case IntervalSystemNames.DayHoursLuxmeterExitProtection:
                        rowToUpdate.LuxmeterNightVisibility = Visibility.Collapsed;
                        rowToUpdate.LuxmeterDayVisibility = Visibility.Visible;
                        break;
                    case IntervalSystemNames.NightHoursLuxmeterInProtection:
                        rowToUpdate.LuxmeterNightVisibility = Visibility.Visible;
                        rowToUpdate.LuxmeterDayVisibility = Visibility.Collapsed;
                        break;
                    case IntervalSystemNames.NightHoursLuxmeterExitProtection:
                        rowToUpdate.LuxmeterNightVisibility = Visibility.Collapsed;
                        rowToUpdate.LuxmeterDayVisibility = Visibility.Visible;
                        break;
                    // The plain DayHours and NightHours cases hide only one icon and leave the
                    // other icon's visibility as it was.
                    case IntervalSystemNames.DayHours:
                        rowToUpdate.LuxmeterNightVisibility = Visibility.Collapsed;
                        break;
                    case IntervalSystemNames.NightHours:
                        rowToUpdate.LuxmeterDayVisibility = Visibility.Collapsed;
                        break;
                    // The two wind cases are opposites, so after either one exactly one of
                    // WindWeak and WindStrong is visible.
                    case IntervalSystemNames.WindWeak:
                        rowToUpdate.WindStrongVisibility = Visibility.Collapsed;
                        rowToUpdate.WindWeakVisibility = Visibility.Visible;
                        break;
                    case IntervalSystemNames.WindStrong:
                        rowToUpdate.WindStrongVisibility = Visibility.Visible;
                        rowToUpdate.WindWeakVisibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the diagnostic sub-rows under rowToUpdate from the event. It needs the function
        /// behind the row's FxId in the installation, and it handles only three part numbers.
        /// </summary>
        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, FENTATIA.Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            var concreteLiveDataOption = liveDataOptionLegacyEvent as FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent.LiveDataOptionLegacyFunctionRollerblind;
            if (concreteLiveDataOption == null) return;
            // The installation singleton is indexed by the row's function id; the result is used
            // only if it is an IFunction.
            var existsSignal = Installation.GetInstance()[rowToUpdate.FxId];
            var functionRollerBlind001 = existsSignal as IFunction;
            // A missing id or a non-function object stops the update here, after the event type
            // check has already passed.
            if (functionRollerBlind001 == null) return;
            // The part-number string picks the typed wrapper and the diagnostic families; any
            // other part number falls through every branch and nothing is written.
            if (functionRollerBlind001.PartNumber == "FN__Rollerblind001")
            {
                // The wrapper gives access to the function's SignalStatus and ControlledOutput,
                // which the generic IFunction does not expose here.
                var parsedSignal = new FnRollerblind001(functionRollerBlind001);
                if (parsedSignal == null) return;
                // The InAutomation row reads On when IsAutomationDisabled is true and Off
                // otherwise, following the flag as it stands.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InAutomation, concreteLiveDataOption.LiveObjectUid, 
                    concreteLiveDataOption.IsAutomationDisabled ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOpenOverrideOn, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsOverrideOn ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOpenOverrideOff, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsOverrideOff ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                if (concreteLiveDataOption.PositionMovement.HasValue)
                {
                    // Movement percentage goes to the RestartRowLiveData family row; for example,
                    // a value of 40 is shown as "40 %".
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.RestartRowLiveData, concreteLiveDataOption.LiveObjectUid, concreteLiveDataOption.PositionMovement.Value + " %");
                }
                if (concreteLiveDataOption.PositionTilt.HasValue)
                {
                    // Tilt percentage is written only in this FN__Rollerblind001 branch, into the
                    // ManageRowLiveDataState family row.
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.ManageRowLiveDataState, concreteLiveDataOption.LiveObjectUid, concreteLiveDataOption.PositionTilt.Value + " %");
                }
                if (concreteLiveDataOption.OnUp.HasValue)
                {
                    // Up and Down rows are touched only when the event reports them, so a missing
                    // value keeps the row's previous text.
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Up, concreteLiveDataOption.LiveObjectUid,
                        concreteLiveDataOption.OnUp.Value ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                }
                if (concreteLiveDataOption.OnDown.HasValue)
                {
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Down, concreteLiveDataOption.LiveObjectUid,
                        concreteLiveDataOption.OnDown.Value ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                }
                if (concreteLiveDataOption.MovementAndTiltPosition.HasValue)
                {
                    var translatePosition = MovementAndTiltHelper.GetPositionFromWord(concreteLiveDataOption.MovementAndTiltPosition.Value);
                    // Unlike the family-based rows, the decoded position text is matched to a row
                    // by the UId of the wrapper's SignalStatus signal.
                    this.UpdateStateRowBySignalId(rowToUpdate, parsedSignal.SignalStatus.UId, translatePosition.GetMovementAndTiltingAsText());
                }
                // Every signal consumed by the controlled output may have its own cached sub-row,
                // keyed by the signal together with this function.
                foreach(var consumedSignalObject in parsedSignal.ControlledOutput.ConsumedSignals())
                {
                    var key = DictionaryKeyBuilder.GetKey(consumedSignalObject, functionRollerBlind001);
                    // Signals without a cached row, or whose cached row is not a consumed-signal
                    // sub-row, are skipped.
                    if (this._rowCache.ContainsKey(key))
                    {
                        if(this._rowCache[key] is SubRowFunctionConsumedSignalViewModel targetRow)
                        {
                            // All matched sub-rows get the same function-level state text, with
                            // the tooltip mirroring it. The text is built from the base class's
                            // stored _liveDataOptionLegacyEvent, not from the method argument.
                            targetRow.LiveValueTooltip = targetRow.LiveValue = ManageMainFunctionState.GetFunctionState(functionRollerBlind001.StateLabel, this._liveDataOptionLegacyEvent.LiveObjectState, functionRollerBlind001);
                        }
                    }
                }
            }
            else if (functionRollerBlind001.PartNumber == "FN__Rollerblind002")
            {
                // FN__Rollerblind002 follows the 001 steps except for the tilt row, which this
                // branch never writes.
                var parsedSignal = new FnRollerblind002(functionRollerBlind001);
                if (parsedSignal == null) return;
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InAutomation, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsAutomationDisabled ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOpenOverrideOn, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsOverrideOn ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InOpenOverrideOff, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsOverrideOff ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                if (concreteLiveDataOption.PositionMovement.HasValue)
                {
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.RestartRowLiveData, concreteLiveDataOption.LiveObjectUid, concreteLiveDataOption.PositionMovement.Value + " %");
                }
                if (concreteLiveDataOption.OnUp.HasValue)
                {
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Up, concreteLiveDataOption.LiveObjectUid,
                        concreteLiveDataOption.OnUp.Value ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                }
                if (concreteLiveDataOption.OnDown.HasValue)
                {
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Down, concreteLiveDataOption.LiveObjectUid,
                        concreteLiveDataOption.OnDown.Value ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                }
                if (concreteLiveDataOption.MovementAndTiltPosition.HasValue)
                {
                    var translatePosition = MovementAndTiltHelper.GetPositionFromWord(concreteLiveDataOption.MovementAndTiltPosition.Value);
                    this.UpdateStateRowBySignalId(rowToUpdate, parsedSignal.SignalStatus.UId, translatePosition.GetMovementAndTiltingAsText());
                }
                foreach (var consumedSignalObject in parsedSignal.ControlledOutput.ConsumedSignals())
                {
                    var key = DictionaryKeyBuilder.GetKey(consumedSignalObject, functionRollerBlind001);
                    if (this._rowCache.ContainsKey(key))
                    {
                        if (this._rowCache[key] is SubRowFunctionConsumedSignalViewModel targetRow)
                        {
                            targetRow.LiveValueTooltip = targetRow.LiveValue = ManageMainFunctionState.GetFunctionState(functionRollerBlind001.StateLabel, this._liveDataOptionLegacyEvent.LiveObjectState, functionRollerBlind001);
                        }
                    }
                }
            }
            else if (functionRollerBlind001.PartNumber == "FN__WindowControl001")
            {
                // FN__WindowControl001 uses the same steps and writes no tilt row.
                var parsedSignal = new FnWindowControl001(functionRollerBlind001);
                if (parsedSignal == null) return;
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InAutomation, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsAutomationDisabled ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                // For window control, the override flags go to the InClose override families
                // instead of the InOpen ones.
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InCloseOverrideOn, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsOverrideOn ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.InCloseOverrideOff, concreteLiveDataOption.LiveObjectUid,
                    concreteLiveDataOption.IsOverrideOff ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                // Here the movement row is written even without a value: a null nullable
                // concatenates as an empty string, so the row then reads " %".
                UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.RestartRowLiveData, concreteLiveDataOption.LiveObjectUid, concreteLiveDataOption.PositionMovement + " %");
                if (concreteLiveDataOption.OnUp.HasValue)
                {
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Up, concreteLiveDataOption.LiveObjectUid,
                        concreteLiveDataOption.OnUp.Value ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                }
                if (concreteLiveDataOption.OnDown.HasValue)
                {
                    UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Down, concreteLiveDataOption.LiveObjectUid,
                        concreteLiveDataOption.OnDown.Value ? ModelLabels.On.Localize() : ModelLabels.Off.Localize());
                }
                if (concreteLiveDataOption.MovementAndTiltPosition.HasValue)
                {
                    var translatePosition = MovementAndTiltHelper.GetPositionFromWord(concreteLiveDataOption.MovementAndTiltPosition.Value);
                    this.UpdateStateRowBySignalId(rowToUpdate, parsedSignal.SignalStatus.UId, translatePosition.GetMovementAndTiltingAsText());
                }
                // The consumed-signal refresh repeats the rollerblind branches: same key, same
                // cache filter, same shared state text.
                foreach (var consumedSignalObject in parsedSignal.ControlledOutput.ConsumedSignals())
                {
                    var key = DictionaryKeyBuilder.GetKey(consumedSignalObject, functionRollerBlind001);
                    if (this._rowCache.ContainsKey(key))
                    {
                        if (this._rowCache[key] is SubRowFunctionConsumedSignalViewModel targetRow)
                        {
                            targetRow.LiveValueTooltip = targetRow.LiveValue = ManageMainFunctionState.GetFunctionState(functionRollerBlind001.StateLabel, this._liveDataOptionLegacyEvent.LiveObjectState, functionRollerBlind001);
                        }
                    }
                }
            }
        }
    }
}
