/*
 * Describes one bit of a register as a named mode with labels for its off and on states and a flag
 * that says whether it makes a signal. Equals and GetHashCode both use all five values, so
 * instances with equal values count as one in sets and dictionary keys, and GetCopy produces such
 * an equal instance.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverBitMode
    {
        public DriverBitMode(int bit, string name, string labelOff, string labelOn, bool makeSignal)
        {
            Name = name;
            Bit = bit;
            LabelOff = labelOff;
            LabelOn = labelOn;
            MakeSignal = makeSignal;
        }

        public int Bit { get; set; }
        public string Name { get; set; }
        public string LabelOff { get; set; }
        public string LabelOn { get; set; }
        public bool MakeSignal { get; set; }

        public DriverBitMode GetCopy()
        {
            return new DriverBitMode(Bit, Name, LabelOff, LabelOn, MakeSignal);
        }

        public override bool Equals(object obj)
        {
            return obj is DriverBitMode mode &&
                   Bit == mode.Bit &&
                   Name == mode.Name &&
                   LabelOff == mode.LabelOff &&
                   LabelOn == mode.LabelOn &&
                   MakeSignal == mode.MakeSignal;
        }

        public override int GetHashCode()
        {
            int hashCode = -542482367;
            // Each step multiplies and adds, letting integer overflow wrap in the default
            // unchecked context; EqualityComparer handles null labels and names without throwing.
            hashCode = hashCode * -1521134295 + Bit.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LabelOff);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LabelOn);
            hashCode = hashCode * -1521134295 + MakeSignal.GetHashCode();
            return hashCode;
        }
    }
}
