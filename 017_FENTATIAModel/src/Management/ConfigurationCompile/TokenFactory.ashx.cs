/*
 * Static entry point that builds the configuration-compile token requests, one method per request
 * kind. Most methods pass their arguments straight to the matching request constructor. It also
 * builds user-reset and serialization tokens from the Model.Management.Tokens namespace, and binds
 * the dialog-helper request to the helper held by ConfigurationModel. The set-address builder
 * picks one of two constructors depending on whether an address was supplied. Two builders are
 * internal, so only this assembly can request address-manager info or push live network readings.
 */
using Tok = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;
using Cfg = FENTATIA.Model.Configurations;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Management.ConfigurationCompile
{
    /// <summary>
    /// The class is not declared static, so it can be instantiated, but every member is static.
    /// </summary>
    public class TokenFactory
    {
        public static TokenRequest GetCompileConfigurationSetDialogHelper()
        {
            // Reads ConfigurationModel.DialogHelper at call time, so the request carries whatever
            // helper is set at that moment, null included.
            return new Tok.ConfigurationCompileSetDialogHelperRequest(Cfg.ConfigurationModel.DialogHelper);
        }

        public static TokenRequest UserReset()
        {
            return new Model.Management.Tokens.UserResetTokenRequest();
        }

        public static TokenRequest GetCompileConfigurationAbort()
        {
            return new Tok.ConfigurationCompileAbortRequest();
        }

        /// <summary>
        /// Returns the base TokenRequest type, so callers must cast to reach Network, ElementId or
        /// Kind.
        /// </summary>
        public static TokenRequest GetConfigurationCompileGetAddress(INetwork net, int elementId, Management.ConfigurationCompile.KindOfRequest reqKind)
        {
            return new Tok.ConfigurationCompileGetAddressRequest(net, elementId, reqKind);
        }

        public static TokenRequest GetConfigurationCompileGetFreeAddressListRequest(INetwork net, Management.ConfigurationCompile.KindOfRequest reqKind)
        {
            return new Tok.ConfigurationCompileGetFreeAddressListRequest(net, reqKind);
        }

        /// <summary>
        /// This overload adds the channel constraint, ordinal counter, channel totals and
        /// first-module values; null values are forwarded as null.
        /// </summary>
        public static TokenRequest GetConfigurationCompileGetFreeAddressListRequest(INetwork net, Management.ConfigurationCompile.KindOfRequest reqKind,
            DuplineChannelContraint dcc,
            int? signalOrdinalCounter,
            int? totalNumInputChannels,
            int? totalNumOutputChannels,
            int? firstInputChannelModule,
            int? firstOutputChannelModule)
        {
            return new Tok.ConfigurationCompileGetFreeAddressListRequest(net, reqKind,
                dcc, signalOrdinalCounter, totalNumInputChannels, totalNumOutputChannels, firstInputChannelModule, firstOutputChannelModule);
        }

        /// <summary>
        /// Lists every address of the network, whereas the builders above list only free ones.
        /// </summary>
        public static TokenRequest GetConfigurationCompileGetAllAddressListRequest(INetwork net, Management.ConfigurationCompile.KindOfRequest reqKind)
        {
            return new Tok.ConfigurationCompileGetAllAddressListRequest(net, reqKind);
        }

        public static TokenRequest GetConfigurationCompileGetManagedNetworksRequest()
        {
            return new Tok.ConfigurationCompileGetManagedNetworksRequest();
        }

        /// <summary>
        /// The policy defaults to None. Note the argument order: the request constructor takes
        /// reqKind before elementId, the reverse of this method's signature.
        /// </summary>
        public static TokenRequest GetConfigurationCompileReleaseAddressRequest(INetwork net, int elementId, Management.ConfigurationCompile.KindOfRequest reqKind, Management.ConfigurationCompile.ReleaseAddressStrategies policy = Management.ConfigurationCompile.ReleaseAddressStrategies.None)
        {
            return new Tok.ConfigurationCompileReleaseAddressRequest(net, reqKind, elementId, policy);
        }

        /// <summary>
        /// Returns the concrete request type rather than TokenRequest, so callers can read fields
        /// such as ProcessCounter or RequestedAddressValue directly.
        /// </summary>
        public static Tok.ConfigurationCompileSetAddressRequest GetConfigurationCompileSetAddressRequest(
            INetwork net,
            int providerId,
            int elementId,
            Management.ConfigurationCompile.KindOfRequest reqKind,
            string consumedSignalPositionString,
            int? requestAddress = null,
            SetAddressStrategies policy = SetAddressStrategies.None,
            AddressedConstraints addressedConstraints = AddressedConstraints.None)
        {
            Tok.ConfigurationCompileSetAddressRequest request = null;
            // With a value, the constructor that stores the requested address is used; without
            // one, the other constructor sets RequestedAddressValue to null. For example,
            // requestAddress 12 gives RequestedAddressValue 12, while null leaves it null.
            if (requestAddress.HasValue)
            {
                request = new Tok.ConfigurationCompileSetAddressRequest(
                    net,
                    reqKind,
                    providerId,
                    elementId,
                    consumedSignalPositionString,
                    requestAddress.Value,
                    policy)
                    ;
            }
            else
            {
                request = new Tok.ConfigurationCompileSetAddressRequest(
                net,
                reqKind,
                providerId,
                elementId,
                consumedSignalPositionString,
                policy);
            }

            return request;
        }

        public static TokenRequest SerializationTokenRequest()
        {
            return new Model.Management.Tokens.SerializationTokenRequest();
        }

        /// <summary>
        /// The StringBuilder reference is handed over as is; this method does not copy it.
        /// </summary>
        public static TokenRequest DeSerializationTokenRequest(System.Text.StringBuilder theDoc)
        {
            return new Model.Management.Tokens.DeSerializationTokenRequest(theDoc);
        }

        public static TokenRequest GetConfigurationCompileGetCompiledAddressRequest()
        {
            return new Tok.ConfigurationCompileGetCompiledAddressRequest();
        }

        /// <summary>
        /// Internal, like the live-info builder below, so code outside this assembly cannot call
        /// it.
        /// </summary>
        internal static TokenRequest GetConfigurationCompileGetAddressManagerInfoRequest(INetwork net)
        {
            return new Tok.ConfigurationCompileGetAddressManagerInfoRequest(net);
        }

        /// <summary>
        /// Current, voltage and pulldown level are forwarded without any range check.
        /// </summary>
        internal static TokenRequest GetConfigurationCompileSetNetworkLiveInfoRequest(INetwork net, double current, double voltage, double pulldownLevel)
        {
            return new Tok.ConfigurationCompileSetNetworkLiveInfoRequest(net, current, voltage, pulldownLevel);
        }
    }
}
