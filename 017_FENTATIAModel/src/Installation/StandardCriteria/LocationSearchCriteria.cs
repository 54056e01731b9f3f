using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Installation.StandardCriteria
{
    /// <summary>
    /// Finds locations: every location of the installation except those whose UId is in the
    /// excluded list.
    /// </summary>
    public class LocationSearchCriteria : BaseSearchCriteria
    {
        private readonly IList<int> _excludedLocationIds;

        public LocationSearchCriteria(IList<int> excludedLocationIds)
        {
            _excludedLocationIds = excludedLocationIds ?? new List<int>();
        }

        public override IList<int> GetMatchingMemebers()
        {
            return (from ILocation l in Installation.GetInstance().AllLocations
                    where !_excludedLocationIds.Contains(l.UId)
                    select l.UId).ToList();
        }
    }
}
