using System.Collections.Generic;
using System.Text;
using FENTATIA.Model.Management.VirtualCarPark.Item;
using FENTATIA.Model.Management.VirtualCarPark.Provider;

namespace FENTATIA.Model.Management.VirtualCarPark
{
    /// <summary>
    /// UAP Token Factory
    /// </summary>
    public static class TokenFactory
    {
        /// <summary>
        /// Compiles the specified aggregator item provider.
        /// </summary>
        /// <param name="aggregatorItemProvider">The aggregator item provider.</param>
        /// <returns></returns>
        public static TokenRequest Compile(IAggregatorItemProvider aggregatorItemProvider = null)
        {
            // Every factory method builds a new request on each call and returns it typed only as
            // TokenRequest.
            return new CompileRequest(aggregatorItemProvider);
        }

        /// <summary>
        /// Serializations the token request.
        /// </summary>
        /// <returns></returns>
        public static TokenRequest Serialization()
        {
            return new SerializationRequest();
        }

        /// <summary>
        /// Saves the token request.
        /// </summary>
        /// <returns></returns>
        public static TokenRequest Save(IList<IAggregatorItem> lstUserAggregatorItem,
            Dictionary<int, KeyValuePair<int, string>> streets,
            Dictionary<int, string> areas)
        {
            // The three collections are handed to the request exactly as received and in this
            // order, with no null or empty check here. Streets map an int key to an int and string
            // pair, while areas map an int key to a string.
            return new SaveRequest(lstUserAggregatorItem, streets, areas);
        }

        /// <summary>
        /// Gets the locations request.
        /// </summary>
        /// <returns></returns>
        public static TokenRequest GetLocationsRequest()
        {
            return new GetLocationsRequest();
        }

        /// <summary>
        /// Gets the aggregator items.
        /// </summary>
        /// <returns></returns>
        public static TokenRequest GetAggregatorItems()
        {
            return new GetAggregatorItemsRequest();
        }

        /// <summary>
        /// Serializations the installation request.
        /// </summary>
        /// <returns></returns>
        public static TokenRequest SerializationInstallationRequest()
        {
            return new SerializationInstallationRequest();
        }

        /// <summary>
        /// DeSerializations the installation request.
        /// </summary>
        /// <param name="theDoc">The document.</param>
        /// <returns></returns>
        public static TokenRequest DeSerializationInstallationRequest(StringBuilder theDoc)
        {
            // The caller's StringBuilder is passed straight through, so any checking of its
            // content happens inside the request, not here.
            return new DeSerializationInstallationRequest(theDoc);
        }

        /// <summary>
        /// Gets the used installation identifier token request.
        /// </summary>
        /// <returns></returns>
        public static TokenRequest GetUsedInstallationIdTokenRequest()
        {
            // This request type is named through the Management.Tokens namespace rather than the
            // imported Request namespace the other requests come from, so moving or renaming
            // either namespace affects this line separately.
            return new Management.Tokens.GetUsedInstallationIdTokenRequest();
        }
    }
}
