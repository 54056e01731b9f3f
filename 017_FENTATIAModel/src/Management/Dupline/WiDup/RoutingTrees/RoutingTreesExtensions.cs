/*
 * Extension methods on RouteManager that run each routing-tree operation. Each method builds a
 * request token through TokenFactory, passes it to manager.ProcessToken and returns the response.
 * The query methods (depth level, node depth, parent, tree as list, validation) cast the response
 * with "as" to a specific type, so they return null when ProcessToken hands back any other
 * response type. The command methods return the base TokenResponse as received, so callers must
 * check its type or content themselves.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees
{
    public static class RoutingTreesExtensions
    {
        #region public token methods
        /// <summary>
        /// Returns null, not an exception, if the manager answers with anything other than a
        /// GetDepthLevelResponse, so callers should check before use.
        /// </summary>
        public static GetDepthLevelResponse ProcessGetDepthLevel(this RouteManager manager, int rootElementId)
        {
            TokenRequest request = TokenFactory.GetDepthLevelRequest(rootElementId);
            return manager.ProcessToken(request) as GetDepthLevelResponse;
        }

        /// <summary>
        /// The node is found by mappedElementId within the tree whose root is rootElementId.
        /// </summary>
        public static GetNodeDepthLevelResponse ProcessGetNodeDepthLevel(this RouteManager manager, int rootElementId, int mappedElementId)
        {
            TokenRequest request = TokenFactory.GetNodeDepthLevelRequest(rootElementId, mappedElementId);
            return manager.ProcessToken(request) as GetNodeDepthLevelResponse;
        }

        public static GetNodeParentResponse ProcessGetNodeParent(this RouteManager manager, int rootElementId, int mappedElementId)
        {
            TokenRequest request = TokenFactory.GetNodeParentRequest(rootElementId, mappedElementId);
            return manager.ProcessToken(request) as GetNodeParentResponse;
        }

        public static GetTreeAsListResponse ProcessGetTreeAsList(this RouteManager manager, int rootId)
        {
            TokenRequest request = TokenFactory.GetTreeAsListRequest(rootId);
            return manager.ProcessToken(request) as GetTreeAsListResponse;
        }

        /// <summary>
        /// Takes no tree id, so the validation request is built without pointing at any one root.
        /// </summary>
        public static ValidationResponse ProcessValidation(this RouteManager manager)
        {
            TokenRequest request = TokenFactory.ValidationRequest();
            return manager.ProcessToken(request) as ValidationResponse;
        }

        /// <summary>
        /// parentElementId defaults to null and is passed to the factory unchanged, so the meaning
        /// of a missing parent is decided by the request, not here.
        /// </summary>
        public static TokenResponse ProcessAddNode(this RouteManager manager, int rootId, int mappedElementId, NodeTypes nodeType, int? parentElementId = null)
        {
            return manager.ProcessToken(TokenFactory.AddNodeRequest(rootId, mappedElementId, nodeType, parentElementId));
        }

        public static TokenResponse ProcessAddRoot(this RouteManager manager, int rootId)
        {
            return manager.ProcessToken(TokenFactory.AddRootRequest(rootId));
        }

        public static TokenResponse ProcessDeleteNode(this RouteManager manager, int rootElementId, int mappedElementId)
        {
            return manager.ProcessToken(TokenFactory.DeleteNodeRequest(rootElementId, mappedElementId));
        }

        /// <summary>
        /// Takes the destination root and the node type, so the node is moved under another tree
        /// rather than re-parented inside its own.
        /// </summary>
        public static TokenResponse ProcessMoveNodeToRoot(this RouteManager manager, int rootDestElementId, int mappedElementId, NodeTypes nodeType)
        {
            return manager.ProcessToken(TokenFactory.MoveNodeToRootRequest(rootDestElementId, mappedElementId, nodeType));
        }

        /// <summary>
        /// treeNodes is handed to the factory as given, with no copy or check here.
        /// </summary>
        public static TokenResponse ProcessSetTreeAsList(this RouteManager manager, int rootId, IList<NodeListItem> treeNodes)
        {
            return manager.ProcessToken(TokenFactory.SetTreeAsListRequest(rootId, treeNodes));
        }

        public static TokenResponse ProcessStartEdit(this RouteManager manager, int rootId)
        {
            return manager.ProcessToken(TokenFactory.StartEditRequest(rootId));
        }

        /// <summary>
        /// The stop strategy is an enum nested in StopEditRequest.
        /// </summary>
        public static TokenResponse ProcessStopEdit(this RouteManager manager, int rootId, StopEditRequest.StopStrategies stopStrategy)
        {
            return manager.ProcessToken(TokenFactory.StopEditRequest(rootId, stopStrategy));
        }

        public static TokenResponse ProcessUpdateNode(this RouteManager manager, int rootElementId, int mappedElementId, int parentElementId)
        {
            return manager.ProcessToken(TokenFactory.UpdateNodeRequest(rootElementId, mappedElementId, parentElementId));
        }
        #endregion
    }
}
