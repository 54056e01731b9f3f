using System;

namespace FENTATIA.Common
{
    public class LogSignal
    {
        /// <summary>
        /// These are bit flags, so several can be combined. Disable is zero, so a flag test on it
        /// always fails; compare with equality instead.
        /// </summary>
        [Flags]
        public enum LogSignalSettings
        {
            Disable = 0,
            EnableLogAvg = 1, //as default (check avgtime)
            EnableLogMin = 2, //as default 
            EnableLogMax = 4, //as default 
            EnableEvent = 8, //enable event logging
            EnableLogSample = 16, //log sample (as digital)
            // Names the element helper reads (ElementHelper.UpdateUsedLog), beside the other modes.
            FireAlarm = 0x0800,
            OnTime = 0x1000,
            Special = 0x2000,
            Pwr = 0x4000,

            // Names the compile step reads (Compile.ResetSignalUsedFlags, ValidateMaxLogValue).
            None = Disable,
            OnData = 32,
            OnAlarm = 64,
            OnOverflow = 128,
            OnChange = 256,
            OnFrequent = 512,

            // Names the LoRa signal import gives a sampling type (ModuleLoraHelper.GetLogSettings).
            LogInst = EnableLogSample,
            LogAvg = EnableLogAvg,
            LogMin = EnableLogMin,
            LogMax = EnableLogMax,
            LogCounter = 1024,

            // Names the module manager's log settings fly-out sets (average, minimum, maximum, event).
            Avg = EnableLogAvg,
            Min = EnableLogMin,
            Max = EnableLogMax,
            Event = EnableEvent,

            // Names the main panel's log settings fly-out sets (sample, average, real-time log).
            Snapshot = EnableLogSample,
            Average = EnableLogAvg,
            RealTime = 0x8000,
        }

        /// <summary>
        /// The numeric prefix of each name equals its enum value, 0 through 17. Only that value is
        /// stored, so entries must be added at the end.
        /// </summary>
        public enum LogSignalAvgTime
        {
            Avg00_1minute,
            Avg01_2minute,
            Avg02_3minute,
            Avg03_5minute,
            Avg04_6minute,
            Avg05_10minute,
            Avg06_12minute,
            Avg07_15minute,
            Avg08_20minute,
            Avg09_30minute,
            Avg10_1hour,
            Avg11_2hour,
            Avg12_3hour,
            Avg13_4hour,
            Avg14_6hour,
            Avg15_8hour,
            Avg16_12hour,
            Avg17_24hour
        }
    }
}
