/*
 * Reply to GetNodeDepthLevelRequest holding the node's Depth, which stays 0 until set from within
 * the assembly. Its constructor accepts only that request type, not any TokenRequest.
 */
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses
{
    public class GetNodeDepthLevelResponse : TokenResponse
    {
        #region properties

        public int Depth { get; internal set; }

        #endregion

        public GetNodeDepthLevelResponse(GetNodeDepthLevelRequest request)
            : base(request)
        {
            Depth = 0;
        }
    }
}
