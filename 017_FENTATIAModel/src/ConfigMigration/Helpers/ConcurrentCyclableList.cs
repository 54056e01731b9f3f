/*
 * Thread-safe collector: Add appends under a lock, and CycleElements hands back the current list
 * while swapping in an empty one, so each added item is returned by at most one cycle.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.ConfigMigration.Helpers
{
    public class ConcurrentCyclableList<T>
    {
        private readonly object innerLock = new object();
        private List<T> _list = new List<T>();

        public IEnumerable<T> CycleElements()
        {
            IEnumerable<T> retVal = null;
            lock (innerLock)
            {
                retVal = _list;
                _list = new List<T>();
            }

            return retVal;
        }

        public void Clear()
        {
            lock (innerLock)
            {
                _list.Clear();
            }
        }

        public void Add(T item)
        {
            lock (innerLock)
            {
                _list.Add(item);
            }
        }
    }
}
