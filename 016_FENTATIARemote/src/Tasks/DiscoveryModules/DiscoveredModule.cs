using FENTATIA.Common;

namespace FENTATIA.Remote.Tasks.DiscoveryModules
{
    /// <summary>
    /// A module the controller found on a bus: its SIN, family, sub-family, firmware revision and
    /// short address, its lane, line and position (the car-park modules' place), and the sub-master
    /// it was found on.
    /// </summary>
    public class DiscoveredModule
    {
        public SinAddress Sin { get; set; }

        public int Family { get; set; }

        public int SubFamily { get; set; }

        public int FwRevision { get; set; }

        public int ShortAddress { get; set; }

        public int Lane { get; set; }

        public int Line { get; set; }

        public int Position { get; set; }

        public DiscoveredSubMaster SubMaster { get; set; }
    }
}
