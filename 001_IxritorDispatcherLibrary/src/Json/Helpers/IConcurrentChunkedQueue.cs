/*
 * Queue contract that accepts items singly or in bulk and removes a given count from the front.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Json.Helpers
{
	public interface IConcurrentChunkedQueue<T>
	{
		void Enqueue(T item);
		void Enqueue(IEnumerable<T> collection);
		void Dequeue(int numItems);
		T[] ToArray();
	}
}
