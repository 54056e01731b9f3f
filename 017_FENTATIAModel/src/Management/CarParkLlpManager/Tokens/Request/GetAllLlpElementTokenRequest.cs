
/*
 * Marker request with no data, paired later with GetAllLlpElementTokenResponse.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class GetAllLlpElementTokenRequest : TokenRequest
    {
    }
}
