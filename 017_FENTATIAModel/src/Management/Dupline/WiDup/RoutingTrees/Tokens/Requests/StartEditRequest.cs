/*
 * Request to begin editing the tree under a root; rootId is stored as RootElementId.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class StartEditRequest : TokenRequest
    {
        public StartEditRequest(int rootId)
        {
            RootElementId = rootId;
        }

        public int RootElementId { get; private set; }
    }
}
