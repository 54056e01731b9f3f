/*
 * Tells whether data comes from the field or from the project; Field is zero.
 */
namespace FENTATIA.UI.ModuleManager.Dali2
{
    public enum SourceEnum
    {
        Field,
        Project
    }
}
