/*
 * Carries the long id of the driver to delete, unlike the string driver ids the other requests
 * use.
 */
namespace FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Request
{
    public class DeleteInstrumentRequest : TokenRequest
    {
        public long IdDriver { get; set; }
        public DeleteInstrumentRequest(long idDriver)
        {
            IdDriver = idDriver;
        }
    }
}
