using FENTATIA.Model.Common;

namespace FENTATIA.Model.Extensions
{
    /// <summary>
    /// Kinds of work mode, read from the names of SignalModalities: an analogue mode has
    /// "_Analogue" in its name (counters: CounterExtensions).
    /// </summary>
    public static class SignalModalityExtension
    {
        public static bool IsAnalog(this SignalModalities mode)
        {
            return mode.ToString().Contains("_Analogue");
        }

        /// <summary>
        /// A work mode descends from a root modality when its name starts with the root's name, as
        /// the signal search criteria match their root modalities.
        /// </summary>
        public static bool IsRootOf(this SignalModalities root, SignalModalities mode)
        {
            return mode.ToString().StartsWith(root.ToString());
        }
    }
}
