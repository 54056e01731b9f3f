/*
 * Holds three boolean options and two double range options for a valued function item, all created
 * for the owning function and reset after the base state. The error and update-from hooks are
 * empty, so nothing here keeps the three booleans mutually exclusive or the floor minimum below
 * the maximum.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Which temperature a temperature regulation controls (room, floor, or room and floor), and the
    /// floor's minimum and maximum temperatures.
    /// </summary>
    public class FunctionItemTemperatureRegulationSensorOption : FunctionItemValued
    {
        public FunctionItemTemperatureRegulationSensorOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Each sensor choice is its own boolean option, so setting one does not clear the
            // other two in this class.
            IsRoomTemperature = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            IsFloorTemperature = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            IsRoomAndFloorTemperature = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
            FloorMinTemperature = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            FloorMaxTemperature = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
        }

        public OptionSingleValued<bool> IsRoomTemperature { get; private set; }
        public OptionSingleValued<bool> IsFloorTemperature { get; private set; }
        public OptionSingleValued<bool> IsRoomAndFloorTemperature { get; private set; }
        public OptionRangeValued<double> FloorMinTemperature { get; private set; }
        public OptionRangeValued<double> FloorMaxTemperature { get; private set; }

        public override void UpdateErrors()
        {
        }

        /// <summary>
        /// Empty, so none of the five options is copied from another item.
        /// </summary>
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public override void Reset()
        {
            base.Reset();
            IsRoomTemperature.Reset();
            IsFloorTemperature.Reset();
            IsRoomAndFloorTemperature.Reset();
            FloorMinTemperature.Reset();
            FloorMaxTemperature.Reset();
        }
    }
}
