/*
 * Request token for the free addresses on a network, optionally narrowed by a channel constraint,
 * an ordinal counter, channel totals and first-module values. The short constructor sets the
 * Default constraint and leaves every optional count null. The full constructor copies each value
 * as given.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using Enums = FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileGetFreeAddressListRequest : TokenRequest
    {
        public ConfigurationCompileGetFreeAddressListRequest(INetwork net, Enums.KindOfRequest reqKind)
        {
            Network = net;
            Kind = reqKind;
            DuplineContraint = DuplineChannelContraint.Default;
            // The explicit null here matches the value that the four count and module properties
            // already have by default.
            SignalOrdinalCounter = null;
        }

        public ConfigurationCompileGetFreeAddressListRequest(INetwork net, Enums.KindOfRequest reqKind, DuplineChannelContraint dcc,
            int? signalOrdinalCounter, int? totalNumInputChannels, int? totalNumOutputChannels, int? firstInputChannelModule, int? firstOutputChannelModule)
        {
            Network = net;
            Kind = reqKind;
            DuplineContraint = dcc;
            SignalOrdinalCounter = signalOrdinalCounter;
            TotalNumInputChannels = totalNumInputChannels;
            TotalNumOutputChannels = totalNumOutputChannels;
            FirstInputChannelModule = firstInputChannelModule;
            FirstOutputChannelModule = firstOutputChannelModule;
        }

        /// <summary>
        /// Only Network is fixed after construction. Every other property has a public setter, so
        /// any holder of the request can change it.
        /// </summary>
        public INetwork Network { get; private set; }
        public Enums.KindOfRequest Kind { get; set; }
        public DuplineChannelContraint DuplineContraint { get; set; }
        public int? SignalOrdinalCounter { get; set; }
        public int? TotalNumInputChannels { get; set; }
        public int? TotalNumOutputChannels { get; set; }
        public int? FirstInputChannelModule { get; set; }
        public int? FirstOutputChannelModule { get; set; }
    }
}
