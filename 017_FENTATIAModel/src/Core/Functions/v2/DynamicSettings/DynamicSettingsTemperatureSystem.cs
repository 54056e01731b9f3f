namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    /// <summary>
    /// Temperature system display settings held in a bit field.
    /// </summary>
    public class DynamicSettingsTemperatureSystem : DynamicSettingsBase
    {
        /// <summary>
        /// cfg_0: 1= Show room temperature; cfg_1: 1= Show outdoor temperature; cfg_2: 1= Show dew point
        /// </summary>
        public int ConfigFlags { get; set; }
    }
}
