/*
 * Settings bag for a counter: a unit label, a resolution and a min/max limit pair, stored
 * unvalidated.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsCounter : DynamicSettingsBase
    {
        public string LabelUnit { get; set; }

        public int Resolution { get; set; }

        public double LimitMax { get; set; }

        public double LimitMin { get; set; }
    }
}
