/*
 * Fills a two-column tooltip grid that shows one numeric value, carried in the control's Tag, as
 * each listed function type would label it. The constructor writes the fixed function-name column
 * once. Each time the main grid becomes visible, grdMain_IsVisibleChanged converts Tag to a double
 * and fills the value column by passing that number to one label generator per row. IsEventTable
 * decides whether every row is filled through GetEventLabel or through GetLevelLabel. Tag and
 * IsEventTable are read only at that moment, so changes made while the tooltip is showing appear
 * the next time the grid becomes visible.
 */
using System.Windows;

using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows
{
    public partial class TooltipDetailsValues
    {
        /// <summary>
        /// Selects the generator method used for the value column: true gives GetEventLabel, false
        /// (the default) gives GetLevelLabel. It is a plain auto-property with no change
        /// notification, so a new value takes effect only on the grid's next visibility change.
        /// </summary>
        public bool IsEventTable { get; set; }

        /// <summary>
        /// Sets only the static title texts. The value labels keep the content the markup gives
        /// them until the grid first becomes visible with a non-null Tag.
        /// </summary>
        public TooltipDetailsValues()
        {
            // Must run before everything below, because it creates the named labels from the
            // markup; each assignment after it would hit a null field without it.
            InitializeComponent();

            // The two column titles and the gate and master-zone-counter rows go through
            // Localize(). The other rows take their Keys entry as content directly.
            lblTitleFx.Content = UILabels.Functions.Localize();
            lblTitleValue.Content = UILabels.Value.Localize();

            // Each title row set here has a matching value row filled in both branches of
            // grdMain_IsVisibleChanged. Adding a function type needs a label in the markup, a
            // title here and one line in each branch.
            lblFxLight.Content = Keys.Function.Light.Standard.FunctionType;
            lblFxDimmer.Content = Keys.Function.Light.Dimmable.FunctionType;
            lblFxConstantLight.Content = Keys.Function.Light.Constant.FunctionType;
            lblFxRollerblinds.Content = Keys.Function.Rollerblind.SimpleCurtain.FunctionType;
            lblFxTiltRollerblinds.Content = Keys.Function.Rollerblind.TiltingCurtain.FunctionType;
            lblFxWindowControl.Content = Keys.Function.Rollerblind.WindowControl.FunctionType;
            lblFxZoneTemperature.Content = Keys.Function.Temperature.Zone.FunctionType;
            // The heating and cooling rows take tab titles from the zone temperature wizard keys,
            // not a FunctionType key like most rows.
            lblFxHeatingTemperature.Content = Keys.Wizards.Function.Temperature.Zone.Pages.InputsPage.ChildPages.SystemTemperature.HeatingFunctionTab;
            lblFxCoolingTemperature.Content = Keys.Wizards.Function.Temperature.Zone.Pages.InputsPage.ChildPages.SystemTemperature.CoolingFunctionTab;
            lblFxZoneAlarm.Content = Keys.Function.Alarm.IntruderAlarm.Zone.FunctionType;
            lblFxAlarmMain.Content = Keys.Function.Alarm.IntruderAlarm.Group.FunctionType;
            lblFxSmokeAlarm.Content = Keys.Function.Alarm.Smoke.FunctionType;
            lblFxWaterAlarm.Content = Keys.Function.Alarm.Water.FunctionType;
            lblFxSirenAlarm.Content = Keys.Function.Alarm.Siren.FunctionType;
            lblFxSequence.Content = Keys.Function.Sequence.Simple.FunctionType;
            lblFxDimmerSequence.Content = Keys.Function.Sequence.Dimmer.FunctionType;
            // Timer1, Timer2 and Timer3 pair with the Timer001, Timer002 and Timer003 generators
            // in the handler, in that order.
            lblFxTimer1.Content = Keys.Function.Timer.Delay.FunctionType;
            lblFxTimer2.Content = Keys.Function.Timer.Recycling.FunctionType;
            lblFxTimer3.Content = Keys.Function.Timer.Interval.FunctionType;
            lblFxMultigate.Content = UILabels.GateFunction.Localize();
            lblFxComparator.Content = Keys.Function.AnalogComparator.FunctionType;
            lblFxSimulationHabitation.Content = Keys.Function.Playback.FunctionType;
            lblFxCarHeating.Content = Keys.Function.CarHeating.FunctionType;
            lblFxCounter.Content = Keys.Function.Counter.FunctionType;
            // The rows named Comp... pair with the 010 and 014 generator variables in the handler.
            // Some of those variables reuse the generator type of an earlier row.
            lblFxCompDimmer014.Content = Keys.Function.Light.Compatibility.Dimmable.FunctionType;
            lblFxCompDigitalThermostat.Content = Keys.Function.Temperature.Compatibility.DigitalThermostat.FunctionType;
            lblFxCompTemperatureRegulation.Content = Keys.Function.Temperature.Compatibility.TemperatureRegulation.FunctionType;
            lblFxCompWindowsControl.Content = Keys.Function.Rollerblind.Compatibility.WindowControl.FunctionType;
            lblFxCompRollerblinds.Content = Keys.Function.Rollerblind.Compatibility.SimpleCurtain.FunctionType;
            lblFxMzc.Content = UILabels.MasterZoneCounterFunction.Localize();
            lblFxProgram.Content = Keys.Function.Program.FunctionType;
            lblFxSwitch.Content = Keys.Function.Switch.FunctionType;
        }

        /// <summary>
        /// New generator instances are made on every call, on hide as well as on show, before the
        /// guard decides whether any label is written. None of them outlives the call, so nothing
        /// carries over between showings.
        /// </summary>
        private void grdMain_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // There is one generator per value row. The variable name matches the row it serves,
            // though three variables hold another row's generator type.
            var fnLight002SignalStateLabelGenerator = new FnLight002SignalStateLabelGenerator();
            var fnLight004SignalStateLabelGenerator = new FnLight004SignalStateLabelGenerator();
            var fnLight005SignalStateLabelGenerator = new FnLight005SignalStateLabelGenerator();
            var fnRollerblind002SignalStateLabelGenerator = new FnRollerblind002SignalStateLabelGenerator();
            var fnRollerblind001SignalStateLabelGenerator = new FnRollerblind001SignalStateLabelGenerator();
            var fnWindowControl001SignalStateLabelGenerator = new FnWindowControl001SignalStateLabelGenerator();
            var fnTemperatureZone001SignalStateLabelGenerator = new FnTemperatureZone001SignalStateLabelGenerator();
            var fnTemperatureSystemHeat002SignalStateLabelGenerator = new FnTemperatureSystemHeat002SignalStateLabelGenerator();
            var fnTemperatureSystemCool001SignalStateLabelGenerator = new FnTemperatureSystemCool001SignalStateLabelGenerator();
            var fnIntruderSec002SignalStateLabelGenerator = new FnIntruderSec002SignalStateLabelGenerator();
            var fnIntruderMain001SignalStateLabelGenerator = new FnIntruderMain001SignalStateLabelGenerator();
            var fnSmokeAlarm001SignalStateLabelGenerator = new FnSmokeAlarm001SignalStateLabelGenerator();
            var fnWaterAlarm001SignalStateLabelGenerator = new FnWaterAlarm001SignalStateLabelGenerator();
            var fnIntruderSiren001SignalStateLabelGenerator = new FnIntruderSiren001SignalStateLabelGenerator();
            var fnSequence001SignalStateLabelGenerator = new FnSequence001SignalStateLabelGenerator();
            var fnDimmerSequenceLabelGenerator = new FnDimmerSequenceLabelGenerator();
            var fnTimer001SignalStateLabelGenerator = new FnTimer001SignalStateLabelGenerator();
            var fnTimer002SignalStateLabelGenerator = new FnTimer002SignalStateLabelGenerator();
            var fnTimer003SignalStateLabelGenerator = new FnTimer003SignalStateLabelGenerator();
            var fnMultigate001SignalStateLabelGenerator = new FnMultigate001SignalStateLabelGenerator();
            var fnAnalogComparator001SignalStateLabelGenerator = new FnAnalogComparator001SignalStateLabelGenerator();
            var fnPlayback001SignalStateLabelGenerator = new FnPlayback001SignalStateLabelGenerator();
            var fnCarHeatingSignalStateLabelGenerator = new FnCarHeating001SignalStateLabelGenerator();
            var fnCounter001SignalStateLabelGenerator = new FnCounter001SignalStateLabelGenerator();
            // Same generator type as the Dimmer row, so for the same fx the compatibility dimmer
            // row is labelled by the same type's rules.
            var fnLight014SignalStateLabelGenerator = new FnLight004SignalStateLabelGenerator(); // the generator FnLight014 is created with
            // Same generator type as the Rollerblinds row, not as the tilting row.
            var fnRollerblind010SignalStateLabelGenerator = new FnRollerblind002SignalStateLabelGenerator(); // the generator FnRollerblind010 is created with
            var fnWindowControl010SignalStateLabelGenerator = new FnWindowControl010SignalStateLabelGenerator();
            var fnTemperatureRegulation010SignalStateLabelGenerator = new FnTemperatureRegulation010SignalStateLabelGenerator();
            var fnDigitalThermostat010SignalStateLabelGenerator = new FnDigitalThermostat010SignalStateLabelGenerator();
            // Same generator type as the Zone temperature row, so the master-zone-counter row
            // reads fx through that type's labels.
            var fnMzcSignalStateLabelGenerator = new FnTemperatureZone001SignalStateLabelGenerator(); // the generator FnMzc001 is created with
            var fnProgramSignalStateLabelGenerator = new FnProgramSignalStateLabelGenerator();
            var fnSwitchSignalStateLabelGenerator = new FnSwitchSignalStateLabelGenerator();

            // Proceeds only when the sender is a Grid, e.NewValue is true (the grid has just
            // become visible) and this control's own Tag, not the sender's, is set. On hide, or
            // with a null Tag, the value labels keep whatever they showed last.
            if (sender is System.Windows.Controls.Grid && (bool)e.NewValue && Tag != null)
            {
                var fx = System.Convert.ToDouble(Tag);

                // The two branches assign the same rows in the same order and differ only in the
                // method called, so they must be kept in step when rows change.
                if (IsEventTable)
                {
                    // With IsEventTable true and Tag 3, this label gets whatever
                    // FnLight002SignalStateLabelGenerator returns from GetEventLabel(3.0).
                    lblFxLightValue.Content = fnLight002SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxDimmerValue.Content = fnLight004SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxConstantLightValue.Content = fnLight005SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxRollerblindsValue.Content = fnRollerblind002SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxTiltRollerblindsValue.Content = fnRollerblind001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxWindowControlValue.Content = fnWindowControl001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxZoneTemperatureValue.Content = fnTemperatureZone001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxHeatingTemperatureValue.Content = fnTemperatureSystemHeat002SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxCoolingTemperatureValue.Content = fnTemperatureSystemCool001SignalStateLabelGenerator.GetEventLabel(fx);
                    // The zone alarm row reads through the FnIntruderSec002 type and the main
                    // alarm row through FnIntruderMain001. Keep these pairings matched to the
                    // titles set in the constructor.
                    lblFxZoneAlarmValue.Content = fnIntruderSec002SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxAlarmMainValue.Content = fnIntruderMain001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxSmokeAlarmValue.Content = fnSmokeAlarm001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxWaterAlarmValue.Content = fnWaterAlarm001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxSirenAlarmValue.Content = fnIntruderSiren001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxSequenceValue.Content = fnSequence001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxDimmerSequenceValue.Content = fnDimmerSequenceLabelGenerator.GetEventLabel(fx);
                    lblFxTimer1Value.Content = fnTimer001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxTimer2Value.Content = fnTimer002SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxTimer3Value.Content = fnTimer003SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxMultigateValue.Content = fnMultigate001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxComparatorValue.Content = fnAnalogComparator001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxSimulationHabitationValue.Content = fnPlayback001SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxCarHeatingValue.Content = fnCarHeatingSignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxCounterValue.Content = fnCounter001SignalStateLabelGenerator.GetEventLabel(fx);
                    // Like the other rows in this branch, this row calls GetEventLabel.
                    lblFxCompDimmer014Value.Content = fnLight014SignalStateLabelGenerator.GetEventLabel(fx);
                    // The remaining compatibility rows each use their own 010 generator, except
                    // the rollerblind row below.
                    lblFxCompDigitalThermostatValue.Content = fnDigitalThermostat010SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxCompTemperatureRegulationValue.Content = fnTemperatureRegulation010SignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxCompWindowsControlValue.Content = fnWindowControl010SignalStateLabelGenerator.GetEventLabel(fx);
                    // Uses the FnRollerblind002 type, as the Rollerblinds row does, so the two
                    // rows share one type's event rules.
                    lblFxCompRollerblindsValue.Content = fnRollerblind010SignalStateLabelGenerator.GetEventLabel(fx);
                    // Uses the zone temperature generator type, matching the Zone temperature row
                    // a few lines up.
                    lblFxMzcValue.Content = fnMzcSignalStateLabelGenerator.GetEventLabel(fx);
                    lblFxProgramValue.Content = fnProgramSignalStateLabelGenerator.GetEventLabel(fx);
                    // This is the last event row. After it the handler returns, and the generators
                    // go out of scope.
                    lblFxSwitchValue.Content = fnSwitchSignalStateLabelGenerator.GetEventLabel(fx);
                }
                else
                {
                    // In the level branch each call maps fx to a level label rather than an event
                    // label. For example, Tag 0 gives fx 0.0, which is passed to every
                    // GetLevelLabel below.
                    lblFxLightValue.Content = fnLight002SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxDimmerValue.Content = fnLight004SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxConstantLightValue.Content = fnLight005SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxRollerblindsValue.Content = fnRollerblind002SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxTiltRollerblindsValue.Content = fnRollerblind001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxWindowControlValue.Content = fnWindowControl001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxZoneTemperatureValue.Content = fnTemperatureZone001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxHeatingTemperatureValue.Content = fnTemperatureSystemHeat002SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxCoolingTemperatureValue.Content = fnTemperatureSystemCool001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxZoneAlarmValue.Content = fnIntruderSec002SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxAlarmMainValue.Content = fnIntruderMain001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxSmokeAlarmValue.Content = fnSmokeAlarm001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxWaterAlarmValue.Content = fnWaterAlarm001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxSirenAlarmValue.Content = fnIntruderSiren001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxSequenceValue.Content = fnSequence001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxDimmerSequenceValue.Content = fnDimmerSequenceLabelGenerator.GetLevelLabel(fx);
                    lblFxTimer1Value.Content = fnTimer001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxTimer2Value.Content = fnTimer002SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxTimer3Value.Content = fnTimer003SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxMultigateValue.Content = fnMultigate001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxComparatorValue.Content = fnAnalogComparator001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxSimulationHabitationValue.Content = fnPlayback001SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxCarHeatingValue.Content = fnCarHeatingSignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxCounterValue.Content = fnCounter001SignalStateLabelGenerator.GetLevelLabel(fx);
                    // Same FnLight004 type as the Dimmer row, so both rows follow that type's
                    // level rules.
                    lblFxCompDimmer014Value.Content = fnLight014SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxCompDigitalThermostatValue.Content = fnDigitalThermostat010SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxCompTemperatureRegulationValue.Content = fnTemperatureRegulation010SignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxCompWindowsControlValue.Content = fnWindowControl010SignalStateLabelGenerator.GetLevelLabel(fx);
                    // Same FnRollerblind002 type as the Rollerblinds row in this branch.
                    lblFxCompRollerblindsValue.Content = fnRollerblind010SignalStateLabelGenerator.GetLevelLabel(fx);
                    // Zone temperature generator type again, as in the event branch.
                    lblFxMzcValue.Content = fnMzcSignalStateLabelGenerator.GetLevelLabel(fx);
                    lblFxProgramValue.Content = fnProgramSignalStateLabelGenerator.GetLevelLabel(fx);
                    // This is the last level row. Nothing is cached, so the next show recreates
                    // every generator and writes all rows again.
                    lblFxSwitchValue.Content = fnSwitchSignalStateLabelGenerator.GetLevelLabel(fx);
                }
            }
        }

    }
}
