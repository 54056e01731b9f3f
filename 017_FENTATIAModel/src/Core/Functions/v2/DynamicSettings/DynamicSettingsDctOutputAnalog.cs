/*
 * Plain settings bag for an analog output: a unit label, a resolution and a min/max limit pair,
 * none of them checked.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsDctOutputAnalog : DynamicSettingsBase
    {
        public string LabelUnit { get; set; }

        public int Resolution { get; set; }

        public double LimitMax { get; set; }

        public double LimitMin { get; set; }
    }
}
