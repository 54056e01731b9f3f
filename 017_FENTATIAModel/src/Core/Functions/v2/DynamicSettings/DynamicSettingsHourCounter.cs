/*
 * Settings bag for an hour counter: a unit label, an integer time unit, a resolution, a min/max
 * limit pair and an integer input mode, all unvalidated.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsHourCounter : DynamicSettingsBase
    {
        public string LabelUnit { get; set; }

        public int TimeUnit { get; set; }

        public int Resolution { get; set; }

        public double LimitMax { get; set; }

        public double LimitMin { get; set; }

        public int InputMode { get; set; }
    }
}
