/*
 * Holds a device's address for one driver as three numbers with lower and upper bounds, plus a
 * numeric address text and the device side. Bounds default to 1 and 255, and only the first
 * number's bounds are kept in that range by their setters. GetCopy duplicates every value and can
 * move the copy to another driver by taking that driver's IdDriver.
 */
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Models
{
    public class DriverAddress
    {
        public long IdDriver { get; set; }
        public DEVICE_SIDE Device { get; set; }
        public string NumAddr { get; set; }

        public int Addr1 { get; set; } = 1;
        public int Addr2 { get; set; } = 1;
        public int Addr3 { get; set; } = 1;

        private int _addr1Min = 1;
        /// <summary>
        /// Dolna wartość adresu
        /// </summary>
        public int Addr1Min
        {
            get => _addr1Min;
            // Values outside 1 to 255 are ignored and the previous bound stays, e.g. setting 0 or
            // 300 leaves it at 1.
            set { if (value >= 1 && value <= 255) _addr1Min = value; }
        }

        private int _addr1Max = 255;
        /// <summary>
        /// Górna wartość adresu
        /// </summary>
        public int Addr1Max
        {
            get => _addr1Max;
            set { if (value >= 1 && value <= 255) _addr1Max = value; }
        }

        public int Addr2Min { get; set; } = 1;
        public int Addr2Max { get; set; } = 255;

        public int Addr3Min { get; set; } = 1;
        public int Addr3Max { get; set; } = 255;


        public DriverAddress GetCopy(DriverItem newParent=null)
        {
            long newId;

            // With a new parent the copy belongs to that driver; without one it keeps the same
            // driver id.
            if (newParent != null)
                newId = newParent.IdDriver;
            else
                newId = IdDriver;

            return new DriverAddress()
            {
                IdDriver = newId,
                Device = Device,
                NumAddr = NumAddr,
                Addr1 = Addr1,
                Addr2 = Addr2,
                Addr3 = Addr3,
                Addr1Min = Addr1Min,
                Addr1Max = Addr1Max,
                Addr2Min = Addr2Min,
                Addr2Max = Addr2Max,
                Addr3Min = Addr3Min,
                Addr3Max = Addr3Max
            };
        }
    }
}
