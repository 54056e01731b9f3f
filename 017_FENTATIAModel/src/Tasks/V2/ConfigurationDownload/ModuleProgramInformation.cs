using System.Collections.Generic;
using FENTATIA.Common;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// What the download writes to one module: where it sits (network, address, SIN) and its
    /// compiled tables, one per firmware revision.
    /// </summary>
    public class ModuleProgramInformation
    {
        public int NetworkAddress { get; set; }

        public int ModuleUniqueId { get; set; }

        public string PartNumber { get; set; }

        public int ModuleAddress { get; set; }

        public SinAddress Sin { get; set; }

        public List<ModuleTable> Tables { get; } = new List<ModuleTable>();
    }

    /// <summary>
    /// One compiled table of a module for one firmware revision.
    /// </summary>
    public class ModuleTable
    {
        public string Name { get; set; }

        public byte[] Content { get; set; }

        public int Revision { get; set; }
    }
}
