/*
 * Carries the outcome of an address request: its status, a network reference and an installation
 * id.
 */
using FENTATIA.Model.Interfaces;
using Enums = FENTATIA.Model.Management.ConfigurationCompile;

namespace FENTATIA.Model.Management.ConfigurationCompile
{
    public class ResponseAddressStatus
    {
        public AddressRequestStatuses AddressRequestStatus { get; set; }
        public INetwork NetInError { get; set; }
        public int InstallationId { get; set; }
    }
}
