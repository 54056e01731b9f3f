/*
 * Queue contract that accepts single items or whole collections, removes a given count of items
 * per Dequeue call, and returns its contents as an array.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;


namespace Dispatcher.Library.Json.Helpers;

public interface IConcurrentChunkedQueue<T>
{
	void Enqueue( T item );
	void Enqueue( IEnumerable< T > collection );
	void Dequeue( int numItems );
	T[] ToArray();
}
