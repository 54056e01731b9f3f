/*
 * Describes an enumerable set of resource keys that can be looked up by inner key or by full key.
 */
using System.Collections.Generic;

namespace ResourceLoader.Interfaces
{
	public interface IAllKeys : IEnumerable<IResourceKey>
	{
		IResourceKey SearchInnerKey(string innerKey, bool nullResultIfMissing = false);
		IResourceKey SearchFullKey(string fullKey, bool nullResultIfMissing = false);
	}
}
