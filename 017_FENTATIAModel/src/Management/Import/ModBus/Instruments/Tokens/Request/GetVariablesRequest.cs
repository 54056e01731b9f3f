/*
 * Asks for the variables of one group of a driver configuration; the group id is required, while
 * the configuration id is nullable and is null when the part-number lookup in TokenFactory finds
 * nothing.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request
{
    public class GetVariablesRequest : TokenRequest
    {
        public int? IdConfiguration { get; set; }
        public string IdDriver { get; set; }
        public string DriverVersion { get; set; }
        public int IdGroup { get; set; }

        public GetVariablesRequest(string idDriver, int? idConfiguration, string driverVersion, int idGroup)
        {
            IdDriver = idDriver;
            IdConfiguration = idConfiguration;
            DriverVersion = driverVersion;
            IdGroup = idGroup;
        }
    }
}
