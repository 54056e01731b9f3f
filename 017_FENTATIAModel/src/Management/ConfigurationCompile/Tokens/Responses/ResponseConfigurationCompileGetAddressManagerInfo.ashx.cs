/*
 * Builds address-manager info for the request's network type. Base info for input channels, output
 * channels and module addresses comes from FactoryBaseInfo, while three live readings get new
 * BaseInfo entries.
 */
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileGetAddressManagerInfoResponse : TokenResponse
    {
        public ConfigurationCompileGetAddressManagerInfoResponse(TokenRequest request) : base(request)
        {
            // The request must be a ConfigurationCompileGetAddressManagerInfoRequest with a
            // network: the as cast gives null for other types, and reading req.Network would then
            // throw.
            Req.ConfigurationCompileGetAddressManagerInfoRequest req = request as Req.ConfigurationCompileGetAddressManagerInfoRequest;

            InfoInputChannels = FactoryBaseInfo.GetBaseInfoInputChannels(req.Network.NetworkType);
            InfoOutputChannels = FactoryBaseInfo.GetBaseInfoOutputChannels(req.Network.NetworkType);
            InfoModuleAddress = FactoryBaseInfo.GetBaseInfoModuleAddress(req.Network.NetworkType);
            // The live entries are keyed by the network type text plus a suffix; for example, type
            // X gives "X.InfoLiveCurrent". They start at 0.0 and 0.0 with the live-consumption
            // label.
            InfoLiveCurrent = new BaseInfo(req.Network.NetworkType.ToString() + ".InfoLiveCurrent", 0.0, 0.0, ModelLabels.LiveConsumption);
            InfoLiveVoltage = new BaseInfo(req.Network.NetworkType.ToString() + ".InfoLiveVoltage", 0.0, 0.0, ModelLabels.LiveConsumption);
            InfoLivePulldownLevel = new BaseInfo(req.Network.NetworkType.ToString() + ".InfoLivePulldownLevel", 0.0, 0.0, ModelLabels.LiveConsumption);
        }
       
        public BaseInfo InfoInputChannels { get; set; }
        public BaseInfo InfoOutputChannels { get; set; }
        public BaseInfo InfoModuleAddress { get; set; }
        public BaseInfo InfoLiveCurrent { get; set; }
        public BaseInfo InfoLiveVoltage { get; set; }
        public BaseInfo InfoLivePulldownLevel { get; set; }

        /// <summary>
        /// The constructor does not set Load, so it stays null until assigned.
        /// </summary>
        public NetworkLoad Load { get; set; }
    }
}
