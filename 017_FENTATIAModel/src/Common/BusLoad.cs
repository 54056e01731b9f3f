using System;

namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Load that a module puts on the Dupline bus: the current it draws (mA) and the lowest bus
    /// voltage (V) it works with. The configurators write it as "&lt;current&gt;mA:&lt;voltage&gt;V".
    /// </summary>
    [Serializable]
    public class BusLoad
    {
        public BusLoad(double tx, double rx)
        {
            BusCurrentConsumption = tx;
            MinimumVoltage = rx;
        }

        /// <summary>
        /// Current drawn from the bus, in mA.
        /// </summary>
        public double BusCurrentConsumption { get; private set; }

        /// <summary>
        /// Lowest bus voltage the module works with, in V.
        /// </summary>
        public double? MinimumVoltage { get; private set; }
    }
}
