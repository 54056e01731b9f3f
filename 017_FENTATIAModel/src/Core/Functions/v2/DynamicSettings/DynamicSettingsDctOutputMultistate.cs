/*
 * Settings for a multistate output: configuration flags and a map from integer state to label,
 * which stays null until assigned.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsDctOutputMultistate : DynamicSettingsBase
    {
        public int ConfigFlags { get; set; }

        public IDictionary<int, string> Labels { get; set; }
    }
}
