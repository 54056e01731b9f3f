/*
 * Keeps subscribed processes in a concurrent dictionary keyed by each instance's SubscribedName.
 * Contains and Remove look items up by that name, not by reference.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Dispatcher.Library.Subscribers;

public class SubscribedProcessList : ISubscribedProcessList
{
    private readonly ConcurrentDictionary<string?, ISubscribedProcessInstance?> _processes = new();

    public ISubscribedProcessInstance? ProcessByName(string subscribedName)
    {
        return _processes.TryGetValue(subscribedName, out var item) ? item : null;
    }

    public ISubscribedProcessInstance? AddOrReplace(string itemName, ISubscribedProcessInstance?newItem)
    {
        // The return value is the previous instance, or null if none existed or if another thread
        // changed the entry between the read and the update. A new entry is keyed by newItem's
        // SubscribedName rather than by itemName.
        if (!_processes.TryGetValue(itemName, out var existItem)) Add(newItem);
        else if (!_processes.TryUpdate(itemName, newItem, existItem)) return null;
        return existItem;
    }
    
    public int Count => _processes.Count;
    public bool IsReadOnly => false;

    /// <summary>
    /// If the name is already present, TryAdd leaves the existing instance in place and the new one
    /// is not stored.
    /// </summary>
    public void Add(ISubscribedProcessInstance? item) => _processes.TryAdd(item?.SubscribedName, item);

    public void Clear() => _processes.Clear();

    public bool Contains(ISubscribedProcessInstance? item) => _processes.ContainsKey(item?.SubscribedName);

    public void CopyTo(ISubscribedProcessInstance?[] array, int arrayIndex) => _processes.Values.CopyTo(array!, arrayIndex);

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    public IEnumerator<ISubscribedProcessInstance?> GetEnumerator() => _processes.Values.GetEnumerator();

    public bool Remove(ISubscribedProcessInstance? item) => _processes.TryRemove(item?.SubscribedName, out _);
}
