/*
 * Gives internal code the collection that KeyLoader adds every discovered plain key to.
 */
using System.Collections.Generic;

namespace ResourceLoader.Interfaces
{
    internal interface IAllKeysInternal : IAllKeys
    {
        ICollection<IResourceKey> InnerKeys();
    }
}
