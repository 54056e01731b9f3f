/*
 * Keeps the heating and cooling setpoints of a temperature item as twenty double range options and
 * three boolean options, plus eight plain boolean flags. The option objects are all created in the
 * constructor for the owning function and are reset after the base state; the plain flags are
 * auto-properties that start true and lie outside Reset. The error and update-from hooks are
 * empty, so nothing here checks that a low limit lies below its high limit or that an offset fits
 * its setpoint, and nothing is copied from another item.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The preset thresholds of a temperature zone: manual, T1, T2 and T3 setpoints with their offsets and limits, for heating and cooling, and which of them are offered.
    /// </summary>
    public class FunctionItemTemperaturePresetThresholds : FunctionItemValued
    {
        public FunctionItemTemperaturePresetThresholds(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // These three switches are single-valued boolean options, so they take part in Reset,
            // unlike the Enable flags further down.
            UseSharedSetpoints = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            SetValuesAreLinkedTogetherHeat = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            SetValuesAreLinkedTogetherCool = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            // Each setpoint is paired with its own offset option; the heating block is built
            // first, then the cooling block mirrors it name for name in the same order.
            HeatManual = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatManualOffset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatT1 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatT1Offset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatT2 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatT2Offset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatT3 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatT3Offset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            // High and low limits are separate options with no link between them in this class.
            HeatLimitHigh = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            HeatLimitLow = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolManual = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolManualOffset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolT1 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolT1Offset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolT2 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolT2Offset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolT3 = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolT3Offset = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolLimitHigh = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            CoolLimitLow = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
        }

        /// <summary>
        /// All options have private setters, so each object stays the one made in the constructor;
        /// callers change their values, not the objects.
        /// </summary>
        public OptionSingleValued<bool> UseSharedSetpoints { get; private set; }
        public OptionSingleValued<bool> SetValuesAreLinkedTogetherHeat { get; private set; }
        public OptionSingleValued<bool> SetValuesAreLinkedTogetherCool { get; private set; }
        public OptionRangeValued<double> HeatManual { get; private set; }
        public OptionRangeValued<double> HeatManualOffset { get; private set; }
        public OptionRangeValued<double> HeatT1 { get; private set; }
        public OptionRangeValued<double> HeatT1Offset { get; private set; }
        public OptionRangeValued<double> HeatT2 { get; private set; }
        public OptionRangeValued<double> HeatT2Offset { get; private set; }
        public OptionRangeValued<double> HeatT3 { get; private set; }
        public OptionRangeValued<double> HeatT3Offset { get; private set; }
        public OptionRangeValued<double> HeatLimitHigh { get; private set; }
        public OptionRangeValued<double> HeatLimitLow { get; private set; }
        public OptionRangeValued<double> CoolManual { get; private set; }
        public OptionRangeValued<double> CoolManualOffset { get; private set; }
        public OptionRangeValued<double> CoolT1 { get; private set; }
        public OptionRangeValued<double> CoolT1Offset { get; private set; }
        public OptionRangeValued<double> CoolT2 { get; private set; }
        public OptionRangeValued<double> CoolT2Offset { get; private set; }
        public OptionRangeValued<double> CoolT3 { get; private set; }
        public OptionRangeValued<double> CoolT3Offset { get; private set; }
        public OptionRangeValued<double> CoolLimitHigh { get; private set; }
        public OptionRangeValued<double> CoolLimitLow { get; private set; }

        /// <summary>
        /// These eight flags start true on every new item and keep any later value across Reset,
        /// since Reset covers only the option objects.
        /// </summary>
        public bool EnableHeatOff { get; set; } = true;
        public bool EnableHeatT1 { get; set; } = true;
        public bool EnableHeatT2 { get; set; } = true;
        public bool EnableHeatT3 { get; set; } = true;
        public bool EnableCoolOff { get; set; } = true;
        public bool EnableCoolT1 { get; set; } = true;
        public bool EnableCoolT2 { get; set; } = true;
        public bool EnableCoolT3 { get; set; } = true;

        /// <summary>
        /// Empty: this item reports no errors, whatever the setpoint values.
        /// </summary>
        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// Empty, so updating from another item copies none of the options or flags.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        /// <summary>
        /// Resets the three switches first, then the heating options and then the cooling options,
        /// in declaration order; an option added to this class must be added here too or it keeps
        /// its value after a reset.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            UseSharedSetpoints.Reset();
            SetValuesAreLinkedTogetherHeat.Reset();
            SetValuesAreLinkedTogetherCool.Reset();
            HeatManual.Reset();
            HeatManualOffset.Reset();
            HeatT1.Reset();
            HeatT1Offset.Reset();
            HeatT2.Reset();
            HeatT2Offset.Reset();
            HeatT3.Reset();
            HeatT3Offset.Reset();
            HeatLimitHigh.Reset();
            HeatLimitLow.Reset();
            CoolManual.Reset();
            CoolManualOffset.Reset();
            CoolT1.Reset();
            CoolT1Offset.Reset();
            CoolT2.Reset();
            CoolT2Offset.Reset();
            CoolT3.Reset();
            CoolT3Offset.Reset();
            CoolLimitHigh.Reset();
            CoolLimitLow.Reset();
        }
    }
}
