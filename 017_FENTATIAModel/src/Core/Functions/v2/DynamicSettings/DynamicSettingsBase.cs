namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    /// <summary>
    /// Base
    /// </summary>
    public class DynamicSettingsBase { }
}
