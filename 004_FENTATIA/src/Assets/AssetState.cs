/*
 * Bit flags combined in an asset's State; each is a distinct power of two.
 */
using System;

namespace FENTATIA.Assets
{
    [Flags]
    public enum AssetState
    {
        None = 0,
        IsPersistent = 1,
        IsNotSaved = 2,
        HasDefault = 4,
        IsDefault = 8,
        IsEnabled = 16,
        IsReadOnly = 32
    }
}
