using FENTATIA.Common;

namespace FENTATIA.Remote
{
    /// <summary>
    /// A sub-master the controller found on the bus: its SIN, the short address it answers on, its
    /// type and whether it is physically connected and already installed.
    /// </summary>
    public class DiscoveredSubMaster
    {
        public enum SubMasterStatus
        {
            Unkown,
            Installed
        }

        public SinAddress Sin { get; set; }

        public int ShortAddress { get; set; }

        public SubMasterTypes Type { get; set; }

        public bool PhysicallyConnected { get; set; }

        public SubMasterStatus Status { get; set; }
    }
}
