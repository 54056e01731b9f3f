/*
 * Reads and updates a network's state in the configuration compiler by sending request tokens to
 * ConfigurationCompileManager. It also sorts a load percentage into NetworkLoad bands. GetLoad
 * reuses GetAddressManagerInfo.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;

namespace FENTATIA.Model.Extensions
{
    public static class NetworkExtensions
    {
        public static NetworkLoad GetLoad(this INetwork net)
        {
            return net.GetAddressManagerInfo().Load;
        }
        public static void SetLiveInfo(this INetwork net, double current, double voltage, double pulldownLevel)
        {
            var token = TokenFactory.GetConfigurationCompileSetNetworkLiveInfoRequest(net, current, voltage, pulldownLevel);
            // The response is ignored; the call only sends current, voltage and pulldown level to
            // the compiler.
            ConfigurationCompileManager.Instance.ProcessToken(token);
        }
        public static ConfigurationCompileGetAddressManagerInfoResponse GetAddressManagerInfo(this INetwork net)
        {
            var token = TokenFactory.GetConfigurationCompileGetAddressManagerInfoRequest(net);
            return ConfigurationCompileManager.Instance.ProcessToken(token) as ConfigurationCompileGetAddressManagerInfoResponse;
        }
        public static NetworkLoad GetAsLoad(this double percentage)
        {
            // Checked from the top, so each band includes its lower bound: 100 or more is Max, 90
            // up to 100 is Heavy, 50 up to 90 is Average, and anything lower, including NaN, is
            // Light. Example: 89.9 gives Average.
            if (percentage >= 100.0)
            {
                return NetworkLoad.Max;
            }
            if (percentage >= 90.0)
            {
                return NetworkLoad.Heavy;
            }
            if (percentage >= 50.0)
            {
                return NetworkLoad.Average;
            }
            return NetworkLoad.Light;
        }
    }
}
