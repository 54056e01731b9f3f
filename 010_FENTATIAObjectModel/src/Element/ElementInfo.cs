namespace FENTATIA.ObjectModel.Element
{
    /// <summary>
    /// One saved element: its id, its kind and its tool data.
    /// </summary>
    public class ElementInfo
    {
        public int Id { get; set; }
        public ElementEnum.ObjEnum ObjectType { get; set; }
        public ElementDataTool Tool { get; set; }
    }
}
