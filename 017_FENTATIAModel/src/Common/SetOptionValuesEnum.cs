/*
 * Chooses whether an option is restored to its default or to a value.
 */
namespace FENTATIA.Model.Common
{
    public enum SetOptionValuesEnum
    {
        RestoreDefault = 1,
        RestoreValue = 2
    }
}
