using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks.PasteSpecial
{
    /// <summary>
    /// Pairs each pasted element with its copy, so that the later paste steps find the copied
    /// location, master or signal of a source element. Locations and functions are also listed
    /// in the order they were mapped, each in its own list, so a step can add mappings of another
    /// kind while it walks the source locations.
    /// </summary>
    public class CopyMapper
    {
        private readonly Dictionary<int, IIdentificable> _destinationBySourceUId = new Dictionary<int, IIdentificable>();
        private readonly List<ILocation> _sourceLocations = new List<ILocation>();
        private readonly List<IFunction> _sourceFunctions = new List<IFunction>();

        public IEnumerable<ILocation> SourceLocations => _sourceLocations;

        public IEnumerable<IFunction> SourceFunctions => _sourceFunctions;

        /// <summary>
        /// The first copy mapped for a source is kept.
        /// </summary>
        public void AddMapping(IIdentificable source, IIdentificable destination)
        {
            if (source == null || destination == null || _destinationBySourceUId.ContainsKey(source.UId))
            {
                return;
            }

            _destinationBySourceUId.Add(source.UId, destination);
            if (source is ILocation location)
            {
                _sourceLocations.Add(location);
            }
            else if (source is IFunction function)
            {
                _sourceFunctions.Add(function);
            }
        }

        /// <summary>
        /// The copy of the source, or null when the source was not pasted.
        /// </summary>
        public IIdentificable GetDestinationFromSource(IIdentificable source)
        {
            return source == null ? null : GetDestinationFromSource(source.UId);
        }

        public IIdentificable GetDestinationFromSource(int sourceUId)
        {
            IIdentificable destination;
            return _destinationBySourceUId.TryGetValue(sourceUId, out destination) ? destination : null;
        }

        public void Reset()
        {
            _destinationBySourceUId.Clear();
            _sourceLocations.Clear();
            _sourceFunctions.Clear();
        }
    }
}
