/*
 * Holds one installed module's configuration record: part number, Sin, network address, and the
 * module and location it belongs to. The constructor sets the ids to -1 and the names to empty
 * strings, and leaves PartNumber null.
 */
using FENTATIA.Common;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery
{
    public class InstalledModuleInfo
    {
        public InstalledModuleInfo()
        {
            Sin = new SinAddress();
            ModuleId = -1;
            ModuleName = string.Empty;
            LocationId = -1;
            LocationName = string.Empty;
        }

        public string PartNumber { get; set; }
        public SinAddress Sin { get; set; }
        public int NetworkAddress { get; set; }

        public int ModuleId { get; set; }

        public string ModuleName { get; set; }

        public int LocationId { get; set; }

        public string LocationName { get; set; }
    }
}
