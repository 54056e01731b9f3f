using System;

namespace FENTATIA.Common
{
    public class Used
    {
        /// <summary>
        /// Bit flags. Group and Module sit above bit 16, so they stay clear of the low usage bits
        /// and can be combined with them.
        /// </summary>
        [Flags]
        public enum UsedEnum
        {
            NotUsed = 0, //not Used = 0 we need it when check flasgs

            LogHystory = 1,
            LogEvent = 2,
            Linked = 4,
            Default = 8,
            Modbus = 16,
            Bacnet = 32,
            Router = 64,

            // Data collection flags that the compile step sets on signals and groups (Compile, BusHelper).
            None = NotUsed,
            DcU_UsedSignals = 0x0100,
            DcU_UsedGroup = 0x0200,
            DcU_RealTime = 0x0400,
            DcU_LogEn = 0x0800,
            DcU_LogNorm = 0x1000,
            
            Group = 0x010000,
            Module = 0x020000,     //when phlysical var are from UWP.Module 

            // The names the Modbus driver code gives the group and module bits.
            Client = Group,
            DCT = Module,
        }
    }
}
