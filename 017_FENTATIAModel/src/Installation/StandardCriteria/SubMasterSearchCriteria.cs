/*
 * Returns the UIds of modules that implement IModuleSubMasterBase, optionally limited to those
 * whose current location has the same UId as LocatedIn.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Installation.StandardCriteria
{
    public class SubMasterSearchCriteria : BaseSearchCriteria
    {
        public ILocation LocatedIn { get; set; }

        public override IList<int> GetMatchingMemebers()
        {
            IList<int> matchingElements = new List<int>();

            matchingElements = (from IModule m in Installation.GetInstance().AllModules where m is IModuleSubMasterBase select m.UId).ToList();

            // Checking if the Location search parameter is set
            if (LocatedIn != null)
            {
                // Replaces the unfiltered list by querying all modules again with the location
                // condition added.
                matchingElements =
                    (from IModule m in Installation.GetInstance().AllModules
                     where m is IModuleSubMasterBase && m.CurrentLocation.UId == LocatedIn.UId
                     select m.UId).ToList();
            }

            return matchingElements;
        }
    }
}
