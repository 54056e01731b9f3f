using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Installation.StandardCriteria
{
    /// <summary>
    /// Finds modules. Each filter that is set narrows the result: the location, the network the
    /// module is attached to (as GetNetworkEnum names it), the part numbers (PartNumber and the
    /// ones added, any of them) and the SIN (a given one, or the zero SIN of a module not yet
    /// addressed). With nothing set every module matches.
    /// </summary>
    public class ModulesSearchCriteria : BaseSearchCriteria
    {
        public enum SinTypes
        {
            All,
            Specified,
            Zero
        }

        private readonly List<string> _partNumbers = new List<string>();

        public ILocation LocatedIn { get; set; }

        public string AttachToNetwork { get; set; }

        public string PartNumber { get; set; }

        public SinTypes SinFilter { get; set; }

        public string SpecifiedSIN { get; set; }

        public void AddPartNumber(string partNumber)
        {
            _partNumbers.Add(partNumber);
        }

        public override IList<int> GetMatchingMemebers()
        {
            var partNumbers = string.IsNullOrEmpty(PartNumber) ? _partNumbers : _partNumbers.Concat(new[] { PartNumber }).ToList();
            return (from IModule m in Installation.GetInstance().AllModules
                    where LocatedIn == null || (m.CurrentLocation != null && m.CurrentLocation.UId == LocatedIn.UId)
                    where string.IsNullOrEmpty(AttachToNetwork) || m.GetNetworkEnum() == AttachToNetwork
                    where partNumbers.Count == 0 || partNumbers.Contains(m.PartNumber)
                    where SinFilter != SinTypes.Specified || m.FormattedSin == SpecifiedSIN
                    where SinFilter != SinTypes.Zero || m.FormattedSin.IsZeroSinAddress()
                    select m.UId).ToList();
        }
    }
}
