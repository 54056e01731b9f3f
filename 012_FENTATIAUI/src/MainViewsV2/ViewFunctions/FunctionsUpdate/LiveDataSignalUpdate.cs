/*
 * Handles live-data events for legacy functions. It finds the consumed-signal sub-rows whose cache
 * key contains the key built from the event's object uid, then rewrites each row's value and
 * tooltip from the event's state. Input objects show the rounded state with a unit, or a status
 * text when the state is invalid. Output objects show on or off. The localized texts are read
 * once, when the instance is built, and are reused for every event.
 */
#region

using System;
using OldKeys = FENTATIA.Localization.OldKeys;
using System.Globalization;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.IO.LiveSignals;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Parameters.v2.Events;
using DictionaryKeyBuilder = FENTATIA.UI.MainViewsV2.ViewFunctions.DictionaryKeyBuilder;

#endregion

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate
{
    public class LiveDataSignalUpdate : IPredefinedFunctionLiveDataManagement
    {
        private const string SIGNAL_STATUS_NOT_VALID = "---";
        private readonly string CELSIUSSTR = OldKeys.MeasureUnits.CelsiusDegrees.LocalizeSymbol();
        private readonly string DISCONNECTED = OldKeys.UILabels.Disconnected.Localize();
        private readonly string FAHRENHEITSTR = OldKeys.MeasureUnits.FahrenheitDegrees.LocalizeSymbol();
        private readonly string MOV = OldKeys.UILabels.Mov.Localize();
        private readonly string OFF = OldKeys.UILabels.Off.Localize();
        private readonly string ON = OldKeys.UILabels.On.Localize();
        private readonly string PRE = OldKeys.UILabels.Pre.Localize();
        private readonly string UPDATING = OldKeys.UILabels.Updating.Localize();

        public void Manage(UcFunctionViewModel functionViewModel,
            ILiveDataOptionBase liveDataBaseEvent,
            System.Collections.Generic.Dictionary<string, RowFunctionBaseViewModel> rowCache)
        {
            // Only legacy function events are handled here. Every other event type returns at
            // once.
            if (!(liveDataBaseEvent is LiveDataOptionLegacyFunction liveDataEvent))
                return;

            var stringKey = DictionaryKeyBuilder.GetKeyLiveConsumedSignal(liveDataEvent.LiveObjectUid.GetValueOrDefault());

            // Keys are matched by substring, and the matches are copied into a list before any row
            // is updated.
            foreach (var rowFunction in
                rowCache.Where(p => p.Key.Contains(stringKey)).ToList())
                if (rowFunction.Value is SubRowFunctionConsumedSignalViewModel)
                {
                    var subRow = rowFunction.Value as SubRowFunctionConsumedSignalViewModel;
                    UpdateSignalLiveData(subRow, liveDataEvent);
                }
        }

        /// <summary>
        /// Resolves the event's uid to a signal and picks the text from the object type, the
        /// invalid flag and the signal's work mode. It returns without a change when the uid is not
        /// a signal. Object types outside the switch also leave the row as it is.
        /// </summary>
        private void UpdateSignalLiveData(SubRowFunctionConsumedSignalViewModel csRow, LiveDataOptionLegacyFunction liveData)
        {
            if (!(CurrInstallation[liveData.LiveObjectUid.GetValueOrDefault()] is ISignal signal))
                return;

            switch (liveData.LiveObjectType)
            {
                // Input records (005's object types): the state is a value with the signal's unit.
                case ObjectTypes.ObjectType_DigitalInput:
                case ObjectTypes.ObjectType_AnalogInput:
                case ObjectTypes.ObjectType_BaseSignal:
                {
                    // An invalid state on a signal that has a provider always shows "---", ahead
                    // of the work-mode texts below.
                    if (liveData.IsInvalidState && signal.Provider != null)
                    {
                        csRow.LiveValue = csRow.LiveValueTooltip = SIGNAL_STATUS_NOT_VALID;
                        return;
                    }

                    if (liveData.IsInvalidState)
                    {
                        // An invalid state with no provider shows text by work mode: the updating
                        // text for the analogue and Modbus modes, the invalid-state label for real
                        // digital input or output, and the disconnected text for every other mode.
                        switch (signal.CurrentWorkMode)
                        {
                            case SignalModalities.In_Real_Analogue:
                            case SignalModalities.In_Real_Analogue_kW:
                            case SignalModalities.In_Real_Analogue_Diagnostic_Battery_Level:
                            case SignalModalities.In_Remote_ModBus:
                                csRow.LiveValue = csRow.LiveValueTooltip = UPDATING;
                                break;
                            case SignalModalities.In_Real_Digital:
                            case SignalModalities.Out_Real_Digital:
                                csRow.LiveValue = csRow.LiveValueTooltip = OldKeys.ModelLabels.InvalidState.Localize();
                                break;
                            default:
                                csRow.LiveValue = csRow.LiveValueTooltip = DISCONNECTED;
                                break;
                        }

                        return;
                    }

                    // The DALI type 8 diagnostics show the raw state formatted with the invariant
                    // culture, and a helper builds the tooltip. They get no unit and no rounding.
                    if ((signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8MasterDiagnostic || signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_Diagnostic_Dali8Diagnostic))
                    {
                        csRow.LiveValueTooltip = DimmerDaliType8Helper.GetInstance().GetLiveDataTooltip(signal, liveData.LiveObjectState);
                        csRow.LiveValue = liveData.LiveObjectState.ToString(CultureInfo.InvariantCulture);
                        return;
                    }

                    // Starts from the unit the row already shows. Only the Celsius and Fahrenheit
                    // symbols can be replaced below.
                    var measureUnit = csRow.MeasureUnit;

                    // For work modes other than temperature and energy meter, a row showing either
                    // temperature symbol takes the installation-wide temperature unit. For
                    // example, a row showing the Fahrenheit symbol in an installation set to
                    // Celsius gets the Celsius symbol. Any other unit is kept.
                    if (signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Temp &&
                        signal.CurrentWorkMode != SignalModalities.In_Real_Analogue_Modbus_EnergyMeter)
                        switch (CurrInstallation.Document.TemperatureMeasureUnit)
                        {
                            case MeasureUnits.CelsiusDegrees when measureUnit == CELSIUSSTR || measureUnit == FAHRENHEITSTR:
                                measureUnit = CELSIUSSTR;
                                break;
                            case MeasureUnits.FahrenheitDegrees when measureUnit == CELSIUSSTR || measureUnit == FAHRENHEITSTR:
                                measureUnit = FAHRENHEITSTR;
                                break;
                        }
                    else
                        foreach (var optionRowGroup in signal.AvailableOptions)
                        foreach (var option in optionRowGroup.Value)
                            if (option is OptionAnalogueSignal optionAnalogue)
                                switch (optionAnalogue.MeasureUnitRaw)
                                {
                                    // In the temperature and energy-meter branch, each analogue
                                    // option whose raw unit is Celsius or Fahrenheit overwrites
                                    // the unit, so the last such option wins. When none matches,
                                    // the row's unit stays.
                                    case MeasureUnits.CelsiusDegrees:
                                        measureUnit = CELSIUSSTR;
                                        break;
                                    case MeasureUnits.FahrenheitDegrees:
                                        measureUnit = FAHRENHEITSTR;
                                        break;
                                }

                    // The decimal places come from the signal's own measure unit, not from the
                    // unit shown. With a state of 21.456 and one decimal place, the row shows
                    // "21.5" plus a space and the unit. The number is formatted with the current
                    // culture, unlike the DALI branch.
                    csRow.LiveValue = csRow.LiveValueTooltip =
                        Math.Round(liveData.LiveObjectState, MeasureUnitConversionHelper.GetPadRightValueForCurrenMeasureUnit(signal.MeasureUnit)) + " " +
                        measureUnit;
                    break;
                }
                // Output records: the state shows as on or off.
                case ObjectTypes.ObjectType_DigitalOutput:
                case ObjectTypes.ObjectType_AnalogOutput:
                {
                    // Child signals keep their previous value (the model's signal kinds hold no
                    // enable/disable or on/off work mode that would give them a text), and invalid
                    // state is not checked here.
                    if (signal.RelatedParentSignal != null)
                        break;

                    // The invalid check comes first. After it, any positive state shows on, and
                    // zero or a negative state shows off.
                    if (liveData.IsInvalidState)
                        csRow.LiveValue = csRow.LiveValueTooltip = OldKeys.ModelLabels.InvalidState.Localize();
                    else if (liveData.LiveObjectState > 0)
                        csRow.LiveValue = csRow.LiveValueTooltip = ON;
                    else
                        csRow.LiveValue = csRow.LiveValueTooltip = OFF;

                    break;
                }
            }
        }

        #region properties

        /// <summary>
        /// Each access calls GetInstance again rather than keeping a reference.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();

        #endregion
    }
}
