namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    /// <summary>
    /// Settings for an alarm function; Isa holds a numeric code.
    /// </summary>
    public class DynamicSettingsAlarm : DynamicSettingsBase
    {
        /// <summary>
        /// isa_0=PKT, isa_1=GPRS ISA, isa_3=GSM ISA
        /// </summary>
        public int Isa { get; set; }
    }
}
