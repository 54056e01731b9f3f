/*
 * Returns true when the sub-project's MacAddress asset holds non-empty text; a null or empty value
 * counts as missing.
 */
using FENTATIA.ObjectModel.ConfigurationSettings;

namespace FENTATIA.ObjectModel.Extensions
{
    public static class SubProjectSettingsExtensions
    {
        public static bool HasMacAddress(this SubProjectSettingsModel sub)
        {
            return !(string.IsNullOrEmpty(sub.MacAddress.Value));
        }
    }
}
