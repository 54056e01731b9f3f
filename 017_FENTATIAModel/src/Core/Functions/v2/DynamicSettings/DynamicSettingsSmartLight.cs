/*
 * Settings for a smart light: an integer work mode plus integer TcMin and TcMax bounds.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsSmartLight : DynamicSettingsBase
    {
        public int WorkMode { get; set; }

        public int TcMin { get; set; }

        public int TcMax { get; set; }
    }
}
