using System;

namespace FENTATIA.Model.Management.FieldManager
{
    /// <summary>
    /// A module found in the field (on a controller's network), as the field list keeps it and saves
    /// it (<see cref="SerializzationElements.SerializableFieldModule"/>).
    /// </summary>
    public class FieldModule
    {
        public string Sin { get; set; }
        public int Family { get; set; }
        public int SubFamily { get; set; }
        public int FwRevision { get; set; }
        public string NetworkSin { get; set; }
        public string NetworkType { get; set; }
        public int NetworkAddress { get; set; }
        public int ModuleAddress { get; set; }
        public int CarparkLane { get; set; }
        public int CarparkLine { get; set; }
        public int CarparkPosition { get; set; }
        public DateTime LastUpdate { get; set; }
    }
}
