using System;

namespace FENTATIA.Model.Management.FieldManager
{
    /// <summary>
    /// A module of the project as the field list compares it with the modules found in the field
    /// (<see cref="FieldModule"/>): identity, address, revision, network and car-park position.
    /// </summary>
    public class ProjectModule
    {
        public int Uid { get; set; }
        public int LocationUid { get; set; }
        public string Sin { get; set; }
        public int ModuleAddress { get; set; }
        public int? CarparkLane { get; set; }
        public int? CarparkLine { get; set; }
        public int? CarparkPosition { get; set; }
        public int Family { get; set; }
        public int SubFamily { get; set; }
        public int FwRevision { get; set; }
        public DateTime LastUpdate { get; set; }
        public string PartNumber { get; set; }
        public string NetworkType { get; set; }
        public string NetworkSin { get; set; }
        public int NetworkAddress { get; set; }
        public ErrorType ModuleErrorType { get; set; }
    }

    /// <summary>
    /// Outcome of comparing a project module with the field.
    /// </summary>
    public enum ErrorType
    {
        NoError = 0
    }
}
