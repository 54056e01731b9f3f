
/*
 * Request token carrying one ObjectId, set by the constructor. Its response,
 * GetFirstAvailableLlpElementTokenResponse, takes this request plus lane, line, position and a
 * maximum position.
 */
namespace FENTATIA.Model.Management.CarParkLlpManager.Tokens.Request
{
    public class GetFirstAvailableLlpElementTokenRequest : TokenRequest
    {
        #region Public Properties

        public int ObjectId { get; internal set; }

        #endregion Public Properties

        #region Public Constructors

        public GetFirstAvailableLlpElementTokenRequest(int objectId)
        {
            ObjectId = objectId;
        }

        #endregion Public Constructors
    }
}
