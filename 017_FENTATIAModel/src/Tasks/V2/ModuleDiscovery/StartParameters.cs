/*
 * Carries the start options for module discovery: whether to search for sub-masters, which
 * defaults to true, and the installed sub-master and module lists, which start empty rather than
 * null.
 */
using System.Collections;
using System.Collections.Generic;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery
{
    internal class StartParameters : BaseTaskParameters
    {
        public StartParameters()
        {
            SearchSubMasters = true;
            InstalledSubmasters = new List<InstalledSubMasterInfo>();
            InstalledModules = new List<InstalledModuleInfo>();
        }

        public bool SearchSubMasters { get; set; }

        public IList<InstalledSubMasterInfo> InstalledSubmasters { get; set; }
        public IList<InstalledModuleInfo> InstalledModules { get; set; }
    }
}
