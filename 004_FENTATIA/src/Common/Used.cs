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
            // The name the module helper gives the real-time flag a signal's EnableRealTime option sets.
            RealtimeLog = DcU_RealTime,
            // The name the module manager's log settings fly-out gives the same flag.
            Log = DcU_RealTime,
            // The name a signal's log settings popup gives the same flag.
            LogRealTime = DcU_RealTime,
            // The name the main view's compile check gives the signals the configuration uses.
            CfgSignal = DcU_UsedSignals,
            // The name the configuration file's writer gives the same flag: a module the compile
            // found used signals on is written into the file although it is no network.
            SerializeOnly = DcU_UsedSignals,
            // A smart module used only through a link (a linked temperature display), and a wireless
            // module that routes for others (BusSmart, BusWidup).
            USED_SMART = 0x2000,
            ISOLATED_MODULES_USED = 0x4000,
            // A signal a function uses (linked by a function's local group): the gateway maps it
            // read-only.
            INTERNALUSED = Linked,
            
            Group = 0x010000,
            Module = 0x020000,     //when phlysical var are from UWP.Module 

            // The names the Modbus driver code gives the group and module bits.
            Client = Group,
            DCT = Module,

            // Flags of the module code with no bit here yet; each takes the next free bit above Module.
            Done = 0x040000,                     // a DCT register signal whose bits were made into signals
            UsedForSwDevelopment = 0x080000,
            OptSmartFeatureDiagnostic = 0x100000,
            UsedByDeviceStatus = 0x200000,
            UsedBySignalStatus = 0x400000,
            UsedDaliMaster = 0x800000,           // a DALI or EnOcean master/gateway signal already taken by a link
            UsedEnoceanMaster = 0x1000000,

            // The names the main panel's highlight and log settings fly-outs give the same flags.
            Link = Linked,
            History = LogHystory,
            Event = LogEvent,
            BacNet = Bacnet,
            UsedRealTime = DcU_RealTime,
        }
    }
}
