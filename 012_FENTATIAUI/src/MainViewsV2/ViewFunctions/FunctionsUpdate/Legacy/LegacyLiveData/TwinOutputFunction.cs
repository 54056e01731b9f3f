/*
 * Shows a twin output function's work hour counter in the row's first extra label. UpdateIcons
 * first checks that the event carries twin output data, then looks up the row's function in the
 * installation by FxId. It then picks a wrapper by exact part number to read whether the counter
 * is set to minutes or hours. A part number other than the analogue and digital ones, an absent
 * counter, or a row id that does not resolve to an IFunction all leave the row unchanged.
 */
using System;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    /// <summary>
    /// Represents manage live data for function twin output.
    /// </summary>
    /// <seealso cref="LiveData" />
    public class TwinOutputFunction : LiveData
    {
        /// <summary>
        /// Method to update the rows' icons based on received function information.
        /// </summary>
        /// <param name="rowToUpdate">The row to update.</param>
        /// <param name="liveDataOptionLegacyEvent">The live data options event information.</param>
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            // A null event, or an event for another function type, fails this test, and the row is
            // left as it was.
            if (!(liveDataOptionLegacyEvent is LiveDataOptionLegacyFunctionTwinOutput functionInformation))
            {
                return;
            }

            // A lookup that yields anything other than an IFunction, null included, ends the
            // update here.
            if (!(Model.Installation.Installation.GetInstance()[rowToUpdate.FxId] is Model.Interfaces.IFunction function))
            {
                return;
            }

            // The string comparison is exact and case-sensitive, so only these two part numbers
            // produce any output.
            if (function.PartNumber == "FN__TwinAnalogueOutput001")
            {
                var twinAnalogueOutput = new Model.PredefinedFunctions.FnTwinAnalogueOutput001(function);

                if (functionInformation.WorkHourCounter.HasValue)
                {
                    rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;

                    // When WorkHourSettingMinute is true the minute symbol is used; otherwise the
                    // hour symbol is used.
                    string measureUnitInMinuteOrHour = twinAnalogueOutput.PumpOptions.WorkHourSettingMinute.CurrentValue ? MeasureUnits.Minute.LocalizeSymbol() : MeasureUnits.Hour.LocalizeSymbol();

                    // The counter is rounded to two decimals, followed directly by the unit with
                    // no space, and then a line break. For example, 12.347 with the hour setting
                    // gives the localized label, "  : 12.35" and the hour symbol.
                    rowToUpdate.AdditionalLabel1Content = UILabels.WorkHourCounter.Localize() + "  : " + Math.Round(functionInformation.WorkHourCounter.Value, 2) + measureUnitInMinuteOrHour + Environment.NewLine;
                }
            }
            else if (function.PartNumber == "FN__TwinDigitalOutput001")
            {
                // The digital branch differs only in the wrapper type used to read the same pump
                // option. It formats the counter identically.
                var twinDigitalOutput = new Model.PredefinedFunctions.FnTwinDigitalOutput001(function);

                if (functionInformation.WorkHourCounter.HasValue)
                {
                    rowToUpdate.AdditionalLabel1Visibility = Visibility.Visible;

                    string measureUnitInMinuteOrHour = twinDigitalOutput.PumpOptions.WorkHourSettingMinute.CurrentValue ? MeasureUnits.Minute.LocalizeSymbol() : MeasureUnits.Hour.LocalizeSymbol();

                    rowToUpdate.AdditionalLabel1Content = UILabels.WorkHourCounter.Localize() + "  : " + Math.Round(functionInformation.WorkHourCounter.Value, 2) + measureUnitInMinuteOrHour + Environment.NewLine;
                }
            }
        }
    }
}
