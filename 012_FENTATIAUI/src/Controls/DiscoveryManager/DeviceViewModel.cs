namespace FENTATIA.UI.Controls.DiscoveryManager
{
    /// <summary>
    /// A controller found by the discovery, as listed in the dialog (filled by FillDevice from its
    /// InfoDevice; ConnectCommand and ImportCommand read it back).
    /// </summary>
    public class DeviceViewModel : BaseViewModel
    {
        public string Name { get; set; }
        public string ModelName { get; set; }
        public string MacAddress { get; set; }
        public bool IsDhcp { get; set; }
        public string IpAddress { get; set; }
        public string Firmware { get; set; }
        public bool IsLegacy { get; set; }
        public bool IsValid { get; set; }
        public bool IsConnectionAllowed { get; set; }
        public string TltIsConnectionNotAllowed { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }

        /// <summary>
        /// Forgets the device's data before it leaves the list.
        /// </summary>
        public void Reset()
        {
            Name = ModelName = MacAddress = IpAddress = Firmware = FileName = FilePath = null;
            IsDhcp = IsLegacy = IsValid = IsConnectionAllowed = false;
        }
    }
}
