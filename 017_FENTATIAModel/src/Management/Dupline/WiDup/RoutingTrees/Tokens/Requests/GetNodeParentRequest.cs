/*
 * Internal request for the parent of node MappedElementId in the tree under RootElementId. Code
 * outside the assembly can build it through TokenFactory.GetNodeParentRequest.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    internal class GetNodeParentRequest : TokenRequest
    {
        public int RootElementId { get; private set; }
        public int MappedElementId { get; private set; }

        public GetNodeParentRequest(int rootElementId, int mappedElementId)
        {
            RootElementId = rootElementId;
            MappedElementId = mappedElementId;
        }
    }
}
