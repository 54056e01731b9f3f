namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    /// <summary>
    /// Settings for blinds, held as a bit field.
    /// </summary>
    public class DynamicSettingsBlinds : DynamicSettingsBase
    {
        /// <summary>
        /// cfg_0: 1= do not read position, 0= read position (if disabled, there will be no electrovalve check,
        /// the output will be disable)
        /// </summary>
        public int ConfigFlags { get; set; }
    }
}
