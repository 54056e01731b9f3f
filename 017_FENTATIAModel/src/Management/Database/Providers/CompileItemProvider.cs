using System.Collections.Generic;
using FENTATIA.Model.Core;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Database.InternalItems;

namespace FENTATIA.Model.Management.Database.Providers
{
    /// <summary>
    /// Provide a list of aggregator item db
    /// Class for compile aggregator item db request
    /// </summary>
    internal class CompileItemProvider : IAggregatorItemDbProvider
	{
        /// <summary>
        /// The list of aggregator item db already collected
        /// </summary>
        private readonly IList<AggregatorItemDb> _lstItemProviderDb;

		/// <summary>
		/// Constructor
		/// </summary>
		internal CompileItemProvider()
		{
			_lstItemProviderDb = new List<AggregatorItemDb>();
		}

		/// <summary>
		/// Provides a list Item db
		/// </summary>
		/// <returns>A list of aggregator item db</returns>
		public IList<AggregatorItemDb> BuildItemProviderDb()
		{
            // Add all function to itemprovider databse
            foreach (var f in CurInstallation.AllFunctions)
            {
                // Functions go in before modules, so when a function and a module share a UId, the
                // function is the one kept.
                var itemProviderDb = AggregatorItemDbFactory.GetAggregatorItemDb(f as AbstractElement);
                if (itemProviderDb != null)
                {
                    AddItemProviderDb(itemProviderDb);
                }
            }

            // Add all module to itemprovider database
            foreach (var m in CurInstallation.AllModules)
            {
                var itemProviderDb = AggregatorItemDbFactory.GetAggregatorItemDb(m as AbstractElement);
                if (itemProviderDb != null)
                {
                    AddItemProviderDb(itemProviderDb);
                }
            }
            // Returns a copy, so callers cannot change the collected list, but calling this again
            // appends to the same list and ends up skipping UIds already seen.
            return new List<AggregatorItemDb>(_lstItemProviderDb);
		}

        /// <summary>
        /// Get current Installation
        /// </summary>
        private static Installation.Installation CurInstallation
        {
            get
            {
                return Installation.Installation.GetInstance();
            }
        }

        /// <summary>
        /// Add itemProviderDb to _lstItemProviderDb if it has not been added
        /// </summary>
        /// <param name="itemProviderDb"></param>
        private void AddItemProviderDb(AggregatorItemDb itemProviderDb)
        {
            if (itemProviderDb == null)
            {
                return;
            }
            // Lookup matches on UId only, so a later aggregator with the same UId is dropped even
            // if its items differ.
            var itemProvider = CollectionHelper.GetSingleOrDefault(_lstItemProviderDb, ip => ip.UId == itemProviderDb.UId, "A AggregatorItemDb has more than one occurence", "CompileItemProvider");
            if (itemProvider != null)
            {
                return;
            }
            _lstItemProviderDb.Add(itemProviderDb);
        }
    }
}
