/*
 * Defines the requests and replies of the virtual car park. Compile takes the provider that builds
 * the modules and their bays. Save carries the user's bays, streets and areas. Get requests return
 * the aggregator items and the locations. The serialization requests add nothing to their base
 * types.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENTATIA.Model.Management.Tokens;
using FENTATIA.Model.Management.VirtualCarPark.Item;
using FENTATIA.Model.Management.VirtualCarPark.Provider;

namespace FENTATIA.Model.Management.VirtualCarPark
{
    /// <summary>Builds the car park modules and their bays again from the installation.</summary>
    public class CompileRequest : TokenRequest
    {
        /// <summary>
        /// The provider is stored and used later to build the items.
        /// </summary>
        public CompileRequest(IAggregatorItemProvider aggregatorItemProvider)
        {
            AggregatorItemProvider = aggregatorItemProvider;
        }

        public IAggregatorItemProvider AggregatorItemProvider { get; }
    }

    public class SerializationRequest : SerializationTokenRequest
    {
    }

    /// <summary>What the user set: bays published and placed, streets (id, area id and name) and areas.</summary>
    public class SaveRequest : TokenRequest
    {
        /// <summary>
        /// Streets map a street id to a pair of area id and street name, and areas map an area id
        /// to its name.
        /// </summary>
        public SaveRequest(IList<IAggregatorItem> lstUserAggregatorItem, Dictionary<int, KeyValuePair<int, string>> streets, Dictionary<int, string> areas)
        {
            LstUserAggregatorItem = lstUserAggregatorItem;
            Streets = streets;
            Areas = areas;
        }

        public IList<IAggregatorItem> LstUserAggregatorItem { get; }
        public Dictionary<int, KeyValuePair<int, string>> Streets { get; }
        public Dictionary<int, string> Areas { get; }
    }

    public class GetLocationsRequest : TokenRequest
    {
    }

    public class GetAggregatorItemsRequest : TokenRequest
    {
    }

    public class SerializationInstallationRequest : SerializationTokenRequest
    {
    }

    public class DeSerializationInstallationRequest : DeSerializationTokenRequest
    {
        /// <summary>
        /// The document is passed straight to the base request to be read.
        /// </summary>
        public DeSerializationInstallationRequest(StringBuilder theDoc) : base(theDoc)
        {
        }
    }

    /// <summary>The ids of the bays whose publication the save changed.</summary>
    public class SaveResponse : TokenResponse
    {
        public SaveResponse(TokenRequest request, IEnumerable<int> installationIds) : base(request)
        {
            // ToList keeps a snapshot, so later changes to the given sequence do not reach the
            // response. A null sequence throws here.
            InstallationIds = installationIds.ToList();
        }

        public IList<int> InstallationIds { get; }
    }

    public class GetAggregatorItemsResponse : TokenResponse
    {
        public GetAggregatorItemsResponse(TokenRequest request, IList<IAggregatorItem> lstAggregatorItem) : base(request)
        {
            LstAggregatorItem = lstAggregatorItem;
        }

        public IList<IAggregatorItem> LstAggregatorItem { get; }
    }

    public class GetLocationsResponse : TokenResponse
    {
        /// <summary>
        /// The areas and streets follow the same key and value layout as SaveRequest's.
        /// </summary>
        public GetLocationsResponse(TokenRequest request, Dictionary<int, string> areas, Dictionary<int, KeyValuePair<int, string>> streets) : base(request)
        {
            Areas = areas;
            Streets = streets;
        }

        /// <summary>Area name by area id.</summary>
        public Dictionary<int, string> Areas { get; }

        /// <summary>Area id and street name by street id.</summary>
        public Dictionary<int, KeyValuePair<int, string>> Streets { get; }
    }
}
