/*
 * Validation reply whose public field DicInvalidDepthNode starts as null and can be set by any
 * code. Because NodeListItem does not override Equals, the dictionary's keys match by reference
 * only.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses
{
    public class ValidationResponse : TokenResponse
    {
        public ValidationResponse(TokenRequest request)
            : base(request)
        {
            DicInvalidDepthNode = null;
        }

        public Dictionary<NodeListItem, IList<NodeListItem>> DicInvalidDepthNode;
    } 

}
