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
    /// through the GetNewInstance(InstanceParameter) of the PN module class that sets that part
    /// number (letters and digits only, e.g. "B4X_LS4_U" is PNB4XLS4U's; "SBP2DI48524" is
    /// PNSB2DI48524's). Activties is the program's calendar activity factory, set at start.
    /// </summary>
    public static class FactoryMain
    {
        private static readonly Lazy<IDictionary<string, MethodInfo>> ModuleBuilders = new Lazy<IDictionary<string, MethodInfo>>(() =>
            typeof(Core.Module).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(Core.Module).IsAssignableFrom(t) && t.Name.StartsWith("PN"))
                .Select(t => t.GetMethod("GetNewInstance", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(InstanceParameter) }, null))
                .Where(m => m != null)
                .GroupBy(m => new string((PartNumberSetBy(m.DeclaringType) ?? m.DeclaringType.Name.Substring(2)).Where(char.IsLetterOrDigit).ToArray()))
                .ToDictionary(g => g.Key, g => g.First()));

        /// <summary>
        /// The part number a module class sets: the string its constructor hands first to the base
        /// (": base("SBP2DI48524", ...)", whose code starts ldarg.0, ldstr); null otherwise.
        /// </summary>
        private static string PartNumberSetBy(Type module)
        {
            var il = module.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.GetMethodBody()?.GetILAsByteArray();
            return il != null && il.Length > 5 && il[0] == 0x02 && il[1] == 0x72 ? module.Module.ResolveString(BitConverter.ToInt32(il, 2)) : null;
        }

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
        /// the InstanceParameter took from it (SH2DUG24 simple Dupline), the Modbus RS485 and TCP/IP
        /// masters and slaves on theirs; a restored one keeps its Uid.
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
                case PartNumbersString.RS485COM1MASTER:
                case PartNumbersString.RS485COM1SLAVE:
                case PartNumbersString.RS485COM2MASTER:
                case PartNumbersString.RS485COM2SLAVE:
                case PartNumbersString.TCPIPSLAVE:
                case PartNumbersString.TCPIPMASTERDCT:
                    var modbus = pn.IsSubMasterCom() ? NetworkFamilies.ModbusRTU : NetworkFamilies.ModbusTCP;
                    subMaster = uid.HasValue ? new ModuleSubMaster(pn, family, uid.Value, modbus) : new ModuleSubMaster(pn, family, modbus);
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
