using FENTATIA.Model.Common;

namespace FENTATIA.Model.Extensions
{
    /// <summary>
    /// Kinds of signal read from the name of their modality: the analogue modalities carry "Analogue"
    /// in their name, the counting ones "Counter" or "Pulse".
    /// </summary>
    public static class SignalModalityExtension
    {
        public static bool IsAnalog(this SignalModalities modality)
        {
            return modality.ToString().Contains("Analogue");
        }

        public static bool IsCounter(this SignalModalities modality)
        {
            var name = modality.ToString();
            return name.Contains("Counter") || name.Contains("Pulse");
        }
    }
}
