/*
 * Shows the live values of an analog comparator function in a function row: the on and off timers,
 * the analog input with the unit of the compared signal, and the configured comparison mode.
 * UpdateIcons is empty, so icon state is never changed here. UpdateAdditionalState needs three
 * things: a comparator event, a function found in the installation under the row's FxId, and the
 * FN__AnalogComparator001 part number. If any of these is missing, it returns without touching the
 * row.
 */
using FENTATIA.Extensions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Installation;
using FENTATIA.Common;
using System.Windows;
using System.Linq;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class ComparatorFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionComparator comparatorLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionComparator;
            if (comparatorLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            IFunction function = Installation.GetInstance()[rowToUpdate.FxId] as IFunction;
            if (function == null)
            {
                return;
            }

            // The wrapper is built from the function before the part number is checked and is read
            // only for its Reference and ComparatorMode.
            FnAnalogComparator001 comparator = new FnAnalogComparator001(function);
            if (function.PartNumber != "FN__AnalogComparator001")
            {
                return;
            }

            // The unit text starts as the localized -1 unit value. It is replaced only when the
            // first signal consumed by the comparator reference resolves to an ISignal in the
            // installation; any further consumed signals are ignored.
            string measureUnit = ((MeasureUnits)(-1)).Localize();
            var consumedsignals = comparator.Reference.ConsumedSignals();
            if (consumedsignals.Any())
            {
                ISignal consumedsignal = Installation.GetInstance()[consumedsignals[0].SignalId] as ISignal;
                if (consumedsignal != null)
                {
                    measureUnit = consumedsignal.MeasureUnit.Localize();
                }
            }
            // Labels 1 to 3 are shown only when their value arrived; when a value is absent, the
            // label is collapsed but its content is left as it was.
            rowToUpdate.AdditionalLabel1Visibility = comparatorLiveDataOptionLegacyEvent.TimerOn.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel2Visibility = comparatorLiveDataOptionLegacyEvent.TimerOff.HasValue ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel3Visibility = comparatorLiveDataOptionLegacyEvent.AnalogInputValue.HasValue ? Visibility.Visible : Visibility.Collapsed;
            // Label 4 is always shown; it holds the comparator mode text.
            rowToUpdate.AdditionalLabel4Visibility = Visibility.Visible;

            // The int cast drops any fractional part of the timer value before it is appended
            // after the localized TOn label; TOff below is handled the same way.
            if (comparatorLiveDataOptionLegacyEvent.TimerOn.HasValue)
            {
                rowToUpdate.AdditionalLabel1Content = comparatorLiveDataOptionLegacyEvent.TimerOn.HasValue
                ? ModelLabels.TOn.Localize() + ": " + ((int)comparatorLiveDataOptionLegacyEvent.TimerOn.Value)
                : string.Empty;
            }

            if (comparatorLiveDataOptionLegacyEvent.TimerOff.HasValue)
            {
                rowToUpdate.AdditionalLabel2Content = comparatorLiveDataOptionLegacyEvent.TimerOff.HasValue
                 ? ModelLabels.TOff.Localize() + ": " + ((int)comparatorLiveDataOptionLegacyEvent.TimerOff.Value)
                 : string.Empty;
            }

            // The analog value is appended directly to the unit text, with no space between them.
            if (comparatorLiveDataOptionLegacyEvent.AnalogInputValue.HasValue)
            {
                rowToUpdate.AdditionalLabel3Content = comparatorLiveDataOptionLegacyEvent.AnalogInputValue.HasValue
                  ? comparatorLiveDataOptionLegacyEvent.AnalogInputValue.Value + measureUnit
                  : string.Empty;
            }

            // The mode text is written to label 4, and the first matching mode wins. With no
            // mode set, label 4 keeps its previous content.
            if (comparator.ComparatorMode.LowerThan)
            {
                rowToUpdate.AdditionalLabel4Content = UILabels.LowerThan.Localize();
                return;
            }

            if (comparator.ComparatorMode.HigherThan)
            {
                rowToUpdate.AdditionalLabel4Content = UILabels.HigherThan.Localize();
                return;
            }

            if (comparator.ComparatorMode.InsideInterval)
            {
                rowToUpdate.AdditionalLabel4Content = UILabels.InsideLimits.Localize();
                return;
            }

            // OutsideInterval is the last case checked, so it needs no return.
            if (comparator.ComparatorMode.OutsideInterval)
            {
                rowToUpdate.AdditionalLabel4Content = UILabels.OutsideLimits.Localize();
            }
        }
    }
}
