using System.Linq;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery
{
    /// <summary>
    /// Start parameters of the module discovery: the sub-masters the installation holds (with their SIN,
    /// network, id and location), which the slot table joins to the discovered ones. A full discovery
    /// also searches the sub-masters on the buses; a quick one scans only those installed.
    /// </summary>
    public static class TaskParameterFactory
    {
        public static BaseTaskParameters GetStartParametersFullDiscovery()
        {
            return GetStartParameters(true);
        }

        public static BaseTaskParameters GetStartParametersQuickDiscovery()
        {
            return GetStartParameters(false);
        }

        private static StartParameters GetStartParameters(bool searchSubMasters)
        {
            var installation = FENTATIA.Model.Installation.Installation.GetInstance();
            var parameters = new StartParameters { SearchSubMasters = searchSubMasters };
            foreach (IModule subMaster in installation.AllModules.Where(m => m is IModuleSubMaster))
            {
                INetwork network = installation.NetRepos.GetNetwork(subMaster);
                ILocation location = (subMaster as ISignalProvider)?.CurrentLocation;
                parameters.InstalledSubmasters.Add(new InstalledSubMasterInfo
                {
                    PartNumber = subMaster.PartNumber,
                    Sin = new SinAddress { High = subMaster.SinHigh, Medium = subMaster.SinMed, Low = subMaster.SinLow },
                    NetworkAddress = network != null ? network.NetworkAddress : 0,
                    SubMasterId = subMaster.UId,
                    SubMasterName = subMaster.Name,
                    LocationId = location != null ? location.UId : -1,
                    LocationName = location != null ? location.Name : string.Empty
                });
            }
            return parameters;
        }
    }
}
