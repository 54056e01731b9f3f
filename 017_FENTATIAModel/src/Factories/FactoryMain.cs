using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.LoRa;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using IModule = FENTATIA.Model.Interfaces.IModule;

namespace FENTATIA.Model.Factories
{
    /// <summary>
    /// Creates the elements of the installation (the older element generation) from instance
    /// parameters: a location for a LocationInstanceParameter, else a module by its part number,
    /// through the GetNewInstance(InstanceParameter) of the module class named PN and the part
    /// number (letters and digits only, e.g. "B4X_LS4_U" is PNB4XLS4U). Activties is the program's
    /// calendar activity factory, set at start.
    /// </summary>
    public static class FactoryMain
    {
        private static readonly Lazy<IDictionary<string, MethodInfo>> ModuleBuilders = new Lazy<IDictionary<string, MethodInfo>>(() =>
            typeof(Core.Module).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(Core.Module).IsAssignableFrom(t) && t.Name.StartsWith("PN"))
                .Select(t => t.GetMethod("GetNewInstance", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(InstanceParameter) }, null))
                .Where(m => m != null)
                .GroupBy(m => m.DeclaringType.Name.Substring(2))
                .ToDictionary(g => g.Key, g => g.First()));

        public static IActivityFactory Activties { get; set; }

        public static IModule GetModule(InstanceParameter instParam)
        {
            var key = new string((instParam.PartNumber ?? string.Empty).Where(char.IsLetterOrDigit).ToArray());
            var module = ModuleBuilders.Value.TryGetValue(key, out var builder)
                ? builder.Invoke(null, new object[] { instParam }) as IModule
                : GetSubMaster(instParam);
            if (module is AbstractElement element && !string.IsNullOrEmpty(instParam.UserSelectedName))
                element.Name = instParam.UserSelectedName;
            return module;
        }

        /// <summary>
        /// The sub-masters have no PN class: the part number picks the class, on the network family
        /// the InstanceParameter took from it (SH2DUG24 simple Dupline); a restored one keeps its Uid.
        /// </summary>
        private static IModule GetSubMaster(InstanceParameter instParam)
        {
            string pn = instParam.PartNumber;
            int? uid = instParam.Uid;
            var family = pn.IsLoRaSubmasterModule() || pn == PartNumbersString.VMASTER_LORA_01 ? ElementFamilies.Module__MasterLora : ElementFamilies.Module__MasterGenerator;
            ModuleSubmasterBase subMaster;
            switch (pn)
            {
                case "SH2MCG24":
                case "SH2DUG24":
                    subMaster = uid.HasValue ? new ModuleSubMaster(pn, family, uid.Value, instParam.NetFamily) : new ModuleSubMaster(pn, family, instParam.NetFamily);
                    break;
                case "SBP2MCG324":
                    subMaster = uid.HasValue ? new ModuleSubMasterCarPark(pn, family, uid.Value) : new ModuleSubMasterCarPark(pn, family);
                    break;
                case "SH2WBU230":
                case "SH2WBU230N":
                    subMaster = uid.HasValue ? new ModuleSubMasterWireless(pn, family, uid.Value) : new ModuleSubMasterWireless(pn, family);
                    break;
                case PartNumbersString.UWPMM1UL1X:
                case PartNumbersString.UWPMM1UL2X:
                    subMaster = uid.HasValue ? new ModuleSubMasterLoRa(pn, family, uid.Value) : new ModuleSubMasterLoRa(pn, family);
                    break;
                case PartNumbersString.VMASTER_LORA_01:
                    subMaster = uid.HasValue ? new VModuleSubMasterLoRa(pn, family, uid.Value) : new VModuleSubMasterLoRa(pn, family);
                    break;
                case "TCPIPMASTER":
                    subMaster = uid.HasValue ? new ModuleSubMasterTcpIpMaster(pn, family, uid.Value) : new ModuleSubMasterTcpIpMaster(pn, family);
                    break;
                default:
                    return null;
            }
            subMaster.CurrentLocation = instParam.Location;
            return subMaster;
        }

        public static Interfaces.IElement GetElement(InstanceParameter instParam)
        {
            if (instParam is LocationInstanceParameter locParam)
                return GetLocation(locParam);
            return GetModule(instParam);
        }

        private static ILocation GetLocation(LocationInstanceParameter instParam)
        {
            var location = instParam.Uid.HasValue
                ? new Location(instParam.Family, instParam.Uid.Value, instParam.PartNumber)
                : new Location(instParam.PartNumber);
            if (!instParam.Uid.HasValue && instParam.Family != ElementFamilies.Undefined)
                location.SetLocationFamily(instParam.Family);
            if (!string.IsNullOrEmpty(instParam.UserSelectedName))
                location.Name = instParam.UserSelectedName;
            location.Parent = instParam.Location;
            return location;
        }
    }
}
