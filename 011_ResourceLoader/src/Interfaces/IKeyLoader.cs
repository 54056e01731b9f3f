/*
 * Returns the resource keys found in an assembly's configured key namespaces.
 */
using System.Collections.Generic;
using ResourceLoader.Keys;

namespace ResourceLoader.Interfaces
{
	internal interface IKeyLoader
	{
		IList<IResourceKey> LoadKeysFrom(IAssemblyResources resourceInfo);
	}
}
