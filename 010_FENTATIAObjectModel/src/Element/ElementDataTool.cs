namespace FENTATIA.ObjectModel.Element
{
    /// <summary>
    /// What the tool keeps of an element between sessions (stored as JSON): its part number and
    /// position, the ids of its parents and of its option properties, and its used flags.
    /// </summary>
    public class ElementDataTool
    {
        public string PartNumber { get; set; }
        public string ObjKey { get; set; }
        public int Index { get; set; }
        public int FamilyIndex { get; set; }
        public int Visibility { get; set; }
        public int Used { get; set; }

        public int ParentLocId { get; set; }
        public int ParentModId { get; set; }
        public int ProviderId { get; set; }

        public int PropNameId { get; set; }
        public int PropGlobalId { get; set; } = -1;
        public string PropGlobal { get; set; } = "";
        public int PropStatusId { get; set; } = -1;
        public string PropStatus { get; set; } = "";
        public int PropAdvId { get; set; } = -1;
        public string PropAdv { get; set; } = "";

        public int ProjectTreeOrder { get; set; }
        public int ModuleNetworkOrder { get; set; }
        public int DefaultModbusFormat { get; set; }
    }
}
