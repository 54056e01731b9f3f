/*
 * Describes one module found under a sub-master. It keeps a back-reference to that sub-master and
 * its own new SinAddress, while identity and placement values are filled in later through setters.
 */
using FENTATIA.Common;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models
{
    public class DiscoveredModuleModel
    {
        public DiscoveredModuleModel(DiscoveredSubMasterModel subMaster)
        {
            Sin = new SinAddress();
            SubMaster = subMaster;

            // -1 marks a value not yet known. LocationId is not set here, so it starts at 0, and
            // ModuleName and LocationName start null.
            Family = -1;
            SubFamily = -1;
            ShortAddress = -1;
            FwRevision = -1;

            Lane = -1;
            Line = -1;
            Position = -1;
            ModuleId = -1;
        }

        public SinAddress Sin { get; private set; }

        public DiscoveredSubMasterModel SubMaster { get; private set; }

        public int Family { get; set; }

        public int SubFamily { get; set; }

        public int ShortAddress { get; set; }

        public int FwRevision { get; set; }

        public int Lane { get; set; }

        public int Line { get; set; }

        public int Position { get; set; }

        public int ModuleId { get; set; }

        public string ModuleName { get; set; }

        public int LocationId { get; set; }

        public string LocationName { get; set; }

    }
}
