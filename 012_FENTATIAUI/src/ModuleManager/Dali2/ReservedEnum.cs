/*
 * Three options, with Auto as the default zero value.
 */
namespace FENTATIA.UI.ModuleManager.Dali2
{
    public enum ReservedEnum
    {
        Auto,
        Std,
        Tc
    }
}
