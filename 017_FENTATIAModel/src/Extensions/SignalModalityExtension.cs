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
    }
}
