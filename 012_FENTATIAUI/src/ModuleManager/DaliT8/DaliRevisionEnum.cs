/*
 * Revision choice in which Auto is zero and so is the default value.
 */
namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public enum DaliRevisionEnum
    {
        Auto,
        Dali,
        Dali2
    }
}
