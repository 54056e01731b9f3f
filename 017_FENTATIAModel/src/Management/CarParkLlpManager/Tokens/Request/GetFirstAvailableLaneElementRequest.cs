
/*
 * Request carrying one element uid, fixed at construction by a private setter.
 * GetFirstAvailableLaneResponse is built from it.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class GetFirstAvailableLaneElementRequest : TokenRequest
    {
        public GetFirstAvailableLaneElementRequest(int uid)
        {
            CurrentElementUid = uid;
        }

        public int CurrentElementUid { get; private set; }
    }
}
