/*
 * Request to delete the node mapped to MappedElementId from the tree under RootElementId, with
 * both ids fixed at construction.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class DeleteNodeRequest : TokenRequest
    {
        public DeleteNodeRequest(int rootElementId, int mappedElementId)
        {
            RootElementId = rootElementId;
            MappedElementId = mappedElementId;
        }

        public int RootElementId { get; private set; }

        public int MappedElementId { get; private set; }
    }
}
