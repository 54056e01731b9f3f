
/*
 * Marker request with no data, created by TokenFactory.GetAllAvailableLaneRequest.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class GetAllAvailableLaneRequest : TokenRequest
    {
    }
}
