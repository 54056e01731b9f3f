using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Management.VirtualCarPark.Item;
using FENTATIA.Model.Management.VirtualCarPark.Provider;

namespace FENTATIA.Model.Management.VirtualCarPark
{
    /// <summary>
    /// The virtual car park: the car park modules with their bays, each bay published or not and
    /// placed in a street of an area. What the user set stays on a bay as long as the bay exists.
    /// </summary>
    public class VirtualCarParkManager : Manager
    {
        private List<IAggregatorItem> _aggregatorItems = new List<IAggregatorItem>();
        private Dictionary<int, KeyValuePair<int, string>> _streets = new Dictionary<int, KeyValuePair<int, string>>();
        private Dictionary<int, string> _areas = new Dictionary<int, string>();

        private VirtualCarParkManager()
        {
        }

        public static VirtualCarParkManager Instance { get; } = new VirtualCarParkManager();

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case CompileRequest compile:
                    Compile(compile.AggregatorItemProvider ?? new CarParkAggregatorItemProvider());
                    return new GetAggregatorItemsResponse(compile, _aggregatorItems.ToList());
                case SaveRequest save:
                    return new SaveResponse(save, Save(save));
                case GetAggregatorItemsRequest getItems:
                    return new GetAggregatorItemsResponse(getItems, _aggregatorItems.ToList());
                case GetLocationsRequest getLocations:
                    return new GetLocationsResponse(getLocations,
                        new Dictionary<int, string>(_areas),
                        new Dictionary<int, KeyValuePair<int, string>>(_streets));
                case Tokens.GetUsedInstallationIdTokenRequest getUsed:
                    return new Tokens.GetUsedInstallationIdTokenResponse(getUsed, PublishedItemIds());
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
            _aggregatorItems = new List<IAggregatorItem>();
            _streets = new Dictionary<int, KeyValuePair<int, string>>();
            _areas = new Dictionary<int, string>();
        }

        /// <summary>
        /// The modules and bays come from the provider; a bay that was already there keeps its
        /// publication, street and area.
        /// </summary>
        private void Compile(IAggregatorItemProvider provider)
        {
            var previous = _aggregatorItems.SelectMany(a => a.Items).GroupBy(i => i.UId).ToDictionary(g => g.Key, g => g.First());
            var built = provider.BuildItemProvider()?.ToList() ?? new List<IAggregatorItem>();
            foreach (var item in built.SelectMany(a => a.Items))
            {
                if (previous.TryGetValue(item.UId, out var old))
                {
                    item.IsPublished = old.IsPublished;
                    item.UIdStreet = old.UIdStreet;
                    item.UIdArea = old.UIdArea;
                }
            }
            _aggregatorItems = built;
        }

        /// <summary>Takes what the user set and gives the ids of the bays whose publication changed.</summary>
        private IEnumerable<int> Save(SaveRequest request)
        {
            var publishedBefore = new HashSet<int>(PublishedItemIds());
            _aggregatorItems = (request.LstUserAggregatorItem ?? new List<IAggregatorItem>()).ToList();
            _streets = request.Streets != null ? new Dictionary<int, KeyValuePair<int, string>>(request.Streets) : new Dictionary<int, KeyValuePair<int, string>>();
            _areas = request.Areas != null ? new Dictionary<int, string>(request.Areas) : new Dictionary<int, string>();
            var publishedAfter = new HashSet<int>(PublishedItemIds());
            publishedBefore.SymmetricExceptWith(publishedAfter);
            return publishedBefore;
        }

        private IEnumerable<int> PublishedItemIds()
        {
            return _aggregatorItems.SelectMany(a => a.Items).Where(i => i.IsPublished).Select(i => i.UId);
        }
    }
}
