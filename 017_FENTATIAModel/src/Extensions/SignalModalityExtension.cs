using FENTATIA.Model.Common;

namespace FENTATIA.Model.Extensions
{
    /// <summary>
    /// Kinds of work mode, read from the names of SignalModalities: an analogue mode has
    /// "_Analogue" in its name; a counter mode counts pulses or events (pulse inputs, counter
    /// functions, the meters' counters), diagnostics aside.
    /// </summary>
    public static class SignalModalityExtension
    {
        public static bool IsAnalog(this SignalModalities mode)
        {
            return mode.ToString().Contains("_Analogue");
        }

        public static bool IsCounter(this SignalModalities mode)
        {
            var name = mode.ToString();
            return mode == SignalModalities.In_Real_Analogue_Pulse
                || (name.Contains("_Counter") && !name.StartsWith("Diagnostic") && !name.Contains("_Diagnostic_"));
        }
    }
}
