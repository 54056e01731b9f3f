/*
 * Request to give node MappedElementId in tree RootElementId the parent ParentElementId. Because
 * the parent is a plain int, every update names one, unlike AddNodeRequest.
 */
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class UpdateNodeRequest : TokenRequest
    {
        public UpdateNodeRequest(int rootElementId, int mappedElementId, int parentElementId)
        {
            RootElementId = rootElementId;
            MappedElementId = mappedElementId;
            ParentElementId = parentElementId;
        }

        public int RootElementId { get; private set; }

        public int MappedElementId { get; private set; }

        public int ParentElementId { get; private set; }
    }
}
