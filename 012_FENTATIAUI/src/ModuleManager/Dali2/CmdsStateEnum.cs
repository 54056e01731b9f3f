/*
 * Command-cycle states, declared in pairs so that each Send or Get state is followed by its Wait
 * state, with End and Error last.
 */
namespace FENTATIA.UI.ModuleManager.Dali2
{
    public enum CmdsStateEnum
    {
        CmdsStateSendCmds,
        CmdsStateWaitCmds,
        CmdsStateGetGear,
        CmdsStateWaitGear,
        CmdsStateGetDev,
        CmdsStateWaitDev,
        CmdsStateGetInst,
        CmdsStateWaitInst,
        CmdsStateEnd,
        CmdsStateError
    }
}
