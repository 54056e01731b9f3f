using System;

namespace FENTATIA.IO.SubnetManager
{
    /// <summary>
    /// Slot table info class.
    /// </summary>
    [Serializable()]
    public class SlotTableInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlotTableInfo"/> class.
        /// </summary>
        public SlotTableInfo()
        {
            // The four mac parts start at 0; subclasses rely on this.
            this.MacHigh = this.MacHigher = this.MacMed = this.MacLow = 0;
        }

        /// <summary>
        /// Gets the mac low.
        /// </summary>
        /// <value>The mac low.</value>
        public uint MacLow { get; internal set; }

        /// <summary>
        /// Gets the mac med.
        /// </summary>
        /// <value>The mac med.</value>
        public uint MacMed { get; internal set; }

        /// <summary>
        /// Gets the mac high.
        /// </summary>
        /// <value>The mac high.</value>
        public uint MacHigh { get; internal set; }

        /// <summary>
        /// Gets the mac higher.
        /// </summary>
        /// <value>The mac higher.</value>
        public uint MacHigher { get; internal set; }
    }
}
