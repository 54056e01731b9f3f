/*
 * Installation tag content kinds; zero, the enum default, means undefined.
 */
using FENTATIA.Localization;
namespace FENTATIA.Model.Serializations.Installation
{
    public enum InstallationTagsContent : int
    {
        core__undefined = 0,
        daily = 1,
    }
}
