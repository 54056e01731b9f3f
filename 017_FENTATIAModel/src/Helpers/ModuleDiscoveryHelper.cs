using FactoryModule = FENTATIA.Model.Core.Modules.FactoryModule;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using FENTATIA.Model.Templates;
using CarParkLlpManager = FENTATIA.Model.Management.CarParkLlpManager;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Inserts what the module discovery found into the installation, under the location chosen: a
    /// sub-master on the first free network of its family, a module on the network of its (installed)
    /// sub-master, with its discovered SIN and, for a car-park bus module, its lane, line and position.
    /// Returns the inserted module, or null when nothing was inserted.
    /// </summary>
    public static class ModuleDiscoveryHelper
    {
        private static FENTATIA.Model.Installation.Installation CurrInstallation => FENTATIA.Model.Installation.Installation.GetInstance();

        public static IModule InsertSubmasterInInstallation(DiscoveredSubMasterModel subMaster, string customName, ILocation location)
        {
            if (subMaster == null || location == null) { return null; }
            var added = FactoryMain.GetModule(new InstanceParameter(subMaster.PartNumber.ToModelString(), customName, location));
            if (added == null) { return null; }
            added.SinHigh = subMaster.Sin.High;
            added.SinMed = subMaster.Sin.Medium;
            added.SinLow = subMaster.Sin.Low;
            string network = CurrInstallation.NetRepos.GetFirstAvailableNetworkEnum(added.NetFamily);
            CurrInstallation.Insert(added, new ActivityAdditionalInfo { RequestedNetwork = network, NetFamilyToManage = added.NetFamily });
            return added;
        }

        public static IModule InsertModuleInInstallation(DiscoveredModuleModel module, DiscoveredSubMasterModel subMaster, string customName, ILocation location)
        {
            if (module == null || subMaster == null || location == null) { return null; }
            var installedSubMaster = CurrInstallation[subMaster.SubMasterId] as IModule;
            var network = installedSubMaster != null ? CurrInstallation.NetRepos.GetNetwork(installedSubMaster) : null;
            string partNumber = FactoryModule.GetModulePartNumber(module.Family, module.SubFamily, module.FwRevision);
            if (network == null || string.IsNullOrEmpty(partNumber) || partNumber == "NONE") { return null; }

            var added = FactoryMain.GetModule(new InstanceParameter(partNumber, customName, location));
            if (added == null) { return null; }
            added.SinHigh = module.Sin.High;
            added.SinMed = module.Sin.Medium;
            added.SinLow = module.Sin.Low;
            CurrInstallation.Insert(added, new ActivityAdditionalInfo { RequestedNetwork = network.Name });

            if (partNumber.IsLlpModule())
            {
                CarParkLlpManager.CarParkLlpManager.Instance.ProcessToken(CarParkLlpManager.TokenFactory.UpdateLlpElementTokenRequestModule(added.UId, module.Lane, module.Line, module.Position));
                CurrInstallation.Update(added);
            }
            return added;
        }
    }
}
