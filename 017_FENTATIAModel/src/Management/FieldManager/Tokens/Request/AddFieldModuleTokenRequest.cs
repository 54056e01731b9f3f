/*
 * Carries the identity, firmware revision, network attachment and car park placement of one field
 * module in a TokenRequest, filled in through a single constructor.
 */
namespace FENTATIA.Model.Management.FieldManager.Tokens.Request
{
    public class AddFieldModuleTokenRequest : TokenRequest
    {
        public string Sin { get; set; }

        public int Family { get; set; }

        public int SubFamily { get; set; }

        public int FwRevision { get; set; }

        public string Network { get; set; }
 

        public int ModuleAddress { get; set; }

        public int CarparkLane { get; set; }

        public int CarparkLine { get; set; }

        public int CarparkPosition { get; set; }

        public string NetworkSin { get; set; }

        public string NetworkType { get; set; }

        public int NetworkAddress { get; set; }

        /// <summary>
        /// Parameter order differs from property order: the three network values come before
        /// moduleAddress, so positional callers must follow this signature rather than the
        /// declarations.
        /// </summary>
        public AddFieldModuleTokenRequest(string sin, int family, int subFamily, int fwRevision, string networkSin, string networkType, int networkAddress, int moduleAddress, int carparkLane, int carparkLine, int carparkPosition)
        {
            // Each argument is assigned unchanged with no range or null checks, so a null sin or
            // networkType stays null.
            Sin = sin;
            Family = family;
            SubFamily = subFamily;
            FwRevision = fwRevision;
            NetworkSin = networkSin;
            NetworkType = networkType;
            NetworkAddress = networkAddress;
            ModuleAddress = moduleAddress;
            CarparkLane = carparkLane;
            CarparkLine = carparkLine;
            CarparkPosition = carparkPosition;
        }
    }
}
