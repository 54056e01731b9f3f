/*
 * Queues items as a list of array chunks, each with a Used offset marking how many of its leading
 * items are already consumed. Enqueue copies a collection into a new chunk and appends it. Dequeue
 * drops items from the front by removing whole chunks or advancing Used. ToArray returns a fresh
 * copy of all items not yet consumed. Every read and write of _chunks and _totalLength happens
 * under a lock on _chunks.
 */
namespace Dispatcher.Library.Json.Helpers;

public class ConcurrentChunkedQueue<T> : IConcurrentChunkedQueue<T>
{

    protected readonly List<Chunk<T>> _chunks = new();
    /// <summary>
    /// This holds the sum of Remaining over all chunks, and Enqueue and Dequeue keep it in step.
    /// </summary>
    protected int _totalLength = 0;


    #region Chunk engine
    //Data container & Partial and full stream methods
    protected internal class Chunk<TValue>
    {
        /// <summary>
        /// The collection is copied, so later changes to the source do not reach the queue.
        /// </summary>
        public Chunk(IEnumerable<TValue> collection) => Data = collection.ToArray();
        public TValue[] Data { get; private set; }
        public int Length { get => Data?.Length ?? 0; }
        public int Used { get; set; }
        public int Remaining { get => Length - Used; }
    }
    #endregion Chunk engine



    #region IConcurrentChunkedQueue

    //IConcurrentChunkedQueue
    public void Enqueue(T item)
    {
        // A null item is silently ignored.
        if (item == null) return;
        Enqueue(new T[] { item });
    }
    public void Enqueue(IEnumerable<T> collection)
    {
        if (collection == null) return;
        // An empty collection still adds a chunk of length 0, which a later Dequeue removes.
        var chunk = new Chunk<T>(collection);
        lock (_chunks)
        {
            _chunks.Add(chunk);
            _totalLength += chunk.Length;
        }
    }
    public void Dequeue(int numItems)
    {
        if (numItems <= 0) return;
        lock (_chunks)
        {
            // Asking for at least the whole remaining length clears everything. Otherwise the loop
            // trims from the front. For example, chunks with Remaining 3 and 4 (total 7) and
            // Dequeue(4): the first chunk is removed, leaving 1 to drop, and the second chunk's
            // Used becomes 1, so the total is 3.
            if (numItems < _totalLength)
            {
                while (_chunks.Count > 0)
                {
                    var c = _chunks[0];
                    var initialRemaining = c.Remaining;
                    var initialUsed = c.Used;
                    if (numItems >= initialRemaining)
                    {
                        _chunks.RemoveAt(0);
                        _totalLength -= initialRemaining;
                        numItems -= initialRemaining;
                    }
                    else
                    {
                        // A partly consumed chunk keeps its data, and only the offset moves
                        // forward.
                        c.Used = initialUsed + numItems;
                        _totalLength -= numItems;
                        break;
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
        T[]? result = null;
        lock (_chunks)
        {
            result = ConcatChunks(_chunks);
        }
        // ConcatChunks returns an array on every path, so result is never null here.
        return result!;
    }
    #endregion IConcurrentChunkedQueue

    #region static helper methods
    internal static T[] ConcatChunks(IEnumerable<Chunk<T>> list)
    {
        var totalLength = list.Sum(a => a.Remaining);
        var result = new T[totalLength];
        var ini = 0;
        foreach (var item in list)
        {
            // Only the unconsumed tail of each chunk is copied, one after another, in queue order.
            Array.Copy(item.Data, item.Used, result, ini, item.Remaining);
            ini += (item.Remaining);
        }
        return result;
    }
    #endregion static helper methods
}
