/*
 * A flags type whose only member is None (0), so it defines no bit.
 */
using System;

namespace FENTATIA.ObjectModel.Settings.Data;

[Flags]
public enum FilterFunEnum
{
    None
}
