using System;

namespace FENTATIA.ObjectModel.Settings.Data;

/// <summary>
/// Flags: 16 (All) marks a filter that shows every signal, so ShowPath is 32.
/// </summary>
[Flags]
public enum FilterPrjEnum
{
    None = 0,
    OnlyUsedSignal = 1,
    ShowFunctions = 2,
    ShowModules = 4,
    ShowDelete = 8,
    ShowPath = 32,

    // The names the main panel's project filter gives the same flags.
    OnlyUsed = OnlyUsedSignal,
    Functions = ShowFunctions,
    Modules = ShowModules,
    Delete = ShowDelete,
    All = 16,
    FullPath = ShowPath
}
