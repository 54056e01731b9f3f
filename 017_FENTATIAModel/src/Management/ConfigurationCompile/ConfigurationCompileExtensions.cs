/*
 * Exposes each configuration-compile operation as an extension method on
 * ConfigurationCompileManager, so callers write manager.ProcessX(...) instead of building tokens
 * by hand. Every method follows the same path: TokenFactory builds a request token from the
 * arguments, manager.ProcessToken handles it, and the returned TokenResponse is cast to the
 * response type paired with that request. The cast uses the as operator, so a response of any
 * other type comes back as null instead of throwing, and callers must check for null. The methods
 * keep no state of their own, and any required order between calls is enforced by the manager, not
 * here. UserReset is the one exception to the cast, returning the raw TokenResponse.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;

namespace FENTATIA.Model.Management.ConfigurationCompile
{
	public static class ConfigurationCompileExtensions
    {
        #region ConfigurationCompileAbort

        /// <summary>
        /// Takes no arguments besides the manager, so the abort request carries no network or
        /// element data.
        /// </summary>
        public static ConfigurationCompileAbortResponse ProcessAbort(this ConfigurationCompileManager manager)
        {
            TokenRequest request = TokenFactory.GetCompileConfigurationAbort();
            // If ProcessToken answers with anything other than ConfigurationCompileAbortResponse,
            // the as cast yields null.
            return manager.ProcessToken(request) as ConfigurationCompileAbortResponse;
        }

        #endregion ConfigurationCompileAbort

        #region ConfigurationCompileGetAddressManagerInfo

        /// <summary>
        /// Qui ritorniamo le info per la gestione degli indirizzi.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="net"></param>
        /// <returns></returns>
        public static ConfigurationCompileGetAddressManagerInfoResponse
            ProcessGetAddressManagerInfo(this ConfigurationCompileManager manager, Network net)
        {
            // The request is scoped to the given Network, so the returned info covers only that
            // network.
            TokenRequest request = TokenFactory.GetConfigurationCompileGetAddressManagerInfoRequest(net);
            return manager.ProcessToken(request) as ConfigurationCompileGetAddressManagerInfoResponse;
        }

        #endregion ConfigurationCompileGetAddressManagerInfo

        #region ConfigurationCompileGetAddress

        /// <summary>
        /// Restituisce l'indirizzo di un elemento.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="net"></param>
        /// <param name="elementId"></param>
        /// <param name="reqKind"></param>
        /// <returns></returns>
        public static ConfigurationCompileGetAddressResponse
            ProcessCompileGetAddress(this ConfigurationCompileManager manager, Network net, int elementId, KindOfRequest reqKind)
        {
            // The element id and request kind are forwarded unchanged; this method does no
            // validation of either.
            TokenRequest request = TokenFactory.GetConfigurationCompileGetAddress(net, elementId, reqKind);
            return manager.ProcessToken(request) as ConfigurationCompileGetAddressResponse;
        }

        #endregion ConfigurationCompileGetAddress

        #region ConfigurationCompileGetAllAddressList

        /// <summary>
        /// Restituisce la lista di tutti gli indirizzi di una rete.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="net"></param>
        /// <param name="reqKind"></param>
        /// <returns></returns>
        public static ConfigurationCompileGetAllAddressListResponse
            ProcessGetAllAddressList(this ConfigurationCompileManager manager, Network net, KindOfRequest reqKind)
        {
            // Unlike the single-element variant, no element id is passed, so the whole network is
            // queried for the given request kind.
            TokenRequest request = TokenFactory.GetConfigurationCompileGetAllAddressListRequest(net, reqKind);
            return manager.ProcessToken(request) as ConfigurationCompileGetAllAddressListResponse;
        }

        #endregion ConfigurationCompileGetAllAddressList

        #region ConfigurationCompileGetCompiledAddress

        /// <summary>
        /// Needs no network or element argument; the request is built solely by the factory.
        /// </summary>
        public static ConfigurationCompileGetCompiledAddressResponse
            ProcessGetCompiledAddress(this ConfigurationCompileManager manager)
        {
            TokenRequest request = TokenFactory.GetConfigurationCompileGetCompiledAddressRequest();
            return manager.ProcessToken(request) as ConfigurationCompileGetCompiledAddressResponse;
        }

        #endregion ConfigurationCompileGetCompiledAddress

        #region ConfigurationCompilerGetFreeAddressList
        /// <summary>
        /// Restituisce gli indirizzi liberi in una rete.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="net"></param>
        /// <param name="reqKind"></param>
        /// <returns></returns>
        public static ConfigurationCompileGetFreeAddressListResponse
            ProcessGetFreeAddressList(this ConfigurationCompileManager manager, INetwork net, KindOfRequest reqKind)
        {
            // This overload passes only network and request kind, leaving out the duplex channel
            // constraint and the channel counters used by the longer overload. It accepts INetwork
            // rather than Network, like ProcessReleaseAddress.
            TokenRequest request = TokenFactory.GetConfigurationCompileGetFreeAddressListRequest(net, reqKind);
            return manager.ProcessToken(request) as ConfigurationCompileGetFreeAddressListResponse;
        }

        /// <summary>
        /// Restituisce gli indirizzi liberi in una rete dopo debita considerazione dei vincoli per le interfacce duplexed.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="net"></param>
        /// <param name="reqKind"></param>
        /// <param name="dcc"></param>
        /// <param name="signalOrdinalCounter"></param>
        /// <param name="totalNumInputChannels"></param>
        /// <param name="totalNumOutputChannels"></param>
        /// <param name="firstInputChannelModule"></param>
        /// <param name="firstOutputChannelModule"></param>
        /// <returns></returns>
        public static ConfigurationCompileGetFreeAddressListResponse
            ProcessGetFreeAddressList(this ConfigurationCompileManager manager, INetwork net, KindOfRequest reqKind, DuplineChannelContraint dcc,
            int? signalOrdinalCounter, int? totalNumInputChannels, int? totalNumOutputChannels, int? firstInputChannelModule, int? firstOutputChannelModule)
        {
            // All nullable counters are passed through exactly as received, nulls included. This
            // method applies no defaults or range checks, so a call with every counter null still
            // produces a request.
            TokenRequest request = TokenFactory.GetConfigurationCompileGetFreeAddressListRequest(net, reqKind, dcc,
                                                    signalOrdinalCounter, totalNumInputChannels, totalNumOutputChannels, firstInputChannelModule, firstOutputChannelModule);
            // Both overloads expect the same response type, so results can be handled the same way
            // whichever overload is used.
            return manager.ProcessToken(request) as ConfigurationCompileGetFreeAddressListResponse;
        }

        #endregion ConfigurationCompilerGetFreeAddressList

        #region ConfigurationCompileGetManagedNetworks

        /// <summary>
        /// Restituisce la lista delle reti gestite
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static ConfigurationCompileGetManagedNetworksResponse
            ProcessGetManagedNetworks(this ConfigurationCompileManager manager)
        {
            TokenRequest request = TokenFactory.GetConfigurationCompileGetManagedNetworksRequest();
            return manager.ProcessToken(request) as ConfigurationCompileGetManagedNetworksResponse;
        }

        #endregion ConfigurationCompileGetManagedNetworks

        #region ConfigurationCompileReleaseAddress

        /// <summary>
        /// Policy defaults to ReleaseAddressStrategies.None, so a call with only net, elementId and
        /// reqKind releases with no strategy selected.
        /// </summary>
        public static ConfigurationCompileReleaseAddressResponse
            ProcessReleaseAddress(this ConfigurationCompileManager manager, INetwork net,
                int elementId, KindOfRequest reqKind, ReleaseAddressStrategies policy = ReleaseAddressStrategies.None)
        {
            // The optional policy is always forwarded, even when left at its default, so the
            // factory sees an explicit None rather than a missing value.
            TokenRequest request = TokenFactory.GetConfigurationCompileReleaseAddressRequest(net, elementId, reqKind, policy);
            return manager.ProcessToken(request) as ConfigurationCompileReleaseAddressResponse;
        }

        #endregion ConfigurationCompileReleaseAddress

        #region ConfigurationCompileSetAddress
        /// <summary>
        /// Indirizza un elemento.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="net"></param>
        /// <param name="providerId"></param>
        /// <param name="elementId"></param>
        /// <param name="reqKind"></param>
        /// <param name="consumedSignalPositionString"></param>
        /// <param name="requestAddress"></param>
        /// <param name="policy"></param>
        /// <param name="addressedConstraints"></param>
        /// <returns></returns>
        public static ConfigurationCompileSetAddressResponse
            ProcessSetAddress(this ConfigurationCompileManager manager, Network net,
                int providerId, int elementId, KindOfRequest reqKind, string consumedSignalPositionString,
                int? requestAddress = null, SetAddressStrategies policy = SetAddressStrategies.None,
                    AddressedConstraints addressedConstraints = AddressedConstraints.None)
        {
            // The variable is typed as ConfigurationCompileSetAddressRequest rather than
            // TokenRequest, matching what this factory method returns. With only the required
            // arguments, for example ProcessSetAddress(net, 1, 7, kind, s), the request carries
            // requestAddress null, SetAddressStrategies.None and AddressedConstraints.None.
            ConfigurationCompileSetAddressRequest request = TokenFactory.GetConfigurationCompileSetAddressRequest(net, providerId, elementId, reqKind, consumedSignalPositionString,
                                                                                                                    requestAddress, policy, addressedConstraints);
            // A null result means the manager did not answer with a
            // ConfigurationCompileSetAddressResponse.
            return manager.ProcessToken(request) as ConfigurationCompileSetAddressResponse;
        }
        #endregion ConfigurationCompileSetAddress

        #region ConfigurationCompileSetDialogHelper

        /// <summary>
        /// Like ProcessAbort, it takes only the manager and sends a request with no payload.
        /// </summary>
        public static ConfigurationCompileSetDialogHelperResponse
            ProcessSetDialogHelper(this ConfigurationCompileManager manager)
        {
            TokenRequest request = TokenFactory.GetCompileConfigurationSetDialogHelper();
            return manager.ProcessToken(request) as ConfigurationCompileSetDialogHelperResponse;
        }

        #endregion ConfigurationCompileSetDialogHelper

        #region UserReset

        /// <summary>
        /// Returns the base TokenResponse with no cast, so the caller receives whatever response
        /// object the manager produced.
        /// </summary>
        public static TokenResponse UserReset(this ConfigurationCompileManager manager)
        {
            TokenRequest request = TokenFactory.UserReset();
            // Since no as cast is applied here, the result is never nulled by a type mismatch in
            // this method.
            return manager.ProcessToken(request);
        }

        #endregion UserReset

        #region ConfigurationCompileSetNetworkLiveInfo

        /// <summary>
        /// The three measurements travel in the order current, voltage, pulldownLevel, and none of
        /// them is range-checked here.
        /// </summary>
        public static ConfigurationCompileSetNetworkLiveInfoResponse
            ProcessSetNetworkLiveInfo(this ConfigurationCompileManager manager, Network net, double current, double voltage, double pulldownLevel)
        {
            TokenRequest request = TokenFactory.GetConfigurationCompileSetNetworkLiveInfoRequest(net, current, voltage, pulldownLevel);
            return manager.ProcessToken(request) as ConfigurationCompileSetNetworkLiveInfoResponse;
        }

        #endregion ConfigurationCompileSetNetworkLiveInfo
    }
}
