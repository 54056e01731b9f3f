namespace FENTATIA.UI.Windows.DaliDiscovery.ViewModels
{
    /// <summary>
    /// A short address in use on the DALI bus, read from the controller's RAM output table, with the dimmer signal
    /// mapped to it, if any.
    /// </summary>
    public class ConfiguredDeviceItem
    {
        public ConfiguredDeviceItem(int shortAddress)
        {
            ShortAddress = shortAddress;
        }

        public int ShortAddress { get; }

        public bool IsInConflict { get; set; }

        public string DeviceType { get; set; }

        /// <summary>
        /// 10 to 150; null when the test gave no result.
        /// </summary>
        public int? Quality { get; set; }

        public int SignalId { get; set; }

        public string SignalName { get; set; }
    }
}
