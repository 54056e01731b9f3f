/*
 * Request for the depth level of one node, MappedElementId, within the tree under RootElementId.
 * Its reply type, GetNodeDepthLevelResponse, accepts exactly this class in its constructor.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class GetNodeDepthLevelRequest : TokenRequest
    {
        public GetNodeDepthLevelRequest(int rootElementId, int mappedElementId)
        {
            RootElementId = rootElementId;
            MappedElementId = mappedElementId;
        }

        public int RootElementId { get; private set; }

        public int MappedElementId { get; private set; }
    }
}
