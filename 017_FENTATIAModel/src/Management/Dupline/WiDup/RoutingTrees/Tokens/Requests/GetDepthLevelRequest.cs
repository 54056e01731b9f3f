/*
 * Request for the depth level of the tree under RootElementId; unlike GetNodeDepthLevelRequest it
 * names no node.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class GetDepthLevelRequest : TokenRequest
    {
        public GetDepthLevelRequest(int rootElementId)
        {
            RootElementId = rootElementId;
        }

        public int RootElementId { get; private set; }
    }
}
