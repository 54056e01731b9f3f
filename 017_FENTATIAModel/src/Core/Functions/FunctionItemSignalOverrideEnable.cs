using System;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Signal item of an override that its signals enable for a while: the timeout, in minutes,
    /// after which the override resets itself.
    /// </summary>
    [Serializable]
    public class FunctionItemSignalOverrideEnable : FunctionItemSignal
    {
        public FunctionItemSignalOverrideEnable(Interfaces.IFunction function, int number, string itemText)
            : base(function, number, itemText)
        {
            EnableTimeout = new OptionRangeValued<int>(function, OptionFamilies.SingleRangeInt) { MeasureUnit = MeasureUnits.Minutes };
        }

        public OptionRangeValued<int> EnableTimeout { get; private set; }

        public override void Reset()
        {
            base.Reset();
            EnableTimeout.Reset();
        }
    }
}
