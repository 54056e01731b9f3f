/*
 * Settings bag for a counter alarm with four groups: a mode, count settings (unit, resolution,
 * limit pair), time settings (integer unit, label, resolution, limit pair) and inactivity settings
 * (integer unit and label). The setters do not check that any minimum stays below its maximum.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsCounterAlarm : DynamicSettingsBase
    {
        public int Mode { get; set; }

        public string CountUnit { get; set; }

        public int Resolution { get; set; }

        public double LimitCountMax { get; set; }

        public double LimitCountMin { get; set; }

        public int TimeUnit { get; set; }

        public string TimeLabel { get; set; }

        public int TimeResolution { get; set; }

        public double LimitTimeMax { get; set; }

        public double LimitTimeMin { get; set; }

        public int InactivityUnit { get; set; }

        public string InactivityLabel { get; set; }
    }
}
