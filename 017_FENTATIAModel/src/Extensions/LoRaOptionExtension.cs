using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels.LoRaModels;
using FENTATIA.ObjectModel.OptionModels.Modules.Lora.UwpA;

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

        /// <summary>
        /// Part number of the LoRa sub-master serving a region: UWPMM1UL2X for North America,
        /// UWPMM1UL1X for the others.
        /// </summary>
        public static string PartNumberSubmasterLoRa(this UwpA.RegionEnum region)
        {
            return region == UwpA.RegionEnum.NorthAmerica ? PartNumbersString.UWPMM1UL2X : PartNumbersString.UWPMM1UL1X;
        }

        /// <summary>
        /// True for the part numbers of the LoRa sub-masters (UWPMM1UL1X, UWPMM1UL2X).
        /// </summary>
        public static bool IsLoRaSubmasterModule(this string partNumber)
        {
            return partNumber == PartNumbersString.UWPMM1UL1X || partNumber == PartNumbersString.UWPMM1UL2X;
        }
    }
}
