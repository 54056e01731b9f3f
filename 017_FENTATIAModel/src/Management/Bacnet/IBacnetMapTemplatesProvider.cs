using System;
using System.Collections.Generic;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet
{
    /// <summary>
    /// Collects the templates the BACnet map is built from.
    /// </summary>
    public interface IBacnetMapTemplatesProvider
    {
        /// <summary>
        /// Timestamp of the last updating process
        /// </summary>
        DateTime LastBuild { get; }

        /// <summary>
        /// Adds to <paramref name="mapTemplateList"/> a template for each element of the
        /// installation not yet in it, and takes out those of elements no longer there.
        /// </summary>
        /// <returns>The templates taken out.</returns>
        IEnumerable<MapTemplate> BuildMappableObjects(HashSet<MapTemplate> mapTemplateList);
    }
}
