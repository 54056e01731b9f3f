using System;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Helpers
{
    /// <summary>
    /// The tooltip of a signal a function consumes: its name and, on the next line, the location of
    /// the module or function that provides it. Shared singleton; GetInstance never returns null.
    /// </summary>
    public class ConsumedSignalTooltipNameHelper
    {
        private static readonly ConsumedSignalTooltipNameHelper _instance = new ConsumedSignalTooltipNameHelper();

        public static ConsumedSignalTooltipNameHelper GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Empty when the signal is not installed; the name alone when its provider has no location.
        /// </summary>
        public string GetConsumedSignalTooltip(int signalId)
        {
            var signal = Installation.GetInstance()[signalId] as ISignal;
            if (signal == null)
                return string.Empty;

            var location = signal.Provider?.CurrentLocation;
            return location == null ? signal.Name : signal.Name + Environment.NewLine + location.Name;
        }
    }
}
