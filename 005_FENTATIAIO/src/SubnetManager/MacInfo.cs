using System;
using System.Linq;
using System.Text;

namespace FENTATIA.IO.SubnetManager
{
    /// <summary>
    /// Mac info class
    /// </summary>
    [Serializable()]
    public class MacInfo : SlotTableInfo
    {
        /// <summary>
        /// The timeout
        /// </summary>
        public int Timeout;

        /// <summary>
        /// Initializes a new instance of the <see cref="MacInfo"/> class.
        /// </summary>
        public MacInfo()
        {
            // The base constructor has already zeroed the mac parts. FwRevision and Timeout stay
            // at their default of 0.
            this.Family = 0;
            this.SubFamily = 0;
        }

        /// <summary>
        /// Gets the family.
        /// </summary>
        /// <value>The family.</value>
        public uint Family { get; internal set; }
        
        /// <summary>
        /// Gets the sub family.
        /// </summary>
        /// <value>The sub family.</value>
        public uint SubFamily { get; internal set; }
        
        /// <summary>
        /// Gets the fw revision.
        /// </summary>
        /// <value>The fw revision.</value>
        public uint FwRevision { get; internal set; }

        /// <summary>
        /// Macs the address.
        /// </summary>
        /// <returns>The mac address in string format</returns>
        public string MacAddress()
        {
            var st = new StringBuilder();
            // The parts are joined low first as decimal numbers. For example, low 1, med 2 and
            // high 3 give "1.2.3". MacHigher is left out.
            st.Append(this.MacLow);
            st.Append(".");
            st.Append(this.MacMed);
            st.Append(".");
            st.Append(this.MacHigh);
            return st.ToString();
        }

        /// <summary>
        /// Gets the mac information.
        /// </summary>
        /// <param name="family">The family.</param>
        /// <param name="subFamily">The sub family.</param>
        /// <param name="fwRevision">The fw revision.</param>
        /// <param name="macLow">The mac low.</param>
        /// <param name="macMed">The mac med.</param>
        /// <param name="macHigh">The mac high.</param>
        /// <returns>The new mac info object</returns>
        public static MacInfo GetMacInfo(uint family, uint subFamily, uint fwRevision, uint macLow, uint macMed, uint macHigh)
        {
            // This factory is the way to set the internal setters from outside the assembly.
            // Timeout is left at 0.
            MacInfo macInfo = new MacInfo();
            macInfo.FwRevision = fwRevision;
            macInfo.Family = family;
            macInfo.SubFamily = subFamily;
            macInfo.MacLow = macLow;
            macInfo.MacMed = macMed;
            macInfo.MacHigh = macHigh;
            return macInfo;
        }
    }
}
