/*
 * Static factory that builds each routing-tree request token from its arguments. It returns the
 * token typed as the base TokenRequest, so callers can pass it on to the token processor without
 * knowing the concrete class. Each method calls exactly one constructor, and none of them checks
 * its arguments or keeps state.
 */
using FENTATIA.Model.Management.Tokens;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests;
using System.Collections.Generic;
using System.Text;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees
{
    public static class TokenFactory
    {
        public static TokenRequest GetNodeDepthLevelRequest(int rootElementId, int mappedElementId)
        {
            return new GetNodeDepthLevelRequest(rootElementId, mappedElementId);
        }

        public static TokenRequest GetDepthLevelRequest(int rootElementId)
        {
            return new GetDepthLevelRequest(rootElementId);
        }

        /// <summary>
        /// parentElementId defaults to null and is passed through unchanged, so a node added
        /// without a parent carries a null ParentElementId.
        /// </summary>
        public static TokenRequest AddNodeRequest(int rootId, int mappedElementId, NodeTypes nodeType, int? parentElementId = null)
        {
            return new AddNodeRequest(rootId, mappedElementId, nodeType, parentElementId);
        }

        /// <summary>
        /// No node type is taken here, because the AddRootRequest constructor fixes it to
        /// NodeTypes.Root.
        /// </summary>
        public static TokenRequest AddRootRequest(int rootId)
        {
            return new AddRootRequest(rootId);
        }

        /// <summary>
        /// GetNodeParentRequest is internal, so code outside the assembly can obtain one through
        /// this method and sees it only as a TokenRequest.
        /// </summary>
        public static TokenRequest GetNodeParentRequest(int rootElementId, int mappedElementId)
        {
            return new GetNodeParentRequest(rootElementId, mappedElementId);
        }

        public static TokenRequest GetTreeAsListRequest(int rootId)
        {
            return new GetTreeAsListRequest(rootId);
        }

        /// <summary>
        /// The list reference is stored as is, not copied, so later changes the caller makes to
        /// treeNodes show up in the request's NodesList.
        /// </summary>
        public static TokenRequest SetTreeAsListRequest(int rootId, IList<NodeListItem> treeNodes)
        {
            return new SetTreeAsListRequest(rootId, treeNodes);
        }

        public static TokenRequest StartEditRequest(int rootId)
        {
            return new StartEditRequest(rootId);
        }

        public static TokenRequest StopEditRequest(int rootId, StopEditRequest.StopStrategies stopStrategy)
        {
            return new StopEditRequest(rootId, stopStrategy);
        }

        public static TokenRequest DeleteNodeRequest(int rootElementId, int mappedElementId)
        {
            return new DeleteNodeRequest(rootElementId, mappedElementId);
        }

        /// <summary>
        /// Unlike AddNodeRequest, the parent id here is a plain int and must always be given.
        /// </summary>
        public static TokenRequest UpdateNodeRequest(int rootElementId, int mappedElementId, int parentElementId)
        {
            return new UpdateNodeRequest(rootElementId, mappedElementId, parentElementId);
        }

        /// <summary>
        /// The destination root id ends up in RootDestElementId rather than RootElementId.
        /// </summary>
        public static TokenRequest MoveNodeToRootRequest(int rootDestElementId, int mappedElementId, NodeTypes nodeType)
        {
            return new MoveNodeToRootRequest(rootDestElementId, mappedElementId, nodeType);
        }

        /// <summary>
        /// This request and the three after it take no root id.
        /// </summary>
        public static TokenRequest SerializationTokenRequest()
        {
            return new SerializationTokenRequest();
        }

        public static TokenRequest DeSerializationTokenRequest(StringBuilder theDoc)
        {
            return new DeSerializationTokenRequest(theDoc);
        }

        public static TokenRequest ValidationRequest()
        {
            return new ValidationRequest();
        }

        public static TokenRequest GetUsedInstallationIdTokenRequest()
        {
            return new GetUsedInstallationIdTokenRequest();
        }
    }
}
