/*
 * Request token carrying live readings for a network: current, voltage and pulldown level as
 * doubles. Unlike the other network-bearing requests here, every property, the network included,
 * has a public setter.
 */
using FENTATIA.Model.Interfaces;
using Enums = FENTATIA.Model.Management.ConfigurationCompile;
using Sys = FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileSetNetworkLiveInfoRequest : TokenRequest
    {
        public ConfigurationCompileSetNetworkLiveInfoRequest(INetwork net, double current, double voltage, double pulldownLevel)
        {
            Network = net;
            Current = current;
            Voltage = voltage;
            PulldownLevel = pulldownLevel;
        }

        public INetwork Network { get; set; }
        public double Current { get; set; }
        public double Voltage { get; set; }
        public double PulldownLevel { get; set; }
    }
}
