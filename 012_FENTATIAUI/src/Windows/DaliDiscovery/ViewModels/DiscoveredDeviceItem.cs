namespace FENTATIA.UI.Windows.DaliDiscovery.ViewModels
{
    /// <summary>
    /// A device found by random address that has no short address yet; IsActive marks the selected one.
    /// </summary>
    public class DiscoveredDeviceItem
    {
        public DiscoveredDeviceItem(int index, bool isActive)
        {
            Index = index;
            IsActive = isActive;
        }

        public int Index { get; }

        public bool IsActive { get; }

        /// <summary>
        /// The device's number in the list, counted from 1 as the controller counts its random indexes.
        /// </summary>
        public string TemporaryName => (Index + 1).ToString();
    }
}
