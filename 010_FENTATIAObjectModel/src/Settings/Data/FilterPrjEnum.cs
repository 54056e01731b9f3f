using System;

namespace FENTATIA.ObjectModel.Settings.Data;

/// <summary>
/// Flags: the value 16 is not used, so ShowPath is 32.
/// </summary>
[Flags]
public enum FilterPrjEnum
{
    None = 0,
    OnlyUsedSignal = 1,
    ShowFunctions = 2,
    ShowModules = 4,
    ShowDelete = 8,
    ShowPath = 32
}
