/*
 * Holds one installed sub-master record, which SetSlotTableInfoManager filters and then pairs by
 * Sin with the sub-masters found on the bus. The ids start at -1 and the names empty, while
 * PartNumber stays null until set.
 */
using FENTATIA.Common;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery
{
    public class InstalledSubMasterInfo
    {
        public InstalledSubMasterInfo()
        {
            Sin = new SinAddress();
            SubMasterId = -1;
            SubMasterName = string.Empty;
            LocationId = -1;
            LocationName = string.Empty;
        }

        public string PartNumber { get; set; }

        public SinAddress Sin { get; set; }

        public int NetworkAddress { get; set; }

        public int SubMasterId { get; set; }

        public string SubMasterName { get; set; }

        public int LocationId { get; set; }

        public string LocationName { get; set; }
    }
}
