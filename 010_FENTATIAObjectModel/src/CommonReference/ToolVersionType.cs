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
        UWP3TOOL,
        // The tool types the installation's network limits name (seven networks, three for WIDUP).
        VM1,
        VM2,
        VM3,
        VM4,
        WIDUP
    }
}
