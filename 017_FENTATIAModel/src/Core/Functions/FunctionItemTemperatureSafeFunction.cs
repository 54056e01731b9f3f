/*
 * Stores heating and cooling settings as two boolean switches, two enum-valued safe-mode options
 * and four integer time ranges, one set per mode, all created for the owning function. Reset
 * restores the base state and then every option; the error and update-from hooks are empty, so no
 * combination is validated and nothing is copied from another item.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Which of heating and cooling a temperature zone runs, and what its outputs do when the temperature is lost (safe mode with its on and off times).
    /// </summary>
    public class FunctionItemTemperatureSafeFunction : FunctionItemValued
    {
        public FunctionItemTemperatureSafeFunction(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            IsHeatingModeEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            IsCoolingModeEnabled = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            // The safe-mode options are typed as TemperatureActions but are created with the
            // SingleValuedInt family.
            HeatSafeMode = new OptionSingleValued<TemperatureActions>(fun, OptionFamilies.SingleValuedInt);
            // On and off times are separate integer ranges per mode, with no bounds or unit set in
            // this constructor.
            HeatTimeOn = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            HeatTimeOff = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            CoolSafeMode = new OptionSingleValued<TemperatureActions>(fun, OptionFamilies.SingleValuedInt);
            CoolTimeOn = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            CoolTimeOff = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
        }

        public OptionSingleValued<bool> IsHeatingModeEnabled { get; private set; }
        public OptionSingleValued<bool> IsCoolingModeEnabled { get; private set; }
        public OptionSingleValued<TemperatureActions> HeatSafeMode { get; private set; }
        public OptionRangeValued<int> HeatTimeOn { get; private set; }
        public OptionRangeValued<int> HeatTimeOff { get; private set; }
        public OptionSingleValued<TemperatureActions> CoolSafeMode { get; private set; }
        public OptionRangeValued<int> CoolTimeOn { get; private set; }
        public OptionRangeValued<int> CoolTimeOff { get; private set; }

        /// <summary>
        /// Empty: no error is raised, even when both heating and cooling are disabled.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public override void Reset()
        {
            base.Reset();
            IsHeatingModeEnabled.Reset();
            IsCoolingModeEnabled.Reset();
            HeatSafeMode.Reset();
            HeatTimeOn.Reset();
            HeatTimeOff.Reset();
            CoolSafeMode.Reset();
            CoolTimeOn.Reset();
            CoolTimeOff.Reset();
        }
    }
}
