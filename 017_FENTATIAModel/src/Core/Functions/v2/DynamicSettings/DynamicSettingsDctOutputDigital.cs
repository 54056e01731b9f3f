namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    /// <summary>
    /// Digital output settings: a config bit field and the texts shown for the on and off states.
    /// </summary>
    public class DynamicSettingsDctOutputDigital : DynamicSettingsBase
    {
        /// <summary>
        /// cfg_0: Invert logic (1-Normal open; 0-Normal close) 
        /// </summary>
        public int ConfigFlags { get; set; }

        public string LabelOn { get; set; }

        public string LabelOff { get; set; }
    }
}
