/*
 * Lists the installation's car park modules as aggregator items, each holding its input signals as
 * child items. The signals are tagged with their module's uid.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.VirtualCarPark.Item;

namespace FENTATIA.Model.Management.VirtualCarPark.Provider
{
    /// <summary>
    /// The car park modules of the installation, each with its input signals as the bays it watches.
    /// </summary>
    public class CarParkAggregatorItemProvider : IAggregatorItemProvider
    {
        public IList<IAggregatorItem> BuildItemProvider()
        {
            var aggregatorItems = new List<IAggregatorItem>();
            var installation = Model.Installation.Installation.GetInstance();
            // Modules are ordered by uid, so repeated builds list them in the same order.
            foreach (var module in installation.AllModules.Where(m => m.Family == ElementFamilies.Module__CarPark).OrderBy(m => m.UId))
            {
                var aggregatorItem = new AggregatorItem { UId = module.UId, Name = module.Name };
                // A module with no signal map, or with no input entry, still appears, with an
                // empty item list.
                if (module.ProvidedSignals != null && module.ProvidedSignals.TryGetValue(SignalDirections.Input, out var inputs))
                {
                    foreach (ISignal signal in inputs)
                    {
                        aggregatorItem.Items.Add(new Item.Item { UId = signal.UId, OwnerUId = module.UId, Name = signal.Name });
                    }
                }
                aggregatorItems.Add(aggregatorItem);
            }
            return aggregatorItems;
        }
    }
}
