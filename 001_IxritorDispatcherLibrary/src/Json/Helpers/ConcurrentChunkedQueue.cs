/*
 * Buffers items, typically bytes read from a stream, as a list of array chunks so producers can
 * append whole batches and a consumer can read all pending items with ToArray, then drop a
 * consumed prefix with Dequeue. Each chunk keeps its array plus a Used offset, so partial
 * consumption never copies data; only ToArray builds a contiguous copy. Enqueue, Dequeue and
 * ToArray lock the chunk list, and the running total is changed inside the same lock so it matches
 * the sum of each chunk's Remaining.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ixritor.Dispatcher.Library.Json.Helpers
{
    /// <summary>
    /// This class is provided for decoding of messages based on a stream
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ConcurrentChunkedQueue<T> : IConcurrentChunkedQueue<T>
    {
        /// <summary>
        /// Also the lock object for every operation that reads or changes the chunks or
        /// _totalLength.
        /// </summary>
        protected readonly List<Chunk<T>> _chunks = new List<Chunk<T>>();
        
        protected internal class Chunk<TValue>
        {
            public TValue[] Data { get; private set; }

            public int Length
            {
                get { return Data?.Length ?? 0; }
            }

            public int Used { get; set; }

            public int Remaining
            {
                get { return Length - Used; }
            }

            public Chunk(IEnumerable<TValue> collection)
            {
                Data = collection.ToArray();
            }
        }

        /// <summary>
        /// Sum of Remaining over all chunks; Dequeue uses it to decide whether it can simply clear
        /// everything.
        /// </summary>
        protected int _totalLength = 0;

        public void Enqueue(T item)
        {
            if(item == null)
            {
                return;
            }
            Enqueue(new T[] { item });
        }
        
        public void Enqueue(IEnumerable<T> collection)
        {
            if(collection == null)
            {
                return;
            }

            var chunk = new Chunk<T>(collection);
            lock (_chunks)
            {
                _chunks.Add(chunk);
                _totalLength += chunk.Length;
            }
        }

        public void Dequeue(int numItems)
        {
            if (numItems <= 0)
            {
                return;
            }

            lock (_chunks)
            {
                // Example: chunks of 3 and 4 items (total 7) and Dequeue(5): the first chunk is
                // removed, leaving 2 to drop, then the second chunk's Used becomes 2 and the total
                // 2. Asking for 7 or more clears all.
                if (numItems < _totalLength)
                {
                    while (_chunks.Count > 0)
                    {
                        var chk = _chunks[0];
                        var chkRem = chk.Remaining;

                        if (numItems >= chkRem)
                        {
                            _chunks.RemoveAt(0);
                            _totalLength -= chkRem;
                            numItems -= chkRem;
                        }
                        else // dequeue is contained in this chunk
                        {
                            chk.Used += numItems;
                            _totalLength -= numItems;
                            return;
                        }
                    }
                }
                else
                {
                    _chunks.Clear();
                    _totalLength = 0;
                }
            }
        }

        public T[] ToArray()
        {
            T[] result = null;

            lock (_chunks)
            {
                result = ConcatChunks(_chunks);
            }
            
            return result;
        }

        internal static T[] ConcatChunks(IEnumerable<Chunk<T>> list)
        {
            // Only the unconsumed tail of each chunk, from Used onward, is copied, in queue order.
            T[] totalArray = new T[list.Sum(a => a.Remaining)];

            int myOffset = 0;
            foreach (var chk in list)
            {
                System.Array.Copy(chk.Data, chk.Used, totalArray, myOffset, chk.Remaining);
                myOffset += chk.Remaining;
            }

            return totalArray;
        }
    }
}
