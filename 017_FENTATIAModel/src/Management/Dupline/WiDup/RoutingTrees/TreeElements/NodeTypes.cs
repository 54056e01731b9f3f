namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements
{
    /// <summary>
    /// Role of a module in a wireless routing tree. Root is the default, so a root node never takes
    /// a parent; a Leaf takes no children.
    /// </summary>
    public enum NodeTypes
    {
        Root,
        Master,
        Input,
        Output,
        Leaf
    }
}
