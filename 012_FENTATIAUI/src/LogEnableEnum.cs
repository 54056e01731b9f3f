using System.Collections.Generic;

namespace FENTATIA.UI
{
    /// <summary>
    /// Choices of the controller's debug log of an element, as value and label; the value is what
    /// the live log message sends.
    /// </summary>
    public static class LogEnableEnum
    {
        /// <summary>
        /// A signal's log is off (0) or on (1).
        /// </summary>
        public static IDictionary<int, string> GetLogEnableSignalList()
        {
            return new Dictionary<int, string>
            {
                { 0, FENTATIA.Localization.Keys.Function.LogEnable.Off.Localize() },
                { 1, FENTATIA.Localization.Keys.Function.LogEnable.On.Localize() },
            };
        }
    }
}
