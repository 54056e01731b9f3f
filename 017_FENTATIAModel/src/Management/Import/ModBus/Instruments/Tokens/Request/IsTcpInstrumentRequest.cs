/*
 * Asks whether an instrument is a TCP one, by part number or by driver id, configuration id and
 * version; only the keys of the constructor used are set, the rest stay null.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request
{
    public class IsTcpInstrumentRequest : TokenRequest
    {
        public string PartNumber { get; set; }
        public int? IdConfiguration { get; set; }
        public string IdDriver { get; set; }
        public string DriverVersion { get; set; }

        public IsTcpInstrumentRequest(string partNumber)
        {
            PartNumber = partNumber;
        }
        public IsTcpInstrumentRequest(string idDriver, int? idConfiguration, string driverVersion)
        {
            IdDriver = idDriver;
            IdConfiguration = idConfiguration;
            DriverVersion = driverVersion;
        }
    }
}
