/*
 * Reply carrying a Depth value that starts at 0 and can be set only from inside this assembly by
 * whatever handles the request.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses
{
    public class GetDepthLevelResponse : TokenResponse
    {
        #region properties

        public int Depth { get; internal set; }

        #endregion

        public GetDepthLevelResponse(TokenRequest request) : base(request)
        {
            Depth = 0;
        }
    }
}
