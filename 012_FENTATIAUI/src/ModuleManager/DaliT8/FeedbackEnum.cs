/*
 * Ten feedback kinds with implicit values from Commands at zero to Tab3Record at nine.
 */
namespace FENTATIA.UI.ModuleManager.DaliT8
{
    public enum FeedbackEnum
    {
        Commands,
        Discovery,
        DiscoverySa,
        WriteAll,
        ReadTab3,
        ResetGateway,
        TestGateway,
        SetLevel,
        SetFlash,
        Tab3Record
    }
}
