using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;

namespace FENTATIA.Model.Extensions
{
    public static class LoRaOptionExtension
    {
        /// <summary>
        /// Returns null for a null module or no option; more than one matching option throws.
        /// </summary>
        public static LoRaModuleOptions GetLoRaOptions(this IModuleLoRa module)
        {
            return module?.AvailableOptions.SingleOrDefault(o => o is LoRaModuleOptions) as LoRaModuleOptions;
        }

        public static LoRaSignalOptions GetLoRaOptions(this ISignal signal)
        {
            // Signals whose provider is not a LoRa module always give null, even if they carry
            // such an option.
            if (signal?.Provider is IModuleLoRa)
                return signal.AvailableOptionModels.SingleOrDefault(o => o is LoRaSignalOptions) as LoRaSignalOptions;
            return null;
        }
    }
}
