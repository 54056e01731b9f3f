using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using System.Linq;
using FENTATIA.ObjectModel.Interfaces;
namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// Helpers that derive dimmer keys from a signal's work mode and provider.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Returns null when the work mode is not the glass dimmer's dimmer interface input. In that mode it returns an empty string
        /// when no dimmer interface option exists. SingleOrDefault throws if the mode has more than
        /// one such option.
        /// </summary>
        public static string GetIglassDimmerInterface(this ISignal iSignal)
        {
            if (iSignal.CurrentWorkMode != SignalModalities.Out_Real_Digital_Dimmer_Iglass)
            {
                return null;
            }

            var iGlassDimmerInterfaceOption = iSignal.OptionsForCurrentWorkMode.SingleOrDefault(p => p.OptionFamily == OptionFamilies.Signal_DimmerInterfaceOptConsumeMode) as OptionIglassDimmerInterface;
            string selectedDimmerInterface = string.Empty;
            if (iGlassDimmerInterfaceOption != null)
            {
                selectedDimmerInterface = iGlassDimmerInterfaceOption.SelectedDimmerInterfaces.ToString();
            }

            return selectedDimmerInterface;
        }

       
        /// <summary>
        /// Returns the dimmer group key as the provider Uid plus "_DIM1" or "_DIM2". Returns an
        /// empty string when neither the part number nor the work mode matches.
        /// </summary>
        public static string GetSimpleDuplineGroupSignal(this ISignal iSignal)
        {
            string value = string.Empty;
            // For this part number every signal shares group 1, whatever its work mode or ordinal.
            if (iSignal.Provider.PartNumber == "G42484134")
            {
                value = value = iSignal.Provider.UId.ToString() + "_DIM1";
            }
            else if (iSignal.CurrentWorkMode == SignalModalities.DP35 || iSignal.CurrentWorkMode == SignalModalities.DPG1 ||
                     iSignal.CurrentWorkMode == SignalModalities.DPG3 || iSignal.CurrentWorkMode == SignalModalities.DPG5)
            {
                // Ordinals up to 4 fall in group 1 and higher ones in group 2. For example,
                // ordinal 5 on provider 12 gives "12_DIM2".
                if (iSignal.OrdinalCounter <= 4)
                {
                    value = iSignal.Provider.UId.ToString() + "_DIM1";
                }
                else
                {
                    value = iSignal.Provider.UId.ToString() + "_DIM2";
                }
            }
            return value;
        }

    }
}
