/*
 * Keeps one routing tree of Node objects per root id and edits the trees in answer to tokens:
 * adding roots and nodes, deleting, re-parenting and moving nodes between trees, and reading
 * parents and depths. Every lookup walks a tree in pre-order through Descendants, so Find is
 * linear in the tree size and a node id is unique only within one tree. Trees convert to flat
 * NodeListItem lists, root first with parent -1, for reading, edit backups and XML serialization.
 * SetTreeAsList rebuilds a tree from such a list. A backup is a list snapshot taken at StartEdit
 * and restored on a cancelled StopEdit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.SerializationElements;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;
using FENTATIA.Model.Management.Tokens;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees
{
    /// <summary>
    /// The wireless routing trees: one tree per root element (the master module of a wireless
    /// network), each node a module id. A tree can be edited in a session (StartEdit, changes,
    /// StopEdit) that Cancel rolls back.
    /// </summary>
    public class RouteManager : Manager
    {
        private static readonly string[] Tags = { "Model", nameof(RouteManager) };
        /// <summary>
        /// Maps a root id to its root node, whose MappedElementId equals the key.
        /// </summary>
        private readonly Dictionary<int, Node> _trees = new Dictionary<int, Node>();
        /// <summary>
        /// Maps a root id to the list snapshot taken at StartEdit; an entry lives until the
        /// matching StopEdit.
        /// </summary>
        private readonly Dictionary<int, IList<NodeListItem>> _editBackups = new Dictionary<int, IList<NodeListItem>>();

        private RouteManager()
        {
        }

        public static RouteManager Instance { get; } = new RouteManager();

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            switch (token)
            {
                case AddRootRequest addRoot:
                    AddRoot(addRoot.RootElementId);
                    return null;
                case AddNodeRequest addNode:
                    AddNode(addNode);
                    return null;
                case DeleteNodeRequest deleteNode:
                    DeleteNode(deleteNode.RootElementId, deleteNode.MappedElementId);
                    return null;
                case UpdateNodeRequest updateNode:
                    UpdateNode(updateNode);
                    return null;
                case MoveNodeToRootRequest moveNode:
                    MoveNodeToRoot(moveNode);
                    return null;
                case GetNodeParentRequest getParent:
                    // Null both for a root, which has no parent, and for an id that is not found
                    // in the tree.
                    return new GetNodeParentResponse(getParent) { ParentElementId = Find(getParent.RootElementId, getParent.MappedElementId)?.Parent?.MappedElementId };
                case GetNodeDepthLevelRequest getNodeDepth:
                    // Depth counts parents up to the root, so the root is 0; a node that is not
                    // found also gives 0.
                    return new GetNodeDepthLevelResponse(getNodeDepth) { Depth = Depth(Find(getNodeDepth.RootElementId, getNodeDepth.MappedElementId)) };
                case GetDepthLevelRequest getDepth:
                    // Depth of the deepest node, so root, child and grandchild give 2; a missing
                    // root gives 0 after a warning.
                    return new GetDepthLevelResponse(getDepth) { Depth = GetRoot(getDepth.RootElementId) is Node root ? Descendants(root).Max(Depth) : 0 };
                case GetTreeAsListRequest getTree:
                    return GetTreeAsList(getTree);
                case SetTreeAsListRequest setTree:
                    SetTreeAsList(setTree.RootId, setTree.NodesList);
                    return null;
                case StartEditRequest startEdit:
                    // A second StartEdit for the same root overwrites the earlier snapshot; for an
                    // unknown root the snapshot is an empty list.
                    _editBackups[startEdit.RootElementId] = ToList(startEdit.RootElementId);
                    return null;
                case StopEditRequest stopEdit:
                    StopEdit(stopEdit);
                    return null;
                case SerializationTokenRequest serialization:
                    return new SerializationTokenResponse(serialization, Serialize());
                case DeSerializationTokenRequest deSerialization:
                    DeSerialize(deSerialization.TheDoc);
                    return new DeSerializationTokenResponse(deSerialization);
                case GetUsedInstallationIdTokenRequest usedIds:
                    // Every node id of every tree, roots included; an id present in two trees
                    // appears twice.
                    return new GetUsedInstallationIdTokenResponse(usedIds, _trees.Values.SelectMany(Descendants).Select(n => n.MappedElementId));
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
            _trees.Clear();
            _editBackups.Clear();
        }

        private void AddRoot(int rootId)
        {
            if (_trees.ContainsKey(rootId))
            {
                _logger.AddWarn(LogsLabels.RouteManagerAddRoot.Localize(), Tags);
                return;
            }
            _trees.Add(rootId, new Node(NodeTypes.Root, rootId));
        }

        private Node GetRoot(int rootId)
        {
            if (_trees.TryGetValue(rootId, out var root))
            {
                return root;
            }
            _logger.AddWarn(LogsLabels.RouteManagerNoRoot.Localize(), Tags);
            return null;
        }

        /// <summary>A new node goes under the given parent, or under the root when none is given.</summary>
        private void AddNode(AddNodeRequest request)
        {
            var root = GetRoot(request.RootElementId);
            if (root == null)
            {
                return;
            }
            // The check covers only this tree; the same id may still sit in another tree.
            if (Find(root, request.MappedElementId) != null)
            {
                _logger.AddWarn(LogsLabels.RouteManagerNodeAlreadyPresent.Localize(), Tags);
                return;
            }
            // Passing the root's own id as the parent also resolves to the root, since Find
            // includes the root itself.
            var parent = request.ParentElementId.HasValue ? Find(root, request.ParentElementId.Value) : root;
            if (parent == null)
            {
                _logger.AddWarn(LogsLabels.RouteManagerNoParent.Localize(), Tags);
                return;
            }
            parent.AddLeaf(new Node(request.NodeType, request.MappedElementId));
        }

        /// <summary>
        /// The node leaves its tree; the modules it routed go to its parent, so they stay in the
        /// tree. A root is dropped with its whole tree.
        /// </summary>
        private void DeleteNode(int rootId, int mappedElementId)
        {
            // Deleting by the root's own id removes the whole tree; if no such tree exists the
            // call falls through and warns, since Find returns null.
            if (rootId == mappedElementId && _trees.Remove(rootId))
            {
                return;
            }
            var node = Find(rootId, mappedElementId);
            // A root reached through Find has no parent, so it cannot be deleted this way.
            if (node?.Parent == null)
            {
                _logger.AddWarn(LogsLabels.RouteManagerNoDelete.Localize(), Tags);
                return;
            }
            var parent = node.Parent;
            parent.RemoveLeaf(node);
            // A snapshot of the leaves is iterated; each moved leaf keeps its own subtree, so the
            // node's whole former subtree moves up one level.
            foreach (var leaf in node.Leafs.ToList())
            {
                parent.AddLeaf(leaf);
            }
        }

        /// <summary>Moves a node, with what it routes, under another node of the same tree.</summary>
        private void UpdateNode(UpdateNodeRequest request)
        {
            var node = Find(request.RootElementId, request.MappedElementId);
            var parent = Find(request.RootElementId, request.ParentElementId);
            // Descendants includes the node itself, so moving a node under itself or under any of
            // its descendants is rejected, which keeps the tree acyclic; a root cannot be moved
            // either.
            if (node?.Parent == null || parent == null || Descendants(node).Contains(parent))
            {
                _logger.AddWarn(LogsLabels.RouteManagerNoUpdate.Localize(), Tags);
                return;
            }
            node.Parent.RemoveLeaf(node);
            parent.AddLeaf(node);
        }

        /// <summary>Takes the node out of whatever tree holds it and puts it under the root of another.</summary>
        private void MoveNodeToRoot(MoveNodeToRootRequest request)
        {
            var root = GetRoot(request.RootDestElementId);
            if (root == null)
            {
                return;
            }
            // The matches are collected with ToList before any RemoveLeaf, so removal does not
            // change the trees while they are being searched; a root with this id is never
            // removed, because it has no parent.
            foreach (var node in _trees.Values.Select(t => Find(t, request.MappedElementId)).Where(n => n?.Parent != null).ToList())
            {
                node.Parent.RemoveLeaf(node);
            }
            // A fresh node is added, so anything the old node routed leaves the trees with it; if
            // the destination tree already held the id, it ends up directly under its root.
            root.AddLeaf(new Node(request.NodeType, request.MappedElementId));
        }

        /// <summary>The tree from its root down, each node after its parent; the root's parent is -1.</summary>
        private GetTreeAsListResponse GetTreeAsList(GetTreeAsListRequest request)
        {
            var response = new GetTreeAsListResponse(request) { RootId = request.RootElementId };
            foreach (var item in ToList(request.RootElementId))
            {
                response.NodesList.Add(item);
            }
            return response;
        }

        private IList<NodeListItem> ToList(int rootId)
        {
            if (!_trees.TryGetValue(rootId, out var root))
            {
                // No tree gives an empty list, which StopEdit reads as a tree that did not exist.
                return new List<NodeListItem>();
            }
            // The root always comes first, so the list for an existing tree has at least one item.
            return Descendants(root).Select(n => new NodeListItem
            {
                NodeId = n.MappedElementId,
                ParentId = n.Parent?.MappedElementId ?? -1,
                NodeType = n.NodeType
            }).ToList();
        }

        /// <summary>
        /// Replaces the tree of the root with the list: the root's own entry (parent -1) is skipped,
        /// each other node goes under its parent; nodes whose parent is not in the tree go under
        /// the root.
        /// </summary>
        private void SetTreeAsList(int rootId, IEnumerable<NodeListItem> nodes)
        {
            // The old tree is replaced at once, so an empty list leaves a tree that holds only the
            // root.
            var root = new Node(NodeTypes.Root, rootId);
            _trees[rootId] = root;
            var pending = nodes.Where(n => n.NodeId != rootId).ToList();
            while (pending.Count > 0)
            {
                // An item is placed once its parent is the root, is already in the tree, or is
                // named by no pending item. With root 1, item 3 under 2 and item 2 under 1, the
                // first pass places 2 and the second places 3.
                var placeable = pending.Where(n => n.ParentId == -1 || n.ParentId == rootId || Find(root, n.ParentId) != null
                                                   || pending.All(p => p.NodeId != n.ParentId)).ToList();
                foreach (var item in placeable)
                {
                    (Find(root, item.ParentId) ?? root).AddLeaf(new Node(item.NodeType, item.NodeId));
                    pending.Remove(item);
                }
                // No progress means the remaining items only name one another as parents, such as
                // 4 under 5 and 5 under 4; without this break the loop would never end.
                if (placeable.Count == 0)
                {
                    // Entries that only name each other as parents: under the root.
                    pending.ForEach(item => root.AddLeaf(new Node(item.NodeType, item.NodeId)));
                    break;
                }
            }
        }

        private void StopEdit(StopEditRequest request)
        {
            // A StopEdit without a StartEdit for that root does nothing.
            if (!_editBackups.TryGetValue(request.RootElementId, out var backup))
            {
                return;
            }
            _editBackups.Remove(request.RootElementId);
            // Any strategy other than Cancel keeps the edited tree and only drops the snapshot.
            if (request.Strategy == StopEditRequest.StopStrategies.Cancel)
            {
                // An empty snapshot means the tree did not exist at StartEdit, so cancelling
                // removes it.
                if (backup.Count == 0)
                {
                    _trees.Remove(request.RootElementId);
                }
                else
                {
                    SetTreeAsList(request.RootElementId, backup);
                }
            }
        }

        private string Serialize()
        {
            // Each tree is written as its root id and flat list, with NodeType as its enum name,
            // which DeSerialize parses back.
            var root = new SerializableRouteTreeRoot();
            foreach (var tree in _trees)
            {
                var serializableTree = new SerializableRouteTree { RootId = tree.Key };
                foreach (var item in ToList(tree.Key))
                {
                    serializableTree.AddNode(new SerializableNodeItem { NodeId = item.NodeId, ParentId = item.ParentId, NodeType = item.NodeType.ToString() });
                }
                root.AddRootTree(serializableTree);
            }
            using (var writer = new StringWriter())
            {
                Serializer.Serialize(writer, root);
                return writer.ToString();
            }
        }

        private void DeSerialize(StringBuilder theDoc)
        {
            // All trees are cleared before reading, so a null or empty document leaves none.
            _trees.Clear();
            if (theDoc == null || theDoc.Length == 0)
            {
                return;
            }
            using (var reader = new StringReader(theDoc.ToString()))
            {
                var root = (SerializableRouteTreeRoot)Serializer.Deserialize(reader);
                foreach (SerializableRouteTree tree in root.RootTrees)
                {
                    // A NodeType string that does not parse becomes Leaf; SetTreeAsList skips the
                    // root's own entry.
                    SetTreeAsList(tree.RootId, tree.NodesList.Cast<SerializableNodeItem>().Select(n => new NodeListItem
                    {
                        NodeId = n.NodeId,
                        ParentId = n.ParentId,
                        NodeType = Enum.TryParse(n.NodeType, out NodeTypes type) ? type : NodeTypes.Leaf
                    }));
                }
            }
        }

        /// <summary>
        /// A new XmlSerializer is built on every access; the extra types let it handle the tree and
        /// node items held in the root's lists.
        /// </summary>
        private static XmlSerializer Serializer =>
            new XmlSerializer(typeof(SerializableRouteTreeRoot), new[] { typeof(SerializableRouteTree), typeof(SerializableNodeItem) });

        private Node Find(int rootId, int mappedElementId)
        {
            return _trees.TryGetValue(rootId, out var root) ? Find(root, mappedElementId) : null;
        }

        private static Node Find(Node root, int mappedElementId)
        {
            return Descendants(root).FirstOrDefault(n => n.MappedElementId == mappedElementId);
        }

        /// <summary>The node and all below it, each node before its children.</summary>
        private static IEnumerable<Node> Descendants(Node node)
        {
            yield return node;
            // Recursive, so the stack depth grows with the depth of the tree.
            foreach (var descendant in node.Leafs.SelectMany(Descendants))
            {
                yield return descendant;
            }
        }

        /// <summary>
        /// Counts the steps up the parent chain; null gives 0.
        /// </summary>
        private static int Depth(Node node)
        {
            int depth = 0;
            for (var parent = node?.Parent; parent != null; parent = parent.Parent)
            {
                depth++;
            }
            return depth;
        }
    }
}
