/*
 * Settings bag for a comparator: a unit label, a resolution, a limit pair, a second min/max pair
 * named Ana and an ExternalOn switch. No setter checks ordering or ranges.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsComparator : DynamicSettingsBase
    {
        public string LabelUnit { get; set; }

        public int Resolution { get; set; }

        public double LimitMax { get; set; }

        public double LimitMin { get; set; }

        public double AnaMin { get; set; }

        public double AnaMax { get; set; }

        public bool ExternalOn { get; set; }
    }
}
