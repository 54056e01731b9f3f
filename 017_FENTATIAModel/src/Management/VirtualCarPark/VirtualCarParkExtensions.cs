/*
 * Extension methods that give the virtual car park manager one call per operation. Each builds a
 * request with TokenFactory, hands it to the manager's ProcessToken and returns the response. Most
 * cast the response with "as", so a response of another type comes back as null rather than
 * throwing. Saving also starts background work that updates usage tracking for the returned
 * installation ids and then marks the installation as needing compilation.
 */
using FENTATIA.Model.Management.Tokens;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using FENTATIA.Localization;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.VirtualCarPark.Item;

namespace FENTATIA.Model.Management.VirtualCarPark
{
	public static class VirtualCarParkExtensions
	{
	    /// <summary>
	    /// Returns the manager's response as the base TokenResponse with no cast, so no type check
	    /// is made here.
	    /// </summary>
	    public static TokenResponse ProcessCompile(this VirtualCarParkManager manager)
	    {
	        var request = TokenFactory.Compile();
	        return manager.ProcessToken(request);
	    }

	    public static TokenResponse ProcessSerialization(this VirtualCarParkManager manager)
	    {
	        var request = TokenFactory.Serialization();
	        return manager.ProcessToken(request);
	    }

        public static TokenResponse ProcessSave(this VirtualCarParkManager manager, IList<IAggregatorItem> lstUserAggregatorItem, Dictionary<int, KeyValuePair<int, string>> streets, Dictionary<int, string> areas)
        {
            var request = TokenFactory.Save(lstUserAggregatorItem, streets, areas);

            // A null or non-SaveResponse result returns null and starts no background work.
            if (!(manager.ProcessToken(request) is SaveResponse res)) return null;

            // The task is not awaited, so the caller gets the response before these updates
            // finish.
            Task.Factory.StartNew(() =>
            {
                var installation = Model.Installation.Installation.GetInstance();
                foreach (var id in res.InstallationIds)
                {
                    // SingleOrDefault throws if two signals share the id; ids with no matching
                    // signal are skipped.
                    var sig = installation.AllSignals.SingleOrDefault(s => s.UId == id);
                    if (sig != null)
                        UsedTimesHelper.GetInstance().UpdateCurrentObject(sig, false);
                }

                // Set once the loop ends, even when no id matched a signal.
                installation.IsNecessaryCompiling = true;
            });

            return res;
        }

        public static GetAggregatorItemsResponse ProcessGetAggregatorItem(this VirtualCarParkManager manager)
        {
            var request = TokenFactory.GetAggregatorItems();
            // A response of another type gives null here instead of an exception.
            return manager.ProcessToken(request) as GetAggregatorItemsResponse;
        }

        public static GetLocationsResponse ProcessGetLocations(this VirtualCarParkManager manager)
        {
            var request = TokenFactory.GetLocationsRequest();
            return manager.ProcessToken(request) as GetLocationsResponse;
        }

        public static SerializationTokenResponse ProcessSerializationInstallation(this VirtualCarParkManager manager)
        {
            var request = TokenFactory.SerializationInstallationRequest();
            return manager.ProcessToken(request) as SerializationTokenResponse;
        }

        public static DeSerializationTokenResponse ProcessDeSerializationInstallationRequest(this VirtualCarParkManager manager, StringBuilder theDoc)
        {
            var request = TokenFactory.DeSerializationInstallationRequest(theDoc);
            return manager.ProcessToken(request) as DeSerializationTokenResponse;
        }

        public static GetUsedInstallationIdTokenResponse GetUsedInstallationIdTokenRequest(this VirtualCarParkManager manager)
        {
            var request = TokenFactory.GetUsedInstallationIdTokenRequest();
            return manager.ProcessToken(request) as GetUsedInstallationIdTokenResponse;
        }

    }
}
