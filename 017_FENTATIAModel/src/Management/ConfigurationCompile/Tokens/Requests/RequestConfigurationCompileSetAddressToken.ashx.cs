/*
 * Request token to assign an address to an element on a network, identified by provider id and
 * element id, with a set strategy. The two constructors differ only in whether a requested address
 * is stored. Both start with empty related-id lists and ProcessCounter at zero. ProcessCounter and
 * the list properties have internal setters, so only this assembly can replace them, though the
 * lists can still be modified through IList.
 */
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;
using Enums = FENTATIA.Model.Management.ConfigurationCompile;
using Sys = FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests
{
    public class ConfigurationCompileSetAddressRequest : TokenRequest
    {
        /// <summary>
        /// No requested address is taken here: RequestedAddressValue becomes null, and the policy
        /// defaults to None.
        /// </summary>
        public ConfigurationCompileSetAddressRequest(INetwork net, Enums.KindOfRequest req, int installationProviderId,
            int installationId, string consumedSignalPositionString, Enums.SetAddressStrategies policy = Enums.SetAddressStrategies.None)
        {
            TargetNetwork = net;
            Request = req;
            TargetInstallationProviderId = installationProviderId;
            TargetInstallationId = installationId;
            RequestedAddressValue = null;
            Policy = policy;
            // Both lists are created up front, so code can add ids without checking for null.
            RelatedInstallationTargetIds = new List<int>();
            RelatedInstallationSiblingIds = new List<int>();
            ConsumedSignalPositionString = consumedSignalPositionString;
            ProcessCounter = 0;
        }

        /// <summary>
        /// requestedAddress may itself be null, which gives the same state as the other
        /// constructor.
        /// </summary>
        public ConfigurationCompileSetAddressRequest(INetwork net, Enums.KindOfRequest req,
            int installationProviderId, int installationId, string consumedSignalPositionString, int? requestedAddress, Enums.SetAddressStrategies policy)
        {
            TargetNetwork = net;
            Request = req;
            TargetInstallationProviderId = installationProviderId;
            TargetInstallationId = installationId;
            RequestedAddressValue = requestedAddress;
            Policy = policy;
            RelatedInstallationTargetIds = new List<int>();
            RelatedInstallationSiblingIds = new List<int>();
            ConsumedSignalPositionString = consumedSignalPositionString;
            ProcessCounter = 0;
        }

        public int ProcessCounter
        {
            get;
            internal set;
        }

        public string ConsumedSignalPositionString
        {
            get;
            set;
        }

        public INetwork TargetNetwork { get; private set; }

        public Enums.KindOfRequest Request { get; private set; }

        public int TargetInstallationProviderId { get; private set; }

        public int TargetInstallationId { get; private set; }

        /// <summary>
        /// The only target field with no constructor argument; it stays null until someone sets it.
        /// </summary>
        public int? TargetInstallationSiblingId { get; set; }

        public Enums.SetAddressStrategies Policy { get; private set; }

        /// <summary>
        /// The private setter fixes this at construction; it is null whenever no address was
        /// supplied.
        /// </summary>
        public int? RequestedAddressValue { get; private set; }

        public IList<int> RelatedInstallationTargetIds { get; internal set; }
        public IList<int> RelatedInstallationSiblingIds { get; internal set; }
    }
}
