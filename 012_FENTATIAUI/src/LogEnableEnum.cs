/*
 * Builds the value-to-label tables that the log settings show. Every call returns a new
 * dictionary, so a caller can change its copy without affecting anyone else's. Signals get a plain
 * off/on pair. Functions get bit masks: key 1 << n stands for bit n, and a mask is the OR of the
 * chosen keys.
 */
using System.Collections.Generic;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI
{
    /// <summary>
    /// Choices of the controller's debug log of an element, as value and label; the value is what
    /// the live log message sends. A function's log mask (its Printf option) takes its bits in bit
    /// order, as the function wizards list them: the smart light has its own 25 bits; the other
    /// functions have no bit names of their own in the project and use the standard 8.
    /// </summary>
    public static class LogEnableEnum
    {
        /// <summary>
        /// A signal's log is off (0) or on (1).
        /// </summary>
        public static IDictionary<int, string> GetLogEnableSignalList()
        {
            // Here 0 and 1 are whole settings, not bits. The labels are localized when the list is
            // built, so they follow the language active at the time of the call.
            return new Dictionary<int, string>
            {
                { 0, FENTATIA.Localization.Keys.Function.LogEnable.Off.Localize() },
                { 1, FENTATIA.Localization.Keys.Function.LogEnable.On.Localize() },
            };
        }

        /// <summary>
        /// Eight single-bit keys, from 1 to 128. For example, a mask of 5 is 1 | 4, which selects
        /// the first and third entries. The labels come from the astronomical clock's printf keys,
        /// cast to string.
        /// </summary>
        public static IDictionary<int, string> GetLogEnableStdList()
        {
            return new Dictionary<int, string>
            {
                { 1 << 0, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P01_Config },
                { 1 << 1, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P02_OnInputEvent },
                { 1 << 2, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P03_OnStateUpdate },
                { 1 << 3, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P04_DisableTimer },
                { 1 << 4, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P05_Override },
                { 1 << 5, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P06_Modbus_cmd },
                { 1 << 6, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P07_Remote_cmd },
                { 1 << 7, (string)Keys.Function.AstronomicalClock.Parameters.PrintfEnum.P08_Parameter },
            };
        }

        /// <summary>
        /// Twenty-five bits, from 1 &lt;&lt; 0 = 1 up to 1 &lt;&lt; 24 = 16777216, so the full mask
        /// 33554431 (2^25 - 1) fits in an int. A mask of 6 = 2 | 4 selects P02_OnInputEvent and
        /// P03_OnStateUpdate.
        /// </summary>
        public static IDictionary<int, string> GetLogEnableSmartLightList()
        {
            // Every key is a different power of two, so no two labels share a bit and any combined
            // mask decodes back to its labels.
            return new Dictionary<int, string>
            {
                { 1 << 0, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P01_Config },
                { 1 << 1, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P02_OnInputEvent },
                { 1 << 2, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P03_OnStateUpdate },
                { 1 << 3, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P04_ModuleBus },
                { 1 << 4, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P05_TimerEnergySave },
                { 1 << 5, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P06_TimerDisable },
                { 1 << 6, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P07_TimerReturnToDimmer },
                { 1 << 7, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P08_TimerReturnToAutoTc },
                { 1 << 8, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P09_TimerRefresh },
                { 1 << 9, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P10_SequenceA },
                { 1 << 10, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P11_SequenceB },
                { 1 << 11, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P12_AutoTc },
                { 1 << 12, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P13_ComparatorDayTime },
                { 1 << 13, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P14_ComparatorNightTime },
                { 1 << 14, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P15_ComparatorVirtualOff },
                { 1 << 15, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P16_SignalRoomLux },
                { 1 << 16, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P17_SignalRoomPresence },
                { 1 << 17, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P18_SignalLux },
                { 1 << 18, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P19_SignalCorridorLight },
                { 1 << 19, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P20_Rtc },
                { 1 << 20, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P21_Algorithm },
                { 1 << 21, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P22_AutomationLogic },
                { 1 << 22, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P23_Override },
                { 1 << 23, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P24_Modbus_cmd },
                { 1 << 24, (string)Keys.Function.Light.SmartLight.Parameter.Printf.P25_Remote_cmd },
            };
        }

        /// <summary>
        /// Each of these returns a fresh copy of the standard table, so editing one function's list
        /// never changes another's.
        /// </summary>
        public static IDictionary<int, string> GetLogEnableTemperatureZoneList() => GetLogEnableStdList();

        public static IDictionary<int, string> GetLogEnableTemperatureSystemList() => GetLogEnableStdList();

        public static IDictionary<int, string> GetLogEnableMathList() => GetLogEnableStdList();

        public static IDictionary<int, string> GetLogEnableMultigateList() => GetLogEnableStdList();

        public static IDictionary<int, string> GetLogEnableMotorList() => GetLogEnableStdList();
    }
}
