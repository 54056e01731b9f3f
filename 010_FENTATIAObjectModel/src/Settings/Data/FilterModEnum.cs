using System;

namespace FENTATIA.ObjectModel.Settings.Data;

/// <summary>
/// Flags: OnlyUsed is bit 1, None (0) sets no bit.
/// </summary>
[Flags]
public enum FilterModEnum
{
    None = 0,
    OnlyUsed = 1,
    // The main panel's module filter sets it when every module is shown; it sets no bit.
    All = None
}
