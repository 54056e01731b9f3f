using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The choices the location wizards and the project settings' location step offer.
    /// </summary>
    public static class DataSourceHelper
    {
        /// <summary>
        /// The location families a user adds (house to level; the installation's root, the default and
        /// none locations, lanes and lines are the program's own), each with its localized name.
        /// </summary>
        public static Dictionary<ElementFamilies, string> GetLocations()
        {
            var locations = new Dictionary<ElementFamilies, string>();
            for (var family = ElementFamilies.Location__House; family <= ElementFamilies.Location__Level; family++)
            {
                locations.Add(family, family.Localize());
            }
            return locations;
        }
    }
}
