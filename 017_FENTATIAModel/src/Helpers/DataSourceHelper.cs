using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The location families the location wizards offer in their family combo, each with its
    /// localized name: every location subtype but the installation root and the family-less None.
    /// GetLocationsWithRoot adds the root's family (the root is edited with it). Each call returns a
    /// new dictionary, which the callers trim to the node they add to.
    /// </summary>
    public static class DataSourceHelper
    {
        public static Dictionary<ElementFamilies, string> GetLocations()
        {
            return GetLocations(false);
        }

        public static Dictionary<ElementFamilies, string> GetLocationsWithRoot()
        {
            return GetLocations(true);
        }

        private static Dictionary<ElementFamilies, string> GetLocations(bool withRoot)
        {
            var result = new Dictionary<ElementFamilies, string>();
            // The location subtypes run unbroken from the root's family to Location__Level.
            for (var family = ElementFamilies.Location__InstallationRoot; family <= ElementFamilies.Location__Level; family++)
            {
                if (family == ElementFamilies.Location__None || (family == ElementFamilies.Location__InstallationRoot && !withRoot))
                    continue;
                result.Add(family, family.Localize());
            }
            return result;
        }
    }
}
