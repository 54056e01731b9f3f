/*
 * Refreshes a function row's icon visibilities and diagnostic state rows from the live data of a
 * car heating function. Both overrides cast the incoming legacy event to the car heating type and
 * do nothing when it is some other event type. UpdateIcons toggles the override and
 * automation-disabled icons. UpdateAdditionalState writes localized text into the UserMenu,
 * OverrideOff, OverrideOn, Feedback and Temperature diagnostic rows through the inherited
 * UpdateStateRowByDiagnosticFamily, and shows the temperature in the first additional label.
 */
using FENTATIA.Extensions;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Parameters.v2.Events.LegacyFunctionEvent;
using FENTATIA.Model.Helpers;
using System.Windows;
using FENTATIA.Model.Installation;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.Legacy.LegacyLiveData
{
    public class CarHeatingFunction : LiveData
    {
        protected override void UpdateIcons(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionCarHeating carHeatingLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionCarHeating;
            if (carHeatingLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            // Each icon follows one flag of the event; DisableOn and DisableOff are set as
            // opposites, so exactly one of that pair is visible.
            rowToUpdate.OverrideOnActiveVisibility = carHeatingLiveDataOptionLegacyEvent.IsOverrideOn ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.OverrideOffActiveVisibility = carHeatingLiveDataOptionLegacyEvent.IsOverrideOff ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOnVisibility = carHeatingLiveDataOptionLegacyEvent.IsAutomationDisabled ? Visibility.Visible : Visibility.Collapsed;
            rowToUpdate.DisableOffVisibility = carHeatingLiveDataOptionLegacyEvent.IsAutomationDisabled ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override void UpdateAdditionalState(RowFunctionViewModel rowToUpdate, Model.Parameters.v2.Events.LiveDataOptionLegacyFunction liveDataOptionLegacyEvent)
        {
            LiveDataOptionLegacyFunctionCarHeating carHeatingLiveDataOptionLegacyEvent = liveDataOptionLegacyEvent as LiveDataOptionLegacyFunctionCarHeating;
            if (carHeatingLiveDataOptionLegacyEvent == null)
            {
                return;
            }

            // Celsius is the starting text, so an installation unit other than C or F still shows
            // the Celsius label.
            string temperatureMeasureUnit = MeasureUnits.C.Localize();
            switch (Installation.GetInstance().Document.TemperatureMeasureUnit)
            {
                case MeasureUnits.C: temperatureMeasureUnit = MeasureUnits.C.Localize(); break;
                case MeasureUnits.F: temperatureMeasureUnit = MeasureUnits.F.Localize(); break;
            }

            // For each flag, true selects the localized disabled label and false the enabled
            // label; for Feedback, any value above zero counts as true.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.UserMenu, carHeatingLiveDataOptionLegacyEvent.LiveObjectUid, carHeatingLiveDataOptionLegacyEvent.IsAutomationDisabled ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OverrideOff, carHeatingLiveDataOptionLegacyEvent.LiveObjectUid, carHeatingLiveDataOptionLegacyEvent.IsOverrideOff ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.OverrideOn, carHeatingLiveDataOptionLegacyEvent.LiveObjectUid, carHeatingLiveDataOptionLegacyEvent.IsOverrideOn ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Feedback, carHeatingLiveDataOptionLegacyEvent.LiveObjectUid, carHeatingLiveDataOptionLegacyEvent.AddState_Feedback > 0 ? ModelLabels.DisabledLowerCase.Localize() : ModelLabels.EnabledLowerCase.Localize());
            // A missing temperature is written as the type's default value followed by a space and
            // the unit, so this row is never left blank.
            UpdateStateRowByDiagnosticFamily(rowToUpdate, DiagnosticFamily.Temperature, carHeatingLiveDataOptionLegacyEvent.LiveObjectUid, carHeatingLiveDataOptionLegacyEvent.AddState_Temperature.GetValueOrDefault() + " " + temperatureMeasureUnit);

            // Unlike the diagnostic row, the label is hidden and emptied when no temperature
            // arrived, and its text has no space between value and unit.
            rowToUpdate.AdditionalLabel1Visibility = carHeatingLiveDataOptionLegacyEvent.AddState_Temperature.HasValue
                ? Visibility.Visible
                : Visibility.Collapsed;
            rowToUpdate.AdditionalLabel1Content = carHeatingLiveDataOptionLegacyEvent.AddState_Temperature.HasValue
                ? carHeatingLiveDataOptionLegacyEvent.AddState_Temperature.Value + temperatureMeasureUnit
                : string.Empty;
        }
    }
}
