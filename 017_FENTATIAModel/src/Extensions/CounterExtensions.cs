using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Extensions
{
    public static class CounterExtensions
    {
        /// <summary>
        /// True for the work modes that count: meter counters, the counters and hour counters of
        /// the predefined functions, entry/exit and car park counters, as their names say.
        /// </summary>
        public static bool IsCounter(this SignalModalities workMode)
        {
            return workMode.ToString().Contains("Counter");
        }

        public static bool IsCounter(this ISignal signal)
        {
            return signal.CurrentWorkMode.IsCounter();
        }
    }
}
