/*
 * Action codes are single bits except NoAction 0, and FactoryRemoveAll stands apart at 0x10000.
 */
namespace FENTATIA.IO.RemoteCommands.Protection
{
    public enum ProtectionActions
    {
        NoAction = 0,
        ChangeProtectionFlags = 1,
        EnableChanges = 2,
        DisableChanges = 4,
        ChangePassword = 8,
        RemoveAll = 0x10,
        FactoryRemoveAll = 0x10000,
    }
}
