namespace FENTATIA.ObjectModel.Element
{
    /// <summary>
    /// Tool data of a project element, saved as JSON beside the element: the links to its parents
    /// and provider, the ids of its properties and the orders the tool shows it in.
    /// </summary>
    public class ElementDataTool
    {
        public string ObjKey { get; set; }
        public string PartNumber { get; set; }
        public int Index { get; set; }
        public int FamilyIndex { get; set; }
        public int Visibility { get; set; }
        public int Used { get; set; }

        public int ParentLocId { get; set; }
        public int ParentModId { get; set; }
        public int ProviderId { get; set; }

        public int PropNameId { get; set; }
        public int PropGlobalId { get; set; }
        public string PropGlobal { get; set; }
        public int PropStatusId { get; set; }
        public string PropStatus { get; set; }
        public int PropAdvId { get; set; }
        public string PropAdv { get; set; }

        public int DefaultModbusFormat { get; set; }
        public int ProjectTreeOrder { get; set; }
        public int ModuleNetworkOrder { get; set; }
    }
}
