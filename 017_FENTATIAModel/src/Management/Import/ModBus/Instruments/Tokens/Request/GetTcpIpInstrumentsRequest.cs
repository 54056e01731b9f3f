/*
 * Carries no data; the request type alone asks for the TCP/IP instruments.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request
{
    public class GetTcpIpInstrumentsRequest : TokenRequest
    {
    }
}
