/*
 * Carries no data; the request type alone asks for the default drivers to be imported.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request
{
    public class ImportDefaultInstrumentsRequest : TokenRequest
    {
    }
}
