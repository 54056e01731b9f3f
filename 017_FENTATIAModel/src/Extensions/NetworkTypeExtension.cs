/*
 * Tells whether a module sits on a given kind of network. It looks up the module's network in the
 * Installation repository and compares the submaster's OwnedNetwork string with fixed names.
 * Comparisons are exact and case-sensitive, so only the listed names numbered 1 to 7 match.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Core;

namespace FENTATIA.Model.Extensions
{
    public static class NetworkTypeExtension
    {
        public static bool IsModuleDupline(this IModule module)
        {
            var findNetwork = Installation.Installation.GetInstance().NetRepos.GetNetwork(module);


            // Both the wired names Network_1 to Network_7 and the wireless names NetworkWireless_1
            // to NetworkWireless_7 count. Names such as Network_8 or NetworkSimple_1 give false.
            return  
                findNetwork.SubMaster.OwnedNetwork == "Network_1" || 
                findNetwork.SubMaster.OwnedNetwork == "Network_2" || 
                findNetwork.SubMaster.OwnedNetwork == "Network_3" || 
                findNetwork.SubMaster.OwnedNetwork == "Network_4" || 
                findNetwork.SubMaster.OwnedNetwork == "Network_5" || 
                findNetwork.SubMaster.OwnedNetwork == "Network_6" || 
                findNetwork.SubMaster.OwnedNetwork == "Network_7" ||

                findNetwork.SubMaster.OwnedNetwork == "NetworkWireless_1" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkWireless_2" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkWireless_3" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkWireless_4" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkWireless_5" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkWireless_6" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkWireless_7";                
        }

        public static bool IsModuleSimpleDupline(this IModule module)
        {
            var findNetwork = Installation.Installation.GetInstance().NetRepos.GetNetwork(module);
            // Only NetworkSimple_1 to NetworkSimple_7 match. These names do not overlap those in
            // IsModuleDupline, so at most one of the two checks is true for a module.
            return findNetwork.SubMaster.OwnedNetwork == "NetworkSimple_1" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkSimple_2" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkSimple_3" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkSimple_4" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkSimple_5" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkSimple_6" ||
                findNetwork.SubMaster.OwnedNetwork == "NetworkSimple_7"; 
        }
    }
}
