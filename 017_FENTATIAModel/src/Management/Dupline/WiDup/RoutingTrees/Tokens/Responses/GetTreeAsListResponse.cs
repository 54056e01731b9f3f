/*
 * Reply carrying a tree as a flat list. NodesList starts empty, is never null and cannot be
 * replaced from outside, so handlers fill it by adding items, while RootId can be set freely.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses
{
    public class GetTreeAsListResponse : TokenResponse
    {
        public GetTreeAsListResponse(TokenRequest request) : base(request)
        {
            NodesList = new List<NodeListItem>();
        }

        public IList<NodeListItem> NodesList { get; private set; }

        public int RootId { get; set; }
    }
}
