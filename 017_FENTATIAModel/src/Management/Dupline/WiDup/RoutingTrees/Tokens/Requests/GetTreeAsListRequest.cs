/*
 * Request for the whole tree under a root as a flat list; the constructor's rootId is stored as
 * RootElementId.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class GetTreeAsListRequest : TokenRequest
    {
        public GetTreeAsListRequest(int rootId)
        {
            RootElementId = rootId;
        }

        public int RootElementId { get; private set; }
    }
}
