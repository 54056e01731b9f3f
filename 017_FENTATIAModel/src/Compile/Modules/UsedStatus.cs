using static FENTATIA.Common.Used;

namespace FENTATIA.Model.Compile.Modules;

/// <summary>
/// Used status the bus compilers give a module or network: None when nothing refers to it,
/// GotFunctionalReference when a function or a bus device refers to it (the Linked flag).
/// </summary>
public static class UsedStatus
{
    public const int None = (int)UsedEnum.None;
    public const int GotFunctionalReference = (int)UsedEnum.Linked;
}
