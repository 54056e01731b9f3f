namespace FENTATIA.ObjectModel.CommonReference
{
    /// <summary>
    /// These names may be stored or compared as text, so renaming a member can break existing data.
    /// </summary>
    public enum ToolVersionType
    {
        SHTOOL,
        SBTOOL,
        SBPTOOL,
        SATOOL,
        UWP3TOOL
    }
}
