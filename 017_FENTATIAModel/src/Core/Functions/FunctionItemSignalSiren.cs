/*
 * Groups the siren settings of a signal item as three integer range options and one boolean
 * option, all created for the owning function. Reset clears the base signal state and then each of
 * the four options.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The siren outputs: how long the siren sounds, and its on and off times when it flashes.
    /// </summary>
    public class FunctionItemSignalSiren : FunctionItemSignal
    {
        public FunctionItemSignalSiren(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            SirenTime = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            SirenTOn = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            SirenTOff = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            // The flashing switch is a single-valued boolean option, unlike the three timing
            // options, which are integer ranges.
            SirenFlashing = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        public OptionRangeValued<int> SirenTime { get; private set; }
        public OptionRangeValued<int> SirenTOn { get; private set; }
        public OptionRangeValued<int> SirenTOff { get; private set; }
        public OptionSingleValued<bool> SirenFlashing { get; private set; }

        public override void Reset()
        {
            base.Reset();
            SirenTime.Reset();
            SirenTOn.Reset();
            SirenTOff.Reset();
            SirenFlashing.Reset();
        }
    }
}
