/*
 * Represents an address of three bytes with value equality. Equals compares all three bytes, the
 * operators route through Equals with null handled on the left side, and GetHashCode packs the
 * bytes into one int.
 */
using System;
using System.Globalization;

namespace FENTATIA.Common
{
    public class SinAddress
    {
        public SinAddress()
        {
            High = 0;
            Medium = 0;
            Low = 0;
        }

        public Byte High { get; set; }
        public Byte Medium { get; set; }
        public Byte Low { get; set; }

        public override string ToString()
        {
            // Low comes first in the text: Low 1, Medium 20 and High 255 print as "001.020.255".
            return ConcatenateSinAddress(this.Low, this.Medium, this.High);
        }

        private static string ConcatenateSinAddress(byte sinLow, byte sinMedium, byte sinHigh)
        {
            var low = sinLow.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');
            var medium = sinMedium.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');
            var high = sinHigh.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');

            return $"{low}.{medium}.{high}";
        }

        public static bool operator ==(SinAddress left, SinAddress right)
        {
            if (ReferenceEquals(left, null))
            {
                // Two nulls are equal and a null on the left never equals an instance; a non-null
                // left with a null right goes to Equals, which returns false.
                return ReferenceEquals(right, null) ? true : false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(SinAddress lhs, SinAddress rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj is SinAddress)
            {
                var sinAddress = obj as SinAddress;
                return sinAddress.High == this.High &&
                    sinAddress.Low == this.Low &&
                    sinAddress.Medium == this.Medium;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Each byte gets its own 8 bits, so distinct addresses never share a hash: High 1,
            // Medium 2 and Low 3 give 0x010203, which is 66051.
            return (High << 16) | (Medium << 8) | Low;
        }
    }
}
