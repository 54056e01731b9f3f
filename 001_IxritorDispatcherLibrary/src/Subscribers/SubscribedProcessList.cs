using System.Collections.Concurrent;
using System.Collections.Generic;
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Json.Messages;
using Ixritor.Dispatcher.Library.MessageHelpers;

namespace Ixritor.Dispatcher.Library.Subscribers
{
    /// <summary>
    /// Subscribed processes keyed by subscribed name. Every lookup, removal and membership test
    /// goes by name, not by instance identity.
    /// </summary>
    public class SubscribedProcessList : ISubscribedProcessList
    {
        private readonly ConcurrentDictionary<string, ISubscribedProcessInstance> _processes = new ConcurrentDictionary<string, ISubscribedProcessInstance>();

        public ISubscribedProcessInstance ProcessByName(string subscribedName)
        {
            ISubscribedProcessInstance proc;
            // A null name makes ConcurrentDictionary throw ArgumentNullException; an unknown name
            // gives null.
            bool processFound = _processes.TryGetValue(subscribedName, out proc);

            if (!processFound)
            {
                return null;
            }//if

            return proc;
        }

        /// <summary>
        /// Returns the replaced instance, or null when the item was added or was not stored.
        /// </summary>
        public ISubscribedProcessInstance AddOrReplace(string itemName, ISubscribedProcessInstance newItem)
        {
            ISubscribedProcessInstance oldItem;
            bool subscribedFound = _processes.TryGetValue(itemName, out oldItem);

            if (subscribedFound)
            {
                // replace
                bool removed = _processes.TryUpdate(itemName, newItem, oldItem);

                if (!removed)
                {
                    // not found, can't update
                    return null;
                }//if

                return oldItem;
            }//if

            // add
            Add( newItem );

            return null;
        }

        #region Implementation of ICollection
        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        /// <returns>
        /// The number of elements contained in the collection.
        /// </returns>
        public int Count
        {
            get { return _processes.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        /// <returns>
        /// Always false.
        /// </returns>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        public void Add(ISubscribedProcessInstance item)
        {
            // A duplicate name is ignored and the existing entry kept. A null item gives a null
            // key, which throws ArgumentNullException.
            _processes.TryAdd(item?.SubscribedName, item);
        }

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void Clear()
        {
            _processes.Clear();
        }

        /// <summary>
        /// Determines whether the collection contains a specific value.
        /// </summary>
        /// <returns>
        /// true if item is found in the collection; otherwise, false.
        /// </returns>
        /// <param name="item">The object to locate in the collection.</param>
        public bool Contains(ISubscribedProcessInstance item)
        {
            return _processes.ContainsKey(item?.SubscribedName );
        }

        /// <summary>
        /// Copies the elements of the collection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection. The Array must have zero-based indexing.</param><param name="arrayIndex">The zero-based index in array at which copying begins.</param><exception cref="T:System.ArgumentNullException">array is null.</exception><exception cref="T:System.ArgumentOutOfRangeException">arrayIndex is less than 0.</exception><exception cref="T:System.ArgumentException">arrayIndex is equal to or greater than the length of array.-or-The number of elements in the source collection is greater than the available space from arrayIndex to the end of the destination array.</exception>
        public void CopyTo(ISubscribedProcessInstance[] array, int arrayIndex)
        {
            _processes.Values.CopyTo(array, arrayIndex);
        }
        #endregion

        #region Implementation of IEnumerable

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A System.Collections.IEnumerator that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region Implementation of IEnumerable<ISubscribedProcessInstance>
        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<ISubscribedProcessInstance> GetEnumerator()
        {
            // Values is a snapshot copy, so enumeration is unaffected by later adds and removals.
            return _processes.Values.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Removes the item with the same subscribed name from the collection.
        /// </summary>
        /// <returns>
        /// true if item was successfully removed from the collection; otherwise, false. This method also returns false if item is not found in the original collection.
        /// </returns>
        /// <param name="item">The object to remove from the collection.</param>
        public bool Remove(ISubscribedProcessInstance item)
        {
            ISubscribedProcessInstance removedItem;
            // Removes whatever is stored under the name, even if it is a different instance from
            // item.
            return _processes.TryRemove(item?.SubscribedName, out removedItem);
        }


    }
}
