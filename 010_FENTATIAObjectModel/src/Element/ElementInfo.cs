namespace FENTATIA.ObjectModel.Element
{
    /// <summary>
    /// One stored element: its unique id, its kind and the tool data that rebuilds it.
    /// </summary>
    public class ElementInfo
    {
        public int Id { get; set; }

        public ElementEnum.ObjEnum ObjectType { get; set; }

        public ElementDataTool Tool { get; set; }
    }
}
